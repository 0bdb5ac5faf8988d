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
        /// 等待中的定时器，会话结束时全部停止，不让它们去回答下一个测试的窗口
        /// </summary>
        private static readonly List<Timer> Pending = new List<Timer>();

        /// <summary>
        /// 下一个显示的（符合 match 的）T 窗口交给 answer 处理（约 6 秒内未出现则放弃）；返回的定时器可提前停止等待
        /// </summary>
        public static Timer When<T>(Action<T> answer, Func<T, bool> match = null) where T : Form
        {
            // System.Windows.Forms.Timer ticks on the UI message loop, including a modal dialog's
            // loop, so the answer runs while the command's ShowDialog call is still blocked. 200
            // ticks of 30 ms give up after about 6 seconds.
            var timer = new Timer { Interval = 30 };
            int ticks = 0;
            timer.Tick += (s, e) =>
            {
                // Only visible forms match, so a form that has been created but not yet shown is
                // not answered early.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (match == null || match(f)));
                if (form == null && ++ticks < 200) return;
                // The timer stops before answering, so it cannot tick again while answer runs
                // inside another modal loop and answer the same form twice. If no form appeared in
                // time, the wait ends silently.
                Stop(timer);
                if (form != null) answer(form);
            };
            Pending.Add(timer);
            timer.Start();
            return timer;
        }

        /// <summary>
        /// 停止并释放等待中的定时器（timer 为 null 时全部）
        /// </summary>
        public static void Stop(Timer timer = null)
        {
            // ToArray copies the matches first because the loop removes from Pending.
            foreach (Timer pending in Pending.Where(t => timer == null || t == timer).ToArray())
            {
                pending.Stop();
                pending.Dispose();
                Pending.Remove(pending);
            }
        }

        /// <summary>
        /// 下一个消息框以 result 关闭，关闭前把它的标题与文字交给 seen；返回的定时器可在消息框未出现时停止等待
        /// </summary>
        public static Timer MessageBox(DialogResult result, Action<string, string> seen = null)
        {
            // The match is by type name, so any open form whose class is called MessageBoxForm
            // qualifies.
            return When<Form>(form =>
            {
                // Setting DialogResult ends the modal box with that result, so seen gets the
                // caption and text first.
                seen?.Invoke(form.Text, Field<string>(form, "msgbox_text"));
                form.DialogResult = result;
            }, form => form.GetType().Name == "MessageBoxForm");
        }

        /// <summary>
        /// 在带区特征窗口中勾选标题/脚注，经数据源弹窗选择 source（之后交给 picked）后确定；返回弹窗列出的数据源
        /// </summary>
        public static List<string> Range(string source, bool head = false, bool foot = false, Action<RangeForm> picked = null)
        {
            // This list is filled only when the dialog is answered, which happens after the caller
            // runs the command that opens RangeForm. It stays empty until then.
            var offered = new List<string>();
            When<RangeForm>(form =>
            {
                Field<CheckBox>(form, "chkHeadRow").Checked = head;
                Field<CheckBox>(form, "chkFootRow").Checked = foot;
                DesignerSession.Invoke(form, "btnSelectSource_Click", Field<Button>(form, "btnSelectSource"), EventArgs.Empty);
                var tree = Field<TreeView>(Field<SourceForm>(form, "sourceForm"), "tvSource");
                TreeNode pick = null;
                // Every node is offered in depth-first order. If several nodes share the text, the
                // last match is picked.
                foreach (TreeNode node in Flatten(tree.Nodes))
                {
                    offered.Add(node.Text);
                    if (node.Text == source) pick = node;
                }
                // Fails the test when source is not among the offered nodes.
                Assert.NotNull(pick);
                // The click point is one pixel inside the node bounds so it falls on the node.
                var args = new TreeNodeMouseClickEventArgs(pick, MouseButtons.Left, 1, pick.Bounds.X + 1, pick.Bounds.Y + 1);
                DesignerSession.Invoke(Field<SourceForm>(form, "sourceForm"), "tvSource_NodeMouseClick", tree, args);
                // picked runs after the source is chosen and before OK, while the form can still
                // be changed.
                picked?.Invoke(form);
                DesignerSession.Invoke(form, "btnOK_Click", null, EventArgs.Empty);
            });
            return offered;
        }

        /// <summary>
        /// 取窗体的私有字段
        /// </summary>
        public static T Field<T>(object target, string name)
        {
            // GetField returns null for a missing name, so a renamed field fails here with
            // NullReferenceException. Private fields declared on base types are not found.
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>
        /// Pre-order: each node comes before its children.
        /// </summary>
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
            // The RangeForm answer is registered before the menu command, because the command
            // shows that form modally and blocks until it is answered.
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
            var tree = Field<TreeView>(right, "tvSource");
            // Single throws when no node, or more than one node, has this text.
            TreeNode node = Flatten(tree.Nodes).Single(n => n.Text == source);
            DesignerSession.Invoke(right, "tvSource_NodeMouseDoubleClick", tree, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0));
        }

        /// <summary>
        /// 主表格第 0 列各行的文字
        /// </summary>
        public static string[] Labels(DesignerSession session)
        {
            var sheet = session.Main.CurrentWorksheet;
            // Empty cells read as an empty string.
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
                // The Tag of the column 0 cell must be the very same ZoneRow object, and its ID
                // must equal the row index.
                Assert.Same(zoneRows[i], sheet.Cells[i, 0].Tag);
                Assert.Equal(i, zoneRows[i].ID);
                Assert.Same(rows[i].zone, zoneRows[i].Zone);
                Assert.Equal(rows[i].type, zoneRows[i].ZoneType);
            }
        }
    }
}
