/*
 * Drives the designer's side panels through a DesignerSession: private controls are reached with
 * Field, private event handlers are invoked by name, and results are checked in grid cells, the
 * report model or the exported definition. Helpers build the band state first. BindSource clicks a
 * band row and binds a source found by a recursive search of the source tree. AddChildBand binds
 * row 0 and adds a child band through a RangeForm. Every dialog is handled the same way: a When
 * callback or message-box hook is registered first, then the handler that shows the dialog is
 * invoked. Each test opens and disposes its own session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CxModel;
using CxReportDesigner.Details;
using CxReportDesigner.Forms;
using unvell.ReoGrid;
using Xunit;
using static CxReportDesigner.Tests.CommandHelper;

namespace CxReportDesigner.Tests
{
    /// <summary>
    /// 字段、函数、公共参数、聚合与数据过滤面板
    /// </summary>
    public class PanelTests
    {
        /// <summary>
        /// Searches depth-first and returns null when nothing matches, including on an empty list.
        /// Each item is returned if its Name matches, otherwise the result of searching its Items.
        /// Because Select is lazy, FirstOrDefault stops at the earliest match in list order.
        /// </summary>
        private static ViewDataSource Find(IEnumerable<ViewDataSource> list, string name)
        {
            return list.Select(v => v.Name == name ? v : Find(v.Items, name)).FirstOrDefault(v => v != null);
        }

        /// <summary>
        /// 像右侧数据源面板双击那样为点击的带区绑定数据源
        /// </summary>
        private static void BindSource(DesignerSession session, int row, string name)
        {
            // The click makes this row's band current before the source is bound to column 1 of
            // the same row.
            session.Click(session.Main, row, 1);
            // The name must exist in the tree; otherwise vds is null and vds.Name throws.
            ViewDataSource vds = Find(session.Form.ReportData.ViewDataSources, name);
            session.Form.Designer.UpdZoneRowSource(new CellPosition(row, 1), vds.Name, vds);
        }

        /// <summary>
        /// 第 0 行带区绑定“单位工程”，再用增加子级节点的窗体为它加一个“分部分项”子带区
        /// </summary>
        private static void AddChildBand(DesignerSession session, bool headRow)
        {
            BindSource(session, 0, "单位工程");
            // Registered before AddChildZone_Click because that handler is what shows the
            // RangeForm. With headRow false the child band lands on row 1. With true a header row
            // takes row 1 and the band moves to row 2, which later tests rely on.
            When<RangeForm>(f =>
            {
                f.SetSource("分部分项", Find(session.Form.ReportData.ViewDataSources, "分部分项"));
                Field<CheckBox>(f, "chkHeadRow").Checked = headRow;
                DesignerSession.Invoke(f, "btnOK_Click", null, EventArgs.Empty);
            });
            DesignerSession.Invoke(session.Form.Designer, "AddChildZone_Click", null, EventArgs.Empty);
        }

        /// <summary>
        /// An empty cell gives null, which several assertions depend on.
        /// </summary>
        private static object Cell(DesignerSession session, int row, int col)
        {
            return session.Main.CurrentWorksheet.GetCellData(row, col);
        }

        [Fact]
        public void FunctionDoubleClickInsertsNameOrSystemVariableAndExampleShowsContent()
        {
            using (var session = new DesignerSession())
            {
                var form = Field<EditFieldForm>(session.Form, "editFieldForm");
                var funcs = Field<DataGridView>(form, "FuncsDgripView");
                // Tab index 1 is the function page, which lists three function types.
                Field<TabControl>(form, "editTabControl").SelectedIndex = 1;
                Assert.Equal(3, Field<DataGridView>(form, "FuncTypeDgridView").Rows.Count);
                session.Click(session.Main, 0, 1);

                // DataGridViewCellEventArgs takes column then row, so (0, 2) picks the third
                // function type. The double-click at row 0 inserts its first entry; then row 1 of
                // the first type is appended. The cell ends as the concatenation "[Page]SUMIF()".
                DesignerSession.Invoke(form, "FuncTypeDgridView_CellContentClick", null, new DataGridViewCellEventArgs(0, 2));
                DesignerSession.Invoke(form, "FuncsDgripView_CellDoubleClick", null, new DataGridViewCellEventArgs(0, 0));
                DesignerSession.Invoke(form, "FuncTypeDgridView_CellContentClick", null, new DataGridViewCellEventArgs(0, 0));
                DesignerSession.Invoke(form, "FuncsDgripView_CellDoubleClick", null, new DataGridViewCellEventArgs(0, 1));
                Assert.Equal("[Page]SUMIF()", Cell(session, 0, 1));

                string example = null;
                // The hook captures the text of the example window's first control and closes it,
                // so the test does not block.
                When<FuncContentForm>(f => { example = f.Controls[0].Text; f.Close(); });
                // Double-clicking column 1 of the current row opens the example window instead of
                // inserting into the cell.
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
                // Without a head row the child band is on row 1, so clicking (1, 2) selects a cell
                // inside it.
                AddChildBand(session, false);
                session.Click(session.Main, 1, 2);

                var form = Field<EditFieldForm>(session.Form, "editFieldForm");
                var tree = Field<TreeView>(form, "tvDbField");
                // The band's own source comes first, followed by its parent's source.
                Assert.Equal(new[] { "分部分项", "单位工程" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(4, tree.Nodes[1].Nodes.Count);
                // Field index 2 of the parent source is Mc. Double-clicking inserts it;
                // AddMenuItem_Click then appends the child's Hj, separated by a comma.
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
                var form = Field<EditFieldForm>(session.Form, "editFieldForm");
                var tree = Field<TreeView>(form, "tvDbField");
                // Assigning Text is enough to refilter. A caption word matches Xmmc, and "GCL"
                // matches Gcl despite the different case.
                Field<TextBox>(form, "FilterFieldTextBox").Text = "名称";
                Assert.Equal(new[] { "Xmmc" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                Field<TextBox>(form, "FilterFieldTextBox").Text = "GCL";
                Assert.Equal(new[] { "Gcl" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
        }

        [Fact]
        public void TypingInExpressionBoxWritesClickedCellOnlyWhileFocused()
        {
            using (var session = new DesignerSession())
            {
                session.Click(session.Main, 0, 3);
                var form = Field<EditFieldForm>(session.Form, "editFieldForm");
                var box = Field<TextBox>(form, "exTextbox");
                // Without focus the text change must not reach the sheet, so the cell stays null.
                box.Text = "不写入";
                Assert.Null(Cell(session, 0, 3));
                box.Focus();
                // Once focused, every change is copied into the last clicked cell.
                box.Text = "合计：";
                Assert.Equal("合计：", Cell(session, 0, 3));
            }
        }

        [Fact]
        public void PublicParameterDoubleClickWritesClickedCell()
        {
            using (var session = new DesignerSession())
            {
                // The click is on the top grid, so the parameter is written there rather than into
                // the main grid.
                session.Click(session.Top, 0, 2);
                var form = Field<PublicFieldsForm>(session.Form, "publicFieldsForm");
                var list = Field<ListBox>(form, "lstParameters");
                Assert.Equal(new[] { "工程名称", "建设单位", "编制日期" }, list.Items.Cast<string>());
                // Index 1 is 建设单位, written wrapped in # marks.
                list.SelectedIndex = 1;
                DesignerSession.Invoke(form, "lstParameters_DoubleClick", list, EventArgs.Empty);
                Assert.Equal("#建设单位#", session.Top.CurrentWorksheet.GetCellData(0, 2));
            }
        }

        [Fact]
        public void PublicParameterAfterNewReportWaitsForAClickedCell()
        {
            using (var session = new DesignerSession())
            {
                session.Click(session.Main, 0, 2);
                // NewReport drops the remembered clicked cell, so the double-click that follows
                // has no target and the cell stays empty.
                session.Form.NewReport();
                var form = Field<PublicFieldsForm>(session.Form, "publicFieldsForm");
                var list = Field<ListBox>(form, "lstParameters");
                list.SelectedIndex = 0;
                DesignerSession.Invoke(form, "lstParameters_DoubleClick", list, EventArgs.Empty);
                Assert.Null(session.Main.CurrentWorksheet.GetCellData(0, 2));
            }
        }

        /// <summary>
        /// 导出报表定义并取数据带的 Filter
        /// </summary>
        private static string ExportedFilter(DesignerSession session)
        {
            // Descendants and Attribute are LINQ to XML calls. Single throws unless exactly one
            // DataBand exists, and Value throws if the Filter attribute is missing.
            return session.Export().Descendants("DataBand").Single().Attribute("Filter").Value;
        }

        [Fact]
        public void BandFiltersAndExpressionModeAreExportedAsBandFilter()
        {
            using (var session = new DesignerSession())
            {
                BindSource(session, 0, "人材机汇总");
                var form = Field<SourceOptionForm>(session.Form, "sourceOptionForm");
                var filters = Field<CheckedListBox>(form, "checkedListBox");
                // The filter items are the values the bound source offers for its category field.
                Assert.Equal(new[] { "人工", "材料", "机械" }, filters.Items.Cast<string>());
                filters.SetItemChecked(0, true);
                filters.SetItemChecked(2, true);
                Field<RadioButton>(form, "rbOR").Checked = true;
                // Each checked item becomes [source.field] == "value", and OR mode joins them with
                // ||.
                Assert.Equal("[人材机汇总.Lb] == \"人工\"||[人材机汇总.Lb] == \"机械\"", ExportedFilter(session));

                // Another cell of the same band reloads the band's own filter state, so both
                // checks and the OR choice are restored.
                session.Click(session.Main, 0, 3);
                Assert.Equal(new[] { 0, 2 }, filters.CheckedIndices.Cast<int>());
                Assert.True(Field<RadioButton>(form, "rbOR").Checked);
                // Expression mode disables the checklist, and the typed text replaces the
                // generated filter verbatim.
                Field<CheckBox>(form, "cbExpressionMode").Checked = true;
                Field<TextBox>(form, "textBoxCild").Text = "[人材机汇总.Hj] > 0";
                Assert.False(filters.Enabled);
                Assert.Equal("[人材机汇总.Hj] > 0", ExportedFilter(session));

                // 点到没有带区的表格后，面板不再改动先前带区的过滤条件
                session.Click(session.Top, 0, 1);
                // The text box is disabled on a grid without a band, and writing into it must not
                // change the exported filter.
                Assert.False(Field<TextBox>(form, "textBoxCild").Enabled);
                Field<TextBox>(form, "textBoxCild").Text = "[人材机汇总.Hj] < 0";
                Assert.Equal("[人材机汇总.Hj] > 0", ExportedFilter(session));
            }
        }

        /// <summary>
        /// 第二次点击主表格单元格，从 ▼ 打开带区的列表并选第 item 项；返回列表
        /// </summary>
        private static ListView PickColumn(DesignerSession session, int row, int col, int item)
        {
            session.Click(session.Main, row, col);
            // The press lands 3 pixels inside the cell's right edge at mid-height, where the ▼ is
            // drawn. Bounds at x 100, width 80, y 40, height 20 give (177, 50).
            var bounds = DesignerSession.CellBounds(session.Main, row, col);
            var e = new MouseEventArgs(MouseButtons.Left, 1, bounds.Right - 3, bounds.Y + bounds.Height / 2, 0);
            DesignerSession.Invoke(session.Main, "OnMouseDown", e);
            DesignerSession.Invoke(session.Main, "OnMouseUp", e);

            // Only a cell with a ListViewDropdownCell body has the list; the assertion fails
            // otherwise.
            var body = Assert.IsType<ListViewDropdownCell>(session.Main.CurrentWorksheet.GetCell(row, col).Body);
            var list = Field<ListView>(body, "_ListView");
            Assert.True(list.Visible);
            list.Items[item].Selected = true;
            // Selecting an item alone writes nothing; the click handler commits it.
            DesignerSession.Invoke(body, "ListView_Click", list, EventArgs.Empty);
            return list;
        }

        [Fact]
        public void SecondClickOpensBandColumnListAndPickWritesCellAndHeaderCaption()
        {
            using (var session = new DesignerSession())
            {
                AddChildBand(session, true);
                ListView list = PickColumn(session, 2, 2, 2);
                // The child band offers 8 columns. Item 2 writes its name in parentheses into the
                // band cell and its caption in brackets into the header cell above.
                Assert.Equal(8, list.Items.Count);
                Assert.Equal("(Xmbm)", Cell(session, 2, 2));
                Assert.Equal("[项目编码]", Cell(session, 1, 2));
                // Picking closes the list.
                Assert.False(list.Visible);

                // In the header row a pick writes only the caption.
                PickColumn(session, 1, 3, 2);
                Assert.Equal("[项目编码]", Cell(session, 1, 3));
            }
        }

        /// <summary>
        /// 聚合窗体显示（已载入分组与打印位置）后
        /// </summary>
        private static bool IsShownAggregateForm(AggregateForm f)
        {
            // Used as the When predicate so the callback waits until cmbPrintOn has items.
            // FillAggregate sets SelectedIndex 0 on it, which would throw on an empty list.
            return Field<ComboBox>(f, "cmbPrintOn").Items.Count > 0;
        }

        /// <summary>
        /// 在打开的聚合窗体中填写（name 为 null 时保留默认名称）并按确定；返回显示的错误（无则为 null）
        /// </summary>
        private static string FillAggregate(AggregateForm f, string name)
        {
            if (name != null) Field<TextBox>(f, "txtName").Text = name;
            Field<TextBox>(f, "txtExpression").Text = "SUM(分部分项,[分部分项.Hj])";
            Field<ComboBox>(f, "cmbEvaluator").SelectedIndex = 0;
            Field<ComboBox>(f, "cmbPrintOn").SelectedIndex = 0;
            string message = null;
            // The hook answers any message box with OK and records its text; message stays null
            // when validation passes. The timer is stopped right after so it cannot answer later
            // dialogs.
            Timer timer = CommandHelper.MessageBox(DialogResult.OK, (caption, text) => message = text);
            DesignerSession.Invoke(f, "btnSure_Click", null, EventArgs.Empty);
            Stop(timer);
            return message;
        }

        private static void AggregateDialog(EditFieldForm form, string button, Action<AggregateForm> action)
        {
            // The callback is registered before the button handler opens the form.
            When(action, IsShownAggregateForm);
            DesignerSession.Invoke(form, button, null, EventArgs.Empty);
        }

        [Fact]
        public void AggregatesAddEditDeleteAndInsertIntoCell()
        {
            using (var session = new DesignerSession())
            {
                BindSource(session, 0, "分部分项");
                session.Click(session.Main, 0, 2);
                var form = Field<EditFieldForm>(session.Form, "editFieldForm");
                var tree = Field<TreeView>(form, "treeView1");
                var aggregates = session.Form.ReportData.Aggregates;

                AggregateDialog(form, "AddAggregateButton_Click", f => FillAggregate(f, null));
                AggregateDialog(form, "AddAggregateButton_Click", f => FillAggregate(f, null));
                // Unnamed aggregates get numbered default names in creation order.
                Assert.Equal(new[] { "聚合集设置1", "聚合集设置2" }, aggregates.Select(a => a.Name));
                // Evaluator index 0 is stored as "ZoneRow" followed by the first zone row's
                // DistintID.
                Assert.Equal("ZoneRow" + session.Form.ReportData.ZoneRows[0].DistintID, aggregates[0].Evaluator);

                tree.SelectedNode = tree.Nodes[0];
                // Editing renames both the model entry and its tree node.
                AggregateDialog(form, "btnEdit_Click", f => FillAggregate(f, "合计"));
                Assert.Equal("合计", aggregates[0].Name);
                Assert.Equal("合计", tree.Nodes[0].Text);

                tree.SelectedNode = tree.Nodes[1];
                string question = null;
                // The hook answers the delete confirmation with Yes and captures the question.
                CommandHelper.MessageBox(DialogResult.Yes, (caption, text) => question = text);
                DesignerSession.Invoke(form, "btnDelete_Click", null, EventArgs.Empty);
                Assert.Equal("确定要删除选中的聚合对象么？", question);
                Assert.Equal(new[] { "合计" }, aggregates.Select(a => a.Name));
                Assert.Single(tree.Nodes);

                tree.SelectedNode = tree.Nodes[0];
                DesignerSession.Invoke(form, "treeView1_MouseDoubleClick", null, null);
                // Double-clicking an aggregate writes its name between # marks into the clicked
                // cell.
                Assert.Equal("#合计#", Cell(session, 0, 2));
            }
        }

        [Fact]
        public void NewReportEmptiesFieldAggregateAndFilterPanels()
        {
            using (var session = new DesignerSession())
            {
                BindSource(session, 0, "分部分项");
                var form = Field<EditFieldForm>(session.Form, "editFieldForm");
                AggregateDialog(form, "AddAggregateButton_Click", f => FillAggregate(f, null));

                session.Form.NewReport();
                Assert.Empty(Field<TreeView>(form, "tvDbField").Nodes);
                Assert.Empty(Field<TreeView>(form, "treeView1").Nodes);
                // The source option checklist is cleared along with both trees.
                Assert.Empty(Field<CheckedListBox>(Field<SourceOptionForm>(session.Form, "sourceOptionForm"), "checkedListBox").Items);
            }
        }

        [Fact]
        public void AggregateFormRejectsEmptyAndUsedNamesAndStaysOpen()
        {
            using (var session = new DesignerSession())
            {
                BindSource(session, 0, "分部分项");
                var form = Field<EditFieldForm>(session.Form, "editFieldForm");
                var tree = Field<TreeView>(form, "treeView1");
                AggregateDialog(form, "AddAggregateButton_Click", f => FillAggregate(f, "合计"));
                var errors = new List<string>();
                // Each rejected attempt must leave the form open with DialogResult None so the
                // same form can be filled again.
                Action<AggregateForm, string> reject = (f, name) =>
                {
                    errors.Add(FillAggregate(f, name));
                    Assert.True(f.Visible && f.DialogResult == DialogResult.None);
                };

                AggregateDialog(form, "AddAggregateButton_Click", f =>
                {
                    reject(f, "");
                    // A leading space still counts as the existing name 合计, so names are compared
                    // after trimming.
                    reject(f, " 合计");
                    FillAggregate(f, "小计");
                });
                tree.SelectedNode = tree.Nodes[1];
                AggregateDialog(form, "btnEdit_Click", f =>
                {
                    // Renaming 小计 to 合计 is rejected, while keeping its own name 小计 is accepted.
                    reject(f, "合计");
                    FillAggregate(f, "小计");
                });

                Assert.Equal(new[] { "请输入名称", "名称不能重复", "名称不能重复" }, errors);
                Assert.Equal(new[] { "合计", "小计" }, session.Form.ReportData.Aggregates.Select(a => a.Name));
            }
        }
    }
}
