using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CxModel;
using CxReportDesigner.Details;
using CxReportDesigner.Forms;
using unvell.ReoGrid;
using Xunit;

namespace CxReportDesigner.Tests
{
    /// <summary>
    /// 字段、函数、公共参数、聚合与数据过滤面板
    /// </summary>
    public class PanelTests
    {
        private static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }

        private static ViewDataSource Find(IEnumerable<ViewDataSource> list, string name)
        {
            return list.Select(v => v.Name == name ? v : Find(v.Items, name)).FirstOrDefault(v => v != null);
        }

        /// <summary>
        /// 像右侧数据源面板双击那样为点击的带区绑定数据源
        /// </summary>
        private static void BindSource(DesignerSession session, int row, string name)
        {
            session.Click(session.Main, row, 1);
            ViewDataSource vds = Find(session.Form.ReportData.ViewDataSources, name);
            session.Form.Designer.UpdZoneRowSource(new CellPosition(row, 1), vds.Name, vds);
        }

        /// <summary>
        /// 第 0 行带区绑定“单位工程”，再用增加子级节点的窗体为它加一个“分部分项”子带区
        /// </summary>
        private static void AddChildBand(DesignerSession session, bool headRow)
        {
            BindSource(session, 0, "单位工程");
            ModalDialogs.OnOpen(f => f is RangeForm, f =>
            {
                ((RangeForm)f).SetSource("分部分项", Find(session.Form.ReportData.ViewDataSources, "分部分项"));
                Get<CheckBox>(f, "chkHeadRow").Checked = headRow;
                DesignerSession.Invoke(f, "btnOK_Click", null, EventArgs.Empty);
            });
            DesignerSession.Invoke(session.Form.Designer, "AddChildZone_Click", null, EventArgs.Empty);
        }

        private static object Cell(DesignerSession session, int row, int col)
        {
            return session.Main.CurrentWorksheet.GetCellData(row, col);
        }

        [Fact]
        public void FunctionDoubleClickInsertsNameOrSystemVariableAndExampleShowsContent()
        {
            using (var session = new DesignerSession())
            {
                var form = Get<EditFieldForm>(session.Form, "editFieldForm");
                var funcs = Get<DataGridView>(form, "FuncsDgripView");
                Get<TabControl>(form, "editTabControl").SelectedIndex = 1;
                Assert.Equal(3, Get<DataGridView>(form, "FuncTypeDgridView").Rows.Count);
                session.Click(session.Main, 0, 1);

                DesignerSession.Invoke(form, "FuncTypeDgridView_CellContentClick", null, new DataGridViewCellEventArgs(0, 2));
                DesignerSession.Invoke(form, "FuncsDgripView_CellDoubleClick", null, new DataGridViewCellEventArgs(0, 0));
                DesignerSession.Invoke(form, "FuncTypeDgridView_CellContentClick", null, new DataGridViewCellEventArgs(0, 0));
                DesignerSession.Invoke(form, "FuncsDgripView_CellDoubleClick", null, new DataGridViewCellEventArgs(0, 1));
                Assert.Equal("[Page]SUMIF()", Cell(session, 0, 1));

                string example = null;
                ModalDialogs.OnOpen(f => f is FuncContentForm, f => { example = f.Controls[0].Text; f.Close(); });
                funcs.CurrentCell = funcs.Rows[1].Cells[1];
                DesignerSession.Invoke(form, "FuncsDgripView_CellDoubleClick", null, new DataGridViewCellEventArgs(1, 1));
                Assert.StartsWith("SUMIF(数据区, 条件, 字段)", example);
            }
        }

        [Fact]
        public void FieldTreeListsBandAndParentSourcesAndInsertsFieldIntoCell()
        {
            using (var session = new DesignerSession())
            {
                AddChildBand(session, false);
                session.Click(session.Main, 1, 2);

                var form = Get<EditFieldForm>(session.Form, "editFieldForm");
                var tree = Get<TreeView>(form, "tvDbField");
                Assert.Equal(new[] { "分部分项", "单位工程" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(4, tree.Nodes[1].Nodes.Count);
                tree.SelectedNode = tree.Nodes[1].Nodes[2];
                DesignerSession.Invoke(form, "tvDbField_MouseDoubleClick", null, null);
                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Hj");
                DesignerSession.Invoke(form, "AddMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal("#单位工程[Mc]#,#分部分项[Hj]#", Cell(session, 1, 2));
            }
        }

        [Fact]
        public void FieldFilterMatchesNameOrCaption()
        {
            using (var session = new DesignerSession())
            {
                BindSource(session, 0, "分部分项");
                var form = Get<EditFieldForm>(session.Form, "editFieldForm");
                var tree = Get<TreeView>(form, "tvDbField");
                Get<TextBox>(form, "FilterFieldTextBox").Text = "名称";
                Assert.Equal(new[] { "Xmmc" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                Get<TextBox>(form, "FilterFieldTextBox").Text = "GCL";
                Assert.Equal(new[] { "Gcl" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
        }

        [Fact]
        public void TypingInExpressionBoxWritesClickedCellOnlyWhileFocused()
        {
            using (var session = new DesignerSession())
            {
                session.Click(session.Main, 0, 3);
                var form = Get<EditFieldForm>(session.Form, "editFieldForm");
                var box = Get<TextBox>(form, "exTextbox");
                box.Text = "不写入";
                Assert.Null(Cell(session, 0, 3));
                box.Focus();
                box.Text = "合计：";
                Assert.Equal("合计：", Cell(session, 0, 3));
            }
        }

        [Fact]
        public void PublicParameterDoubleClickWritesClickedCell()
        {
            using (var session = new DesignerSession())
            {
                session.Click(session.Top, 0, 2);
                var form = Get<PublicFieldsForm>(session.Form, "publicFieldsForm");
                var list = Get<ListBox>(form, "lstParameters");
                Assert.Equal(new[] { "工程名称", "建设单位", "编制日期" }, list.Items.Cast<string>());
                list.SelectedIndex = 1;
                DesignerSession.Invoke(form, "lstParameters_DoubleClick", list, EventArgs.Empty);
                Assert.Equal("#建设单位#", session.Top.CurrentWorksheet.GetCellData(0, 2));
            }
        }

        /// <summary>
        /// 导出报表定义并取数据带的 Filter
        /// </summary>
        private static string ExportedFilter(DesignerSession session)
        {
            string file = System.IO.Path.GetTempFileName();
            try
            {
                session.Form.ExportReport(file);
                return System.Xml.Linq.XDocument.Load(file).Descendants("DataBand").Single().Attribute("Filter").Value;
            }
            finally
            {
                System.IO.File.Delete(file);
            }
        }

        [Fact]
        public void BandFiltersAndExpressionModeAreExportedAsBandFilter()
        {
            using (var session = new DesignerSession())
            {
                BindSource(session, 0, "人材机汇总");
                var form = Get<SourceOptionForm>(session.Form, "sourceOptionForm");
                var filters = Get<CheckedListBox>(form, "checkedListBox");
                Assert.Equal(new[] { "人工", "材料", "机械" }, filters.Items.Cast<string>());
                filters.SetItemChecked(0, true);
                filters.SetItemChecked(2, true);
                Get<RadioButton>(form, "rbOR").Checked = true;
                Assert.Equal("[人材机汇总.Lb] == \"人工\"||[人材机汇总.Lb] == \"机械\"", ExportedFilter(session));

                session.Click(session.Main, 0, 3);
                Assert.Equal(new[] { 0, 2 }, filters.CheckedIndices.Cast<int>());
                Assert.True(Get<RadioButton>(form, "rbOR").Checked);
                Get<CheckBox>(form, "cbExpressionMode").Checked = true;
                Get<TextBox>(form, "textBoxCild").Text = "[人材机汇总.Hj] > 0";
                Assert.False(filters.Enabled);
                Assert.Equal("[人材机汇总.Hj] > 0", ExportedFilter(session));
            }
        }

        [Fact]
        public void SecondClickOpensBandColumnListAndPickWritesCellAndHeaderCaption()
        {
            using (var session = new DesignerSession())
            {
                AddChildBand(session, true);
                session.Click(session.Main, 2, 2);
                var bounds = (System.Drawing.Rectangle)typeof(ReoGridControl).GetMethod("CellBounds", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(session.Main, new object[] { 2, 2 });
                var e = new MouseEventArgs(MouseButtons.Left, 1, bounds.Right - 3, bounds.Y + bounds.Height / 2, 0);
                DesignerSession.Invoke(session.Main, "OnMouseDown", e);
                DesignerSession.Invoke(session.Main, "OnMouseUp", e);

                var body = Assert.IsType<ListViewDropdownCell>(session.Main.CurrentWorksheet.GetCell(2, 2).Body);
                var list = Get<ListView>(body, "_ListView");
                Assert.True(list.Visible);
                Assert.Equal(8, list.Items.Count);
                list.Items[2].Selected = true;
                DesignerSession.Invoke(body, "ListView_Click", list, EventArgs.Empty);
                Assert.Equal("(Xmbm)", Cell(session, 2, 2));
                Assert.Equal("[项目编码]", Cell(session, 1, 2));
                Assert.False(list.Visible);
            }
        }

        /// <summary>
        /// 聚合窗体显示（已载入分组与打印位置）后
        /// </summary>
        private static bool IsShownAggregateForm(Form f)
        {
            return f is AggregateForm && Get<ComboBox>(f, "cmbPrintOn").Items.Count > 0;
        }

        /// <summary>
        /// 在打开的聚合窗体中填写（name 为 null 时保留默认名称）并按确定；返回显示的错误（无则为 null）
        /// </summary>
        private static string FillAggregate(Form f, string name)
        {
            if (name != null) Get<TextBox>(f, "txtName").Text = name;
            Get<TextBox>(f, "txtExpression").Text = "SUM(分部分项,[分部分项.Hj])";
            Get<ComboBox>(f, "cmbEvaluator").SelectedIndex = 0;
            Get<ComboBox>(f, "cmbPrintOn").SelectedIndex = 0;
            Func<string> message = ModalDialogs.AnswerMessageBox();
            DesignerSession.Invoke(f, "btnSure_Click", null, EventArgs.Empty);
            return message();
        }

        private static void AggregateDialog(EditFieldForm form, string button, Action<Form> action)
        {
            ModalDialogs.OnOpen(IsShownAggregateForm, action);
            DesignerSession.Invoke(form, button, null, EventArgs.Empty);
        }

        [Fact]
        public void AggregatesAddEditDeleteAndInsertIntoCell()
        {
            using (var session = new DesignerSession())
            {
                BindSource(session, 0, "分部分项");
                session.Click(session.Main, 0, 2);
                var form = Get<EditFieldForm>(session.Form, "editFieldForm");
                var tree = Get<TreeView>(form, "treeView1");
                var aggregates = session.Form.ReportData.Aggregates;

                AggregateDialog(form, "AddAggregateButton_Click", f => FillAggregate(f, null));
                AggregateDialog(form, "AddAggregateButton_Click", f => FillAggregate(f, null));
                Assert.Equal(new[] { "聚合集设置1", "聚合集设置2" }, aggregates.Select(a => a.Name));
                Assert.Equal("ZoneRow" + session.Form.ReportData.ZoneRows[0].DistintID, aggregates[0].Evaluator);

                tree.SelectedNode = tree.Nodes[0];
                AggregateDialog(form, "btnEdit_Click", f => FillAggregate(f, "合计"));
                Assert.Equal("合计", aggregates[0].Name);
                Assert.Equal("合计", tree.Nodes[0].Text);

                tree.SelectedNode = tree.Nodes[1];
                Func<string> question = ModalDialogs.AnswerMessageBox(DialogResult.Yes);
                DesignerSession.Invoke(form, "btnDelete_Click", null, EventArgs.Empty);
                Assert.Equal("确定要删除选中的聚合对象么？", question());
                Assert.Equal(new[] { "合计" }, aggregates.Select(a => a.Name));
                Assert.Single(tree.Nodes);

                tree.SelectedNode = tree.Nodes[0];
                DesignerSession.Invoke(form, "treeView1_MouseDoubleClick", null, null);
                Assert.Equal("#合计#", Cell(session, 0, 2));
            }
        }

        [Fact]
        public void NewReportEmptiesFieldAggregateAndFilterPanels()
        {
            using (var session = new DesignerSession())
            {
                BindSource(session, 0, "分部分项");
                var form = Get<EditFieldForm>(session.Form, "editFieldForm");
                AggregateDialog(form, "AddAggregateButton_Click", f => FillAggregate(f, null));

                session.Form.NewReport();
                Assert.Empty(Get<TreeView>(form, "tvDbField").Nodes);
                Assert.Empty(Get<TreeView>(form, "treeView1").Nodes);
                Assert.Empty(Get<CheckedListBox>(Get<SourceOptionForm>(session.Form, "sourceOptionForm"), "checkedListBox").Items);
            }
        }

        [Fact]
        public void AggregateFormRejectsEmptyAndUsedNamesAndStaysOpen()
        {
            using (var session = new DesignerSession())
            {
                BindSource(session, 0, "分部分项");
                var form = Get<EditFieldForm>(session.Form, "editFieldForm");
                var tree = Get<TreeView>(form, "treeView1");
                AggregateDialog(form, "AddAggregateButton_Click", f => FillAggregate(f, "合计"));
                var errors = new List<string>();
                Action<Form, string> reject = (f, name) =>
                {
                    errors.Add(FillAggregate(f, name));
                    Assert.True(f.Visible && f.DialogResult == DialogResult.None);
                };

                AggregateDialog(form, "AddAggregateButton_Click", f =>
                {
                    reject(f, "");
                    reject(f, " 合计");
                    FillAggregate(f, "小计");
                });
                tree.SelectedNode = tree.Nodes[1];
                AggregateDialog(form, "btnEdit_Click", f =>
                {
                    reject(f, "合计");
                    FillAggregate(f, "小计");
                });

                Assert.Equal(new[] { "请输入名称", "名称不能重复", "名称不能重复" }, errors);
                Assert.Equal(new[] { "合计", "小计" }, session.Form.ReportData.Aggregates.Select(a => a.Name));
            }
        }
    }
}
