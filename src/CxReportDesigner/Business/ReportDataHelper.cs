/*
 * Collects the distinct data source names used by the report's main-row zones and turns them into
 * a comma-joined name string, filled DataTables, table source definitions, or a merged data range.
 * GetDataSourcesTable looks up each name in an XML help config by name and RationVersion and runs
 * the matched SQL against the report's SQLite database through GetSqlDateTable.
 * AddTableDataSources turns those tables' schemas into TableDataSource column lists. SetDataRange
 * instead finds the linked DataSources and unions their comma-separated ranges. The name string
 * and the range keep first-seen order.
 */
using CxModel;
using CxModel.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace CxReportDesigner.Business
{
    /// <summary>
    /// 报表中的数据帮助类
    /// </summary>
    public class ReportDataHelper
    {
        /// <summary>
        /// 获取数据源名称
        /// </summary>
        /// <param name="reportDesignerData"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public string GetDataSourcesNames(ReportDesignerData reportDesignerData)
        {
            // The ArrayList removes duplicates and keeps first-seen order; main rows named A, B, A
            // and "" give "A,B".
            ArrayList arrayList = new ArrayList();
            //先获取行数据中的数据源名称，保存到集合中去
            var mainRows = reportDesignerData.ZoneRows.Where(p => p.ZoneType == ZoneType.MainRow);
            foreach (var row in mainRows)
            {
                if (!string.IsNullOrEmpty(row.Zone.SourceName))
                {
                    if (!arrayList.Contains(row.Zone.SourceName))
                    {
                        arrayList.Add(row.Zone.SourceName);
                    }
                }
            }

            string dsNames = string.Empty;
            foreach (var item in arrayList)
            {
                dsNames += item + ",";
            }
            if(!string.IsNullOrEmpty(dsNames))
            {
                // Drops the trailing comma, so "A,B," becomes "A,B"; with no names the result
                // stays empty.
                dsNames = dsNames.Substring(0, dsNames.Length - 1);
            }
          
            return dsNames;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public Dictionary<string, DataTable> GetDataSourcesTable(ReportDesignerData reportDesignerData)
        {
            ArrayList arrayList = new ArrayList();
            //先获取行数据中的数据源名称，保存到集合中去
            var mainRows = reportDesignerData.ZoneRows.Where(p => p.ZoneType == ZoneType.MainRow);
            foreach (var row in mainRows)
            {
                if (!string.IsNullOrEmpty(row.Zone.SourceName))
                {
                    if (!arrayList.Contains(row.Zone.SourceName))
                    {
                        arrayList.Add(row.Zone.SourceName);
                    }
                }
            }

            // XDocument.Load is not wrapped in a try here, so a missing or malformed help config
            // file is passed up to the caller as an exception.
            string filePath = Path.Combine(reportDesignerData.ParameterClass.BaseZyPath, @"配置文件/帮助类配置.xml");
            var xDocument = XDocument.Load(filePath);

            // The null-conditionals give null when the root has no HelpDataSources element, and
            // FirstOrDefault below throws on a null source, so that element must exist whenever
            // any main row names a source.
            var configItems = xDocument.Root?.Element("HelpDataSources")?.Elements("HelpDataSource");

            var dic = new Hashtable();
            string rationVersion = reportDesignerData.ParameterClass.RationVersion;
            string sJjMs = reportDesignerData.ParameterClass.JiJiaMoShi;
            foreach (string key in arrayList)
            {
                // An entry matches only when its Name equals the key, its RationVersion equals the
                // current one, and it has non-empty Sql. An entry without RationVersion matches
                // only a null version. The first match wins.
                var configItem = configItems.FirstOrDefault(p =>
                    p.Attribute("Name").Value == key &&
                    p.Attribute("RationVersion")?.Value == rationVersion &&
                    !string.IsNullOrEmpty(p.Attribute("Sql")?.Value));
                // Names with no matching entry get no SQL and so no table in the result.
                if (configItem != null)
                {
                    // Keys come from the de-duplicated list, so Hashtable.Add never sees the same
                    // key twice.
                    dic.Add(key, configItem.Attribute("Sql").Value);
                }
            }

            //取得DataTable
            return GetSqlDateTable(reportDesignerData.ParameterClass.ReportDataPath, dic);
        }

        /// <summary>
        /// 添加数据源
        /// </summary>
        /// <param name="reportDesignerData"></param>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public void AddTableDataSources(ReportDesignerData reportDesignerData)
        {
            // Runs the configured SQL, so this needs the database and help config; the tables'
            // rows are not used, only their column schemas.
            Dictionary<string, DataTable> dataSourceTable = GetDataSourcesTable(reportDesignerData);
            foreach (var key in dataSourceTable.Keys)
            {
                var table = dataSourceTable[key];
                TableDataSource tableDataSource = new TableDataSource();
                tableDataSource.Name = key;
                tableDataSource.ReferenceName = key;

                //根据table创建Column列
                foreach (DataColumn item in table.Columns)
                {
                    var column = new Column();
                    tableDataSource.Columns.Add(column);
                    // DataColumn.Caption falls back to ColumnName when no caption was set, so this
                    // is normally the SQL result's column name.
                    column.Name = item.Caption;
                    column.DataType = item.DataType;
                }

                // Appends without clearing, so calling this again adds the same sources a second
                // time.
                reportDesignerData.TableDataSources.Add(tableDataSource);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		private Dictionary<string, DataTable> GetSqlDateTable(string dbpath, Hashtable SqlStringHst)
        {
            //建立数据集合
            Dictionary<string, DataTable> dict = new Dictionary<string, DataTable>();

            // Builds the connection string with a fixed password, so the database must be opened
            // with that password.
            string connStr = GetConnectionString(dbpath, "<database-password>");

            // One connection serves every query; DbDataAdapter.Fill opens a closed connection
            // itself and closes it again after each fill.
            using (SQLiteConnection Conn = new SQLiteConnection(connStr))
            {
                // Hashtable key order is unspecified, so the result dictionary's order need not
                // match the order of the main rows.
                foreach (string SqlStringKey in SqlStringHst.Keys)
                {
                    using (SQLiteDataAdapter myCommand = new SQLiteDataAdapter(SqlStringHst[SqlStringKey].ToString(), Conn))
                    {
                        DataTable myTable = new DataTable(SqlStringKey);
                        // SQL errors are not caught here; the using blocks dispose the adapter and
                        // connection as the exception passes up.
                        myCommand.Fill(myTable);
                        dict.Add(SqlStringKey, myTable);
                    }
                }
            }
            return dict;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		private string GetConnectionString(string dbPath, string pwd = null)
        {
            SQLiteConnectionStringBuilder connectionStringBuilder = new System.Data.SQLite.SQLiteConnectionStringBuilder();
            connectionStringBuilder.DataSource = dbPath;

            // A null or empty password leaves Password unset, so the database is opened without
            // one.
            if (!string.IsNullOrEmpty(pwd))
            {
                connectionStringBuilder.Password = pwd;
            }

            return connectionStringBuilder.ToString();
        }

        /// <summary>
        /// 设置数据区域
        /// </summary>
        /// <param name="reportDesignerData"></param>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public void SetDataRange(ReportDesignerData reportDesignerData)
        {
            // arrayList tracks source names already seen, arrayList2 tracks range entries already
            // added, and dr builds the output in the same order.
            ArrayList arrayList = new ArrayList();
            ArrayList arrayList2 = new ArrayList();
            string dr = string.Empty;

            //先获取行数据中的数据源名称，保存到集合中去
            var mainRows = reportDesignerData.ZoneRows.Where(p => p.ZoneType == ZoneType.MainRow);
            foreach (var row in mainRows)
            {
                if (!string.IsNullOrEmpty(row.Zone.SourceName))
                {
                    if (!arrayList.Contains(row.Zone.SourceName))
                    {
                        arrayList.Add(row.Zone.SourceName);

                        //通过数据源名称查找数据源
                        var dataSource = reportDesignerData.DataSources.FirstOrDefault(p=> p.LinkedDataSourceName == row.Zone.SourceName);
                        if (dataSource != null)
                        {
                            // Empty pieces are skipped and repeats across sources are dropped;
                            // ranges "x,y" and "y,,z" give "x,y,z".
                            string[] dataRanges = dataSource.DataRange.Split(',');
                            foreach (var item in dataRanges)
                            {
                                if (!string.IsNullOrEmpty(item))
                                {
                                    if (!arrayList2.Contains(item))
                                    {
                                        arrayList2.Add(item);
                                        dr += item + ",";
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if(!string.IsNullOrEmpty(dr))
            {
                // Removes only the trailing comma added after the last entry.
                dr = dr.TrimEnd(',');
            }
           
            reportDesignerData.DataRange = dr;
        }
    }
}
