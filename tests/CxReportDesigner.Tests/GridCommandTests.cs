/*
 * Exercises the main grid's context menu on the nested report from CommandHelper.Nested. The
 * commands covered are inserting, deleting and merging columns and rows, the insert dialog,
 * resetting the report width, removing band rows and toggling band and row flags. Each test
 * right-clicks a cell with DesignerSession.Click to select it, then arranges any message box
 * answer or dialog handler through CommandHelper. It then runs the item with DesignerSession.Menu.
 * Most tests end by checking that the band labels and the row-to-band mapping still match the
 * starting layout. Several column tests also check that the widths from column 1 on still add up
 * to 718.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CxModel;
using CxModel.Model;
using CxReportDesigner.Forms;
using unvell.ReoGrid;
using Xunit;

namespace CxReportDesigner.Tests
{
    /// <summary>
    /// 右键菜单的行列命令，在有子级带区的报表上（主表格行：0 单位工程，1 分部分项标题行，2 分部分项）
    /// </summary>
    public class GridCommandTests
    {
        /// <summary>
        /// Indent placed before the label of a child band in the label column.
        /// </summary>
        private const string Sp = "     ";

        /// <summary>
        /// Sums the widths of the columns from `from` to the last one; the default 1 leaves out
        /// column 0, which holds the row labels, so with 8 columns it adds columns 1 to 7.
        /// </summary>
        private static int Width(Worksheet sheet, int from = 1)
        {
            return Enumerable.Range(from, sheet.ColumnCount - from).Sum(c => sheet.GetColumnWidth(c));
        }

        private static void AssertBandsUnchanged(DesignerSession session)
        {
            Zone root = session.Form.ReportData.Zones[0], child = root.ChildRow[0];
            // Three rows are expected: the root band, the child band's head row and the child
            // band's main row, with both child labels indented by Sp.
            Assert.Equal(new[] { "单位工程", Sp + "分部分项   宽：表格页头行", Sp + "分部分项" }, CommandHelper.Labels(session));
            CommandHelper.AssertRows(session, (root, ZoneType.MainRow), (child, ZoneType.HeadRow), (child, ZoneType.MainRow));
        }

        [Fact]
        public void InsertColumnLeftShiftsTheColumnAndKeepsTheReportWidth()
        {
            using (var session = CommandHelper.Nested())
            {
                Worksheet sheet = session.Main.CurrentWorksheet;
                sheet.SetCellData(2, 3, "A");
                session.Click(session.Main, 2, 3, MouseButtons.Right);
                session.Menu(session.Main, "向左插入列");

                // Inserting a column turns the starting 8 columns into 9; the value in column 3
                // moves to column 4 and column 3 is left empty.
                Assert.Equal(9, sheet.ColumnCount);
                Assert.Equal("A", sheet.GetCellData(2, 4));
                Assert.True(string.IsNullOrEmpty(sheet.GetCellData(2, 3) as string));
                Assert.Equal(718, Width(sheet));
                AssertBandsUnchanged(session);
            }
        }

        [Fact]
        public void InsertColumnRightCopiesTheColumnStyle()
        {
            using (var session = CommandHelper.Nested())
            {
                Worksheet sheet = session.Main.CurrentWorksheet;
                sheet.SetCellData(2, 3, "A");
                sheet.Cells[2, 3].Style.Bold = true;
                session.Click(session.Main, 2, 3, MouseButtons.Right);
                session.Menu(session.Main, "向右插入列");

                Assert.Equal(9, sheet.ColumnCount);
                // Inserting to the right keeps the value in place and gives the new column 4 the
                // bold style of column 3.
                Assert.Equal("A", sheet.GetCellData(2, 3));
                Assert.True(sheet.Cells[2, 4].Style.Bold);
                Assert.Equal(718, Width(sheet));
                AssertBandsUnchanged(session);
            }
        }

        [Fact]
        public void FirstColumnRefusesInsertLeftAndDelete()
        {
            using (var session = CommandHelper.Nested())
            {
                Worksheet sheet = session.Main.CurrentWorksheet;
                int width = Width(sheet, 0);
                session.Click(session.Main, 2, 0, MouseButtons.Right);
                var captions = new List<string>();
                // The answer is arranged before the command because the box opens while the menu
                // item runs; the callback records each caption that is shown.
                CommandHelper.MessageBox(DialogResult.OK, (caption, text) => captions.Add(caption));
                session.Menu(session.Main, "向左插入列");
                // Column 0 is the label column: inserting to its left only shows a notice, and
                // deleting it asks first but changes nothing even when answered Yes.
                Assert.Equal(new[] { "操作提示" }, captions);

                captions.Clear();
                CommandHelper.MessageBox(DialogResult.Yes, (caption, text) => captions.Add(caption));
                session.Menu(session.Main, "删除此列");
                Assert.Equal(new[] { "提问" }, captions);

                Assert.Equal(8, sheet.ColumnCount);
                Assert.Equal(width, Width(sheet, 0));
                AssertBandsUnchanged(session);
            }
        }

        [Fact]
        public void DeleteColumnAskedYesDeletesAndNoKeeps()
        {
            using (var session = CommandHelper.Nested())
            {
                Worksheet sheet = session.Main.CurrentWorksheet;
                sheet.SetCellData(2, 4, "B");
                session.Click(session.Main, 2, 3, MouseButtons.Right);
                // Answered No, the delete leaves all 8 columns; the second Menu call reuses the
                // column 3 selection from the earlier click.
                CommandHelper.MessageBox(DialogResult.No);
                session.Menu(session.Main, "删除此列");
                Assert.Equal(8, sheet.ColumnCount);
                Assert.Equal("B", sheet.GetCellData(2, 4));

                CommandHelper.MessageBox(DialogResult.Yes);
                session.Menu(session.Main, "删除此列");
                Assert.Equal(7, sheet.ColumnCount);
                // Answered Yes, column 3 goes away and B shifts left from column 4 to column 3,
                // while the width stays at 718.
                Assert.Equal("B", sheet.GetCellData(2, 3));
                Assert.Equal(718, Width(sheet));
                AssertBandsUnchanged(session);
            }
        }

        [Fact]
        public void InsertRowAddsBandRowAndDeleteSelectedRowsRemovesIt()
        {
            using (var session = CommandHelper.Nested())
            {
                Worksheet sheet = session.Main.CurrentWorksheet;
                Zone root = session.Form.ReportData.Zones[0], child = root.ChildRow[0];
                session.Click(session.Main, 2, 3, MouseButtons.Right);
                session.Menu(session.Main, "下方插入空行");
                CommandHelper.AssertRows(session, (root, ZoneType.MainRow), (child, ZoneType.HeadRow), (child, ZoneType.MainRow), (child, ZoneType.MainRow));
                // The new row 3 joins the child band, so its label cell in column 0 is merged with
                // row 2: RangePosition(2, 0, 2, 1) is row 2, column 0, two rows by one column.
                Assert.Equal(new RangePosition(2, 0, 2, 1), sheet.GetMergedCellOfRange(sheet.Cells[3, 0]).PositionAsRange);

                session.Click(session.Main, 3, 3, MouseButtons.Right);
                CommandHelper.MessageBox(DialogResult.No);
                session.Menu(session.Main, "删除选区行");
                // No keeps the inserted row, so the grid still has 4 rows.
                Assert.Equal(4, sheet.RowCount);

                CommandHelper.MessageBox(DialogResult.Yes);
                session.Menu(session.Main, "删除选区行");
                AssertBandsUnchanged(session);

                // Deleting the child band's only remaining main row leaves the layout unchanged.
                session.Click(session.Main, 2, 3, MouseButtons.Right);
                session.Menu(session.Main, "删除选区行");
                AssertBandsUnchanged(session);
            }
        }

        [Fact]
        public void MergeRowBelowAddsBandRowUnderTheClickedOne()
        {
            using (var session = CommandHelper.Nested())
            {
                Worksheet sheet = session.Main.CurrentWorksheet;
                Zone root = session.Form.ReportData.Zones[0], child = root.ChildRow[0];
                sheet.SetCellData(2, 1, "A");
                sheet.Cells[2, 1].Style.Bold = true;
                session.Click(session.Main, 2, 1, MouseButtons.Right);
                session.Menu(session.Main, "合并下方行");

                Assert.Equal("A", sheet.GetCellData(2, 1));
                // Merging below keeps the value in row 2 and copies its bold style into the new
                // row 3, which shares the same merged label cell.
                Assert.True(sheet.Cells[3, 1].Style.Bold);
                Assert.Equal(new RangePosition(2, 0, 2, 1), sheet.GetMergedCellOfRange(sheet.Cells[2, 0]).PositionAsRange);
                Assert.Equal(Sp + "分部分项", CommandHelper.Labels(session)[2]);
                CommandHelper.AssertRows(session, (root, ZoneType.MainRow), (child, ZoneType.HeadRow), (child, ZoneType.MainRow), (child, ZoneType.MainRow));
            }
        }

        [Fact]
        public void InsertRowsAndColumnsDialogMergesLabelOneColumnWideAndStylesNewColumn()
        {
            using (var session = CommandHelper.Nested())
            {
                Worksheet sheet = session.Main.CurrentWorksheet;
                Zone root = session.Form.ReportData.Zones[0], child = root.ChildRow[0];
                session.Click(session.Main, 2, 2, MouseButtons.Right);
                session.Menu(session.Main, "合并下方行");
                sheet.Cells[3, 2].Style.Bold = true;
                session.Click(session.Main, 3, 2, MouseButtons.Right);
                // The dialog opens during the menu command that follows; this handler asks for 2
                // rows and 1 column and confirms through btnOK_Click.
                CommandHelper.When<InsertRowOrCol>(form =>
                {
                    CommandHelper.Field<NumericUpDown>(form, "numRow").Text = "2";
                    CommandHelper.Field<NumericUpDown>(form, "numCol").Value = 1;
                    DesignerSession.Invoke(form, "btnOK_Click", null, EventArgs.Empty);
                });
                session.Menu(session.Main, "自动排列列宽");

                // The two added rows take the grid from 4 rows to 6: rows 2 to 5 are child main
                // rows and share one label cell, RangePosition(2, 0, 4, 1).
                CommandHelper.AssertRows(session, (root, ZoneType.MainRow), (child, ZoneType.HeadRow), (child, ZoneType.MainRow),
                    (child, ZoneType.MainRow), (child, ZoneType.MainRow), (child, ZoneType.MainRow));
                Assert.Equal(new RangePosition(2, 0, 4, 1), sheet.GetMergedCellOfRange(sheet.Cells[5, 0]).PositionAsRange);
                Assert.Equal(9, sheet.ColumnCount);
                // The new column 3 carries the bold of column 2 in row 3, and the new row 4
                // carries the bold of row 3.
                Assert.True(sheet.Cells[3, 3].Style.Bold);
                Assert.True(sheet.Cells[4, 2].Style.Bold);
                Assert.Equal(718, Width(sheet));

                Worksheet top = session.Top.CurrentWorksheet;
                session.Click(session.Top, 0, 1, MouseButtons.Right);
                CommandHelper.When<InsertRowOrCol>(form =>
                {
                    CommandHelper.Field<NumericUpDown>(form, "numRow").Value = 2;
                    DesignerSession.Invoke(form, "btnOK_Click", null, EventArgs.Empty);
                });
                session.Menu(session.Top, "自动排列列宽");

                // The top grid goes from 1 row to 3; TopRows is renumbered 0 to 2, and each row's
                // label cell Tag is the matching TopRows entry itself.
                Assert.Equal(3, top.RowCount);
                Assert.Equal(Enumerable.Range(0, 3), session.Form.ReportData.TopRows.Select(r => r.ID));
                Assert.All(Enumerable.Range(0, 3), r => Assert.Same(session.Form.ReportData.TopRows[r], top.Cells[r, 0].Tag));
            }
        }

        [Fact]
        public void ResetWidthScalesAllGridsToTheReportWidth()
        {
            using (var session = CommandHelper.Nested())
            {
                // ReportWidth is changed directly; the command then scales columns 1 onward of all
                // three grids so that each grid sums to 900.
                session.Form.ReportData.ReportWidth = 900;
                session.Click(session.Main, 2, 3, MouseButtons.Right);
                session.Menu(session.Main, "设置文档宽度");

                Assert.All(new[] { session.Top, session.Main, session.Foot }, grid => Assert.Equal(900, Width(grid.CurrentWorksheet)));
                AssertBandsUnchanged(session);
            }
        }

        [Fact]
        public void RemoveRowDeletesHeadRowThenTheBandAndItsRelation()
        {
            using (var session = CommandHelper.Nested())
            {
                var data = session.Form.ReportData;
                Zone root = data.Zones[0], child = root.ChildRow[0];
                session.Click(session.Main, 1, 3, MouseButtons.Right);
                // Row 1 is the child band's head row; confirming removes only the head row, and
                // the band's main row moves up to row 1.
                CommandHelper.MessageBox(DialogResult.Yes);
                session.Menu(session.Main, "数据源设置");
                Assert.False(child.IsHeadRow);
                CommandHelper.AssertRows(session, (root, ZoneType.MainRow), (child, ZoneType.MainRow));

                // Row 1 is now the child band's main row, so confirming again removes the band and
                // the relation that tied it to the root.
                session.Click(session.Main, 1, 3, MouseButtons.Right);
                CommandHelper.MessageBox(DialogResult.Yes);
                session.Menu(session.Main, "数据源设置");
                Assert.Empty(root.ChildRow);
                Assert.Empty(data.Relations);
                Assert.Equal(new[] { "单位工程" }, CommandHelper.Labels(session));
                CommandHelper.AssertRows(session, (root, ZoneType.MainRow));

                session.Click(session.Main, 0, 3, MouseButtons.Right);
                // With only the root band left, the item is disabled on the root band's row.
                Assert.False(session.Main.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "数据源设置").Enabled);
            }
        }

        [Fact]
        public void RemoveRowAnsweredNoChangesNothing()
        {
            using (var session = CommandHelper.Nested())
            {
                session.Click(session.Main, 2, 3, MouseButtons.Right);
                CommandHelper.MessageBox(DialogResult.No);
                session.Menu(session.Main, "数据源设置");

                AssertBandsUnchanged(session);
                Assert.Single(session.Form.ReportData.Relations);
            }
        }

        [Fact]
        public void TogglesFlipBandAndRowFlagsAndTheMenuChecksThem()
        {
            using (var session = CommandHelper.Nested())
            {
                Worksheet sheet = session.Main.CurrentWorksheet;
                Zone child = session.Form.ReportData.Zones[0].ChildRow[0];
                var row = (ZoneRow)sheet.Cells[2, 0].Tag;
                string[] texts = { "从新页开始", "自动扩大行高", "填充至报表底部", "允许跨页断行" };
                // Items are collected before any click, and the later checks read these same item
                // objects after each new right-click.
                var items = texts.Select(t => session.Main.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == t)).ToArray();
                session.Click(session.Main, 2, 3, MouseButtons.Right);
                foreach (string text in texts)
                {
                    session.Menu(session.Main, text);
                }
                // Each item runs once on row 2, so each flag flips. The first, third and fourth
                // come out true, and 自动扩大 comes out false. The first and last flags live on the
                // child Zone, and the middle two on the row's ZoneRow.
                Assert.Equal(new[] { true, false, true, true }, new[] { child.从新页开始, row.自动扩大, row.填充至底部, child.允许跨页断行 });

                session.Click(session.Main, 0, 3, MouseButtons.Right);
                // Right-clicking the root band's row 0 sets the checks from that row and band, not
                // from the last toggled values; row 2 then shows its toggled values again.
                Assert.Equal(new[] { false, true, false, false }, items.Select(i => i.Checked));
                session.Click(session.Main, 2, 3, MouseButtons.Right);
                Assert.Equal(new[] { true, false, true, true }, items.Select(i => i.Checked));
            }
        }
    }
}
