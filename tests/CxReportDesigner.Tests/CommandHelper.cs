using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CxModel.Model;
using CxReportDesigner.Forms;
using Xunit;

namespace CxReportDesigner.Tests
{
    /// <summary>
    /// 菜单命令测试的公用方法。模态窗口的回答在命令执行前登记，窗口打开后由定时器在其消息循环中作答
    /// </summary>
    public static class CommandHelper
    {
        /// <summary>
        /// 下一个显示的（符合 match 的）T 窗口交给 answer 处理
        /// </summary>
        public static void When<T>(Action<T> answer, Func<T, bool> match = null) where T : Form
        {
            var timer = new Timer { Interval = 30 };
            int ticks = 0;
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (match == null || match(f)));
                if (form == null && ++ticks < 200) return;
                timer.Stop();
                timer.Dispose();
                if (form != null) answer(form);
            };
            timer.Start();
        }

        /// <summary>
        /// 按下一个消息框中结果为 result 的按钮，返回的列表在作答后含消息框标题
        /// </summary>
        public static List<string> MessageBox(DialogResult result)
        {
            var captions = new List<string>();
            When<Form>(form =>
            {
                captions.Add(form.Text);
                form.Controls.OfType<Button>().Single(b => b.DialogResult == result || b.Text == result.ToString()).PerformClick();
            }, form => form.GetType().Name.Contains("MessageBox"));
            return captions;
        }

        /// <summary>
        /// 在带区特征窗口中勾选标题/脚注，经数据源弹窗选择 source 后确定；返回弹窗列出的数据源
        /// </summary>
        public static List<string> Range(string source, bool head = false, bool foot = false)
        {
            var offered = new List<string>();
            When<RangeForm>(form =>
            {
                ((CheckBox)Field(form, "chkHeadRow")).Checked = head;
                ((CheckBox)Field(form, "chkFootRow")).Checked = foot;
                DesignerSession.Invoke(form, "btnSelectSource_Click", Field(form, "btnSelectSource"), EventArgs.Empty);
                var tree = (TreeView)Field(Field(form, "sourceForm"), "tvSource");
                TreeNode pick = null;
                foreach (TreeNode node in Flatten(tree.Nodes))
                {
                    offered.Add(node.Text);
                    if (node.Text == source) pick = node;
                }
                Assert.NotNull(pick);
                var args = new TreeNodeMouseClickEventArgs(pick, MouseButtons.Left, 1, pick.Bounds.X + 1, pick.Bounds.Y + 1);
                DesignerSession.Invoke(Field(form, "sourceForm"), "tvSource_NodeMouseClick", tree, args);
                DesignerSession.Invoke(form, "btnOK_Click", null, EventArgs.Empty);
            });
            return offered;
        }

        /// <summary>
        /// 取窗体的私有字段
        /// </summary>
        public static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }

        public static IEnumerable<TreeNode> Flatten(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in Flatten(node.Nodes)) yield return child;
            }
        }

        /// <summary>
        /// 新报表：点主表格第 0 行后在右侧数据源面板双击单位工程，再为它增加带标题行的子级分部分项。
        /// 主表格行：0 单位工程，1 分部分项标题行，2 分部分项
        /// </summary>
        public static DesignerSession Nested()
        {
            var session = new DesignerSession();
            session.Click(session.Main, 0, 1);
            BindFromRightPanel(session, "单位工程");
            session.Click(session.Main, 0, 2, MouseButtons.Right);
            Range("分部分项", head: true);
            session.Menu(session.Main, "增加子级节点");
            return session;
        }

        /// <summary>
        /// 在右侧数据源面板双击数据源
        /// </summary>
        public static void BindFromRightPanel(DesignerSession session, string source)
        {
            DataSourceRightForm right = session.Form.Designer._dataSourceRightForm;
            var tree = (TreeView)Field(right, "tvSource");
            TreeNode node = Flatten(tree.Nodes).Single(n => n.Text == source);
            DesignerSession.Invoke(right, "tvSource_NodeMouseDoubleClick", tree, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0));
        }

        /// <summary>
        /// 主表格第 0 列各行的文字
        /// </summary>
        public static string[] Labels(DesignerSession session)
        {
            var sheet = session.Main.CurrentWorksheet;
            return Enumerable.Range(0, sheet.RowCount).Select(i => (sheet.GetCellData(i, 0) ?? "").ToString()).ToArray();
        }

        /// <summary>
        /// 主表格各行、ZoneRows 与 rows 一一对应：同一 ZoneRow 对象、ID 为行号、带区与行类型相符
        /// </summary>
        public static void AssertRows(DesignerSession session, params (Zone zone, ZoneType type)[] rows)
        {
            var sheet = session.Main.CurrentWorksheet;
            var zoneRows = session.Form.ReportData.ZoneRows;
            Assert.Equal(rows.Length, sheet.RowCount);
            Assert.Equal(rows.Length, zoneRows.Count);
            for (int i = 0; i < rows.Length; i++)
            {
                Assert.Same(zoneRows[i], sheet.Cells[i, 0].Tag);
                Assert.Equal(i, zoneRows[i].ID);
                Assert.Same(rows[i].zone, zoneRows[i].Zone);
                Assert.Equal(rows[i].type, zoneRows[i].ZoneType);
            }
        }
    }
}
