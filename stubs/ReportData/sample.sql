-- 报表数据库样例（stand-in for the host program's report database）。
-- 宿主计价程序在导出报表时提供一个加密的 SQLite 文件（ParameterClass.ReportDataPath），
-- ReportDataHelper 以 System.Data.SQLite + 密码打开它并执行 src/配置文件/帮助类配置.xml 中的 SQL。
-- 宿主程序不在本项目中，本脚本给出回答这些 SQL 的最小表与数据；
-- 测试/CI 时用 System.Data.SQLite 2.0.4 + SQLite3MC（与 ReportDataHelper 相同的连接串与密码）执行本脚本生成数据库。
-- 列名 = src/配置文件/ViewDataSource.xml 中 ViewColumn 的 name。

CREATE TABLE Dwgc (
  Id INTEGER PRIMARY KEY,
  Bh TEXT,
  Mc TEXT,
  Zj REAL
);
INSERT INTO Dwgc (Id, Bh, Mc, Zj) VALUES (1, '01', '1#楼 建筑工程', 1250000.00);
INSERT INTO Dwgc (Id, Bh, Mc, Zj) VALUES (2, '02', '1#楼 安装工程', 386000.00);

CREATE TABLE Fbfx (
  DwgcId INTEGER,
  Xh INTEGER,
  Xmbm TEXT,
  Xmmc TEXT,
  Dw TEXT,
  Gcl REAL,
  Zhdj REAL,
  Hj REAL
);
INSERT INTO Fbfx VALUES (1, 1, '010101001001', '平整场地', 'm2', 850.00, 3.20, 2720.00);
INSERT INTO Fbfx VALUES (1, 2, '010101003001', '挖沟槽土方', 'm3', 420.50, 38.60, 16231.30);
INSERT INTO Fbfx VALUES (1, 3, '010501001001', '垫层', 'm3', 0, 512.00, 0);
INSERT INTO Fbfx VALUES (2, 1, '030411001001', '配管', 'm', 1200.00, 18.50, 22200.00);
INSERT INTO Fbfx VALUES (2, 2, '030411004001', '配线', 'm', 3600.00, 6.80, 24480.00);

CREATE TABLE Csxm (
  Xh INTEGER,
  Mc TEXT,
  Jsjc TEXT,
  Fl REAL,
  Je REAL
);
INSERT INTO Csxm VALUES (1, '安全文明施工费', '分部分项工程费', 3.50, 43750.00);
INSERT INTO Csxm VALUES (2, '夜间施工增加费', '分部分项工程费', 0.50, 6250.00);
INSERT INTO Csxm VALUES (3, '冬雨季施工增加费', '分部分项工程费', 0, 0);

CREATE TABLE Rcjhz (
  Bm TEXT,
  Mc TEXT,
  Ggxh TEXT,
  Dw TEXT,
  Lb TEXT,
  Sl REAL,
  Dj REAL,
  Hj REAL
);
INSERT INTO Rcjhz VALUES ('00010101', '综合工日', '', '工日', '人工', 1520.00, 120.00, 182400.00);
INSERT INTO Rcjhz VALUES ('04010001', '水泥', 'P.O 42.5', 't', '材料', 86.40, 480.00, 41472.00);
INSERT INTO Rcjhz VALUES ('04050001', '中砂', '', 'm3', '材料', 152.00, 95.00, 14440.00);
INSERT INTO Rcjhz VALUES ('99010001', '履带式单斗挖掘机', '1m3', '台班', '机械', 12.50, 1180.00, 14750.00);
