/*
 * Drives the main form's menus and dialogs on a fresh session. The areas covered are page setup,
 * options, cell format, cell properties, the title and page row switches, the menu checks after a
 * report is shown, and the toolbar's row height and column width boxes. Dialogs are answered by
 * registering a handler with When before the command that opens them. Each handler sets controls
 * found with Field and invokes the dialog's button handler by name. Most tests then check
 * ReportData or the grid, and also the XML from DesignerSession.Export.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using CxModel;
using CxModel.Model;
using CxReportDesigner.Forms;
using unvell.ReoGrid;
using unvell.ReoGrid.Editor.PropertyPages;
using unvell.ReoGrid.PropertyPages;
using Xunit;
using static CxReportDesigner.Tests.CommandHelper;

namespace CxReportDesigner.Tests
{
    /// <summary>
    /// 页面设置、选项、单元格格式、单元格属性、标题及页面行、工具栏
    /// </summary>
    public class PageAndRowTests
    {
        /// <summary>
        /// Calls one of the form's own click handlers by name, with the form as sender, without
        /// going through a menu item.
        /// </summary>
        private static void RunMenu(DesignerSession session, string handler)
        {
            DesignerSession.Invoke(session.Form, handler, session.Form, EventArgs.Empty);
        }

        /// <summary>
        /// Looks only one level down, among the drop-down items of each top-level menu; Single
        /// requires exactly one item with that text.
        /// </summary>
        private static ToolStripMenuItem ReportMenu(DesignerSession session, string text)
        {
            MenuStrip menu = session.Form.MainMenuStrip;
            return menu.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).Single(i => i.Text == text);
        }

        [Fact]
        public void PageSetupA3LandscapeSetsWidthAndRescalesColumns()
        {
            using (var session = new DesignerSession())
            {
                // The handler is registered first because the page setup dialog opens while
                // mnuPageSetup_Click runs.
                When<PageSetupForm>(form =>
                {
                    Field<ComboBox>(form, "cboPaperSize").Text = "A3";
                    Field<RadioButton>(form, "rdoLandscape").Checked = true;
                    DesignerSession.Invoke(form, "btnOK_Click", form, EventArgs.Empty);
                });
                RunMenu(session, "mnuPageSetup_Click");

                ReportDesignerData data = session.Form.ReportData;
                Assert.True(data.IsA3);
                Assert.True(data.Landscape);
                // A3 landscape gives a report width of 1436, and columns 1 onward are scaled to
                // add up to the same 1436.
                Assert.Equal(1436, data.ReportWidth);
                Worksheet sheet = session.Main.CurrentWorksheet;
                Assert.Equal(1436, Enumerable.Range(1, sheet.ColumnCount - 1).Sum(c => sheet.GetColumnWidth(c)));

                XElement page = session.Export().Element("ReportPage");
                Assert.Equal("true", (string)page.Attribute("Landscape"));
                // PaperWidth 420 is the long side of A3 in millimetres, which landscape puts
                // across the page.
                Assert.Equal("420", (string)page.Attribute("PaperWidth"));
            }
        }

        [Fact]
        public void OptionsAreKeptAndExported()
        {
            using (var session = new DesignerSession())
            {
                // Title and page top rows are switched on first, so the options below have bands
                // to hide.
                ReportMenu(session, "标题行").PerformClick();
                ReportMenu(session, "页面顶部行").PerformClick();
                // A zero value in a cell lets the export show the HideZeros setting on that cell's
                // text object.
                session.Main.CurrentWorksheet.SetCellData(0, 1, "0");
                When<OptionForm>(form =>
                {
                    Field<CheckBox>(form, "chkHideZeros").Checked = false;
                    Field<CheckBox>(form, "chkRowFill").Checked = true;
                    Field<TextBox>(form, "txtFillRowHeight").Text = "30";
                    Field<CheckBox>(form, "chkNoShowPageTop").Checked = true;
                    Field<ComboBox>(form, "cboTitleShowCondition").Text = "永不";
                    DesignerSession.Invoke(form, "btnOK_Click", form, EventArgs.Empty);
                });
                RunMenu(session, "mnuOption_Click");

                ReportDesignerData data = session.Form.ReportData;
                Assert.False(data.HideZeros);
                Assert.True(data.IsRowFill);
                Assert.Equal(30, data.FillRowHeight);
                Assert.True(data.NoShowPageTop);
                Assert.Equal("永不", data.TitleShowCondition);

                XElement page = session.Export().Element("ReportPage");
                Assert.Empty(page.Elements("ReportTitleBand"));
                Assert.Empty(page.Elements("PageHeaderBand"));
                XElement text = page.Descendants("TextObject").First(t => (string)t.Attribute("Text") == "0");
                Assert.Equal("false", (string)text.Attribute("HideZeros"));
                // The fill row height of 30 appears as the Height of at least one exported text
                // object.
                Assert.Contains(page.Descendants("TextObject"), t => (string)t.Attribute("Height") == "30");

                // With 始终 the export still has no ReportTitleBand but has one PageHeaderBand,
                // while NoShowPageTop is still set in the data.
                data.TitleShowCondition = "始终";
                page = session.Export().Element("ReportPage");
                Assert.Empty(page.Elements("ReportTitleBand"));
                Assert.Single(page.Elements("PageHeaderBand"));
            }
        }

        [Fact]
        public void OptionFillHeightNotWholeShowsMessageAndStaysOpen()
        {
            using (var session = new DesignerSession())
            {
                string message = null;
                bool stayedOpen = false;
                When<OptionForm>(form =>
                {
                    Field<CheckBox>(form, "chkRowFill").Checked = true;
                    Field<TextBox>(form, "txtFillRowHeight").Text = "2.5";
                    // The message box answer is arranged inside the handler before OK, because the
                    // validation message appears during btnOK_Click; the form is then closed by
                    // hand so the dialog call returns.
                    CommandHelper.MessageBox(DialogResult.OK, (caption, text) => message = text);
                    DesignerSession.Invoke(form, "btnOK_Click", form, EventArgs.Empty);
                    stayedOpen = form.Visible && form.DialogResult == DialogResult.None;
                    form.Close();
                });
                RunMenu(session, "mnuOption_Click");

                Assert.Equal("数据的框线范围高度必须是整数，请重新输入！", message);
                Assert.True(stayedOpen);
                // A new report starts with FillRowHeight 0, and the rejected value leaves it
                // there.
                Assert.Equal(0, session.Form.ReportData.FillRowHeight);
            }
        }

        [Fact]
        public void CellFormatOkStylesSelectionAndCancelChangesNothing()
        {
            using (var session = new DesignerSession())
            {
                Worksheet sheet = session.Main.CurrentWorksheet;
                sheet.SetCellData(0, 2, "粗");
                // Pressing on column 1, moving to column 2 and releasing there selects both cells
                // of row 0, and the format dialog applies to that selection.
                session.Mouse(session.Main, "OnMouseDown", 0, 1);
                session.Mouse(session.Main, "OnMouseMove", 0, 2);
                session.Mouse(session.Main, "OnMouseUp", 0, 2);
                When<CellFormatForm>(form =>
                {
                    Field<CheckBox>(form, "boldCheckBox").Checked = true;
                    Field<CheckBox>(form, "underlineCheckBox").Checked = true;
                    DesignerSession.Invoke(form, "OkButton_Click", form, EventArgs.Empty);
                });
                RunMenu(session, "mnuCellFormat_Click");

                foreach (int col in new[] { 1, 2 })
                {
                    Assert.True(sheet.Cells[0, col].Style.Bold);
                    Assert.True(sheet.Cells[0, col].Style.Underline);
                    Assert.False(sheet.Cells[0, col].Style.Italic);
                }
                // Column 3 is outside the selection and keeps its plain style.
                Assert.False(sheet.Cells[0, 3].Style.Bold);

                When<CellFormatForm>(form =>
                {
                    Field<CheckBox>(form, "italicCheckBox").Checked = true;
                    // Cancel drops the ticked italic box and leaves the earlier bold and underline
                    // in place.
                    DesignerSession.Invoke(form, "CancelButton_Click", form, EventArgs.Empty);
                });
                RunMenu(session, "mnuCellFormat_Click");

                Assert.False(sheet.Cells[0, 1].Style.Italic);
                Assert.True(sheet.Cells[0, 1].Style.Bold);
                XElement text = session.Export().Descendants("TextObject").First(t => (string)t.Attribute("Text") == "粗");
                Assert.Contains("Bold", (string)text.Attribute("Font"));
                Assert.Contains("Underline", (string)text.Attribute("Font"));

                When<CellFormatForm>(form =>
                {
                    Field<CheckBox>(form, "italicCheckBox").Checked = true;
                    Field<Button>(form, "clearFormatButton").PerformClick();
                    // The clear button may close the dialog itself, so the form is closed by hand
                    // only while DialogResult is still None.
                    if (form.DialogResult == DialogResult.None) form.Close();
                });
                RunMenu(session, "mnuCellFormat_Click");

                Assert.False(sheet.Cells[0, 1].Style.Bold || sheet.Cells[0, 1].Style.Italic || sheet.Cells[0, 1].Style.Underline);
            }
        }

        [Fact]
        public void CellPropertiesAreAppliedShownAgainAndExported()
        {
            using (var session = new DesignerSession())
            {
                session.Main.CurrentWorksheet.SetCellData(0, 2, "属性");
                session.Click(session.Main, 0, 2);
                When<PropertyForm>(form =>
                {
                    // The fields sit on the OtherPage control held directly in the form's
                    // Controls.
                    OtherPage page = form.Controls.OfType<OtherPage>().Single();
                    Field<CheckBox>(page, "chkCustomPadding").Checked = true;
                    Field<TextBox>(page, "txtPaddingLeft").Text = "3";
                    Field<TextBox>(page, "txtPaddingTop").Text = "4";
                    Field<CheckBox>(page, "chkCustomMargin").Checked = true;
                    Field<TextBox>(page, "txtMarginLeft").Text = "5";
                    Field<CheckBox>(page, "chkForbidToGrow").Checked = true;
                    Field<CheckBox>(page, "chkAutoFillTotalPages").Checked = true;
                    Field<TextBox>(page, "txtJson").Text = "{\"a\":1}";
                    DesignerSession.Invoke(form, "btnOK_Click", form, EventArgs.Empty);
                });
                session.Menu(session.Main, "起始行对象设置");

                Cell cell = session.Main.CurrentWorksheet.Cells[0, 2];
                Assert.True(cell.CustomPadding);
                Assert.Equal(3, cell.LeftPadding);
                Assert.Equal(5, cell.LeftMargin);
                Assert.True(cell.ForbidToGrow);
                Assert.True(cell.AutoFillTotalPages);
                Assert.Equal("{\"a\":1}", cell.Json);

                string shownMargin = null;
                When<PropertyForm>(form =>
                {
                    shownMargin = Field<TextBox>(form.Controls.OfType<OtherPage>().Single(), "txtMarginLeft").Text;
                    form.Close();
                });
                session.Menu(session.Main, "起始行对象设置");
                // Opening the dialog again shows the stored margin 5, so the page reads its values
                // back from the cell.
                Assert.Equal("5", shownMargin);

                XElement text = session.Export().Descendants("TextObject").First(t => (string)t.Attribute("Text") == "属性");
                // Left padding 3 and top padding 4 export as 3, 4, 0, 0, with the unset sides at
                // 0; ForbidToGrow turns into CanGrow false.
                Assert.Equal("3, 4, 0, 0", (string)text.Attribute("Padding"));
                Assert.Equal("false", (string)text.Attribute("CanGrow"));
                Assert.Equal("true", (string)text.Attribute("AutoFillTotalPages"));
                Assert.Equal("{\"a\":1}", (string)text.Attribute("Json"));
                // Left is the width of column 1 plus the left margin, since column 0 is not
                // counted: a column 1 of width 100 gives 105.
                Assert.Equal(session.Main.CurrentWorksheet.GetColumnWidth(1) + 5, (double)text.Attribute("Left"));
            }
        }

        [Fact]
        public void TitleAndPageRowMenusAddAndRemoveRows()
        {
            using (var session = new DesignerSession())
            {
                ReportDesignerData data = session.Form.ReportData;
                Worksheet top = session.Top.CurrentWorksheet;
                Worksheet main = session.Main.CurrentWorksheet;
                int topRows = top.RowCount;
                session.Click(session.Top, 0, 1);

                ReportMenu(session, "标题行").PerformClick();
                ReportMenu(session, "页面顶部行").PerformClick();
                ReportMenu(session, "行号跨页头").PerformClick();
                ReportMenu(session, "页计行").PerformClick();
                ReportMenu(session, "总计行").PerformClick();

                Assert.True(data.HaveTitle && data.HavePageTop && data.HavePageHeader && data.HavePageCount && data.HaveTableCount);
                Assert.Equal("表格页头行", top.GetCellData(0, 0));
                // The new head row's cell in column 1 is merged across all remaining columns:
                // RangePosition(0, 1, 1, ColumnCount - 1).
                Assert.Equal(new RangePosition(0, 1, 1, top.ColumnCount - 1), top.GetCell(0, 1).PositionAsRange);
                Assert.Equal("表格页面行", top.GetCellData(top.RowCount - 1, 0));
                // The main grid now has 4 rows: the 行号跨页头 row, the unlabeled data row, then the
                // 表格页计行 and 表格总计行 rows.
                Assert.Equal(new[] { "行号跨页头", null, "表格页计行", "表格总计行" }, Enumerable.Range(0, main.RowCount).Select(r => (string)main.GetCellData(r, 0)));
                Assert.Equal(new[] { "表格页头行", "表格页面行" }, session.Form.Designer.GetData().RowHeaderInfo.Select(r => r.Name));
                // After rows are added, the IDs of ZoneRows and TopRows run 0, 1, 2 and so on in
                // row order.
                Assert.Equal(Enumerable.Range(0, main.RowCount), data.ZoneRows.Select(r => r.ID));
                Assert.Equal(Enumerable.Range(0, top.RowCount), data.TopRows.Select(r => r.ID));

                ReportMenu(session, "标题行").PerformClick();
                ReportMenu(session, "页面顶部行").PerformClick();
                ReportMenu(session, "行号跨页头").PerformClick();
                ReportMenu(session, "页计行").PerformClick();
                ReportMenu(session, "总计行").PerformClick();

                Assert.False(data.HaveTitle || data.HavePageTop || data.HavePageHeader || data.HavePageCount || data.HaveTableCount);
                // Running each switch a second time removes its row: the top grid returns to its
                // starting row count, and the main grid returns to its single MainRow.
                Assert.Equal(topRows, top.RowCount);
                Assert.Equal(1, main.RowCount);
                Assert.Equal(ZoneType.MainRow, ((ZoneRow)main.Cells[0, 0].Tag).ZoneType);
            }
        }

        [Fact]
        public void RowMenuChecksFollowShownReport()
        {
            using (var session = new DesignerSession())
            {
                var data = new ReportDesignerData { HaveTitle = true, HavePageCount = true };
                data.Zones.Add(new Zone { SourceName = "" });
                data.ZoneRows.Add(new ZoneRow { ID = 0, SourceName = "", ZoneType = ZoneType.MainRow, Zone = data.Zones[0] });
                // ShowReport receives data built by hand, with title and page count on and one
                // band with one main row, together with a file name.
                DesignerSession.Invoke(session.Form, "ShowReport", data, "a.Cxrp");

                Assert.True(ReportMenu(session, "标题行").Checked);
                Assert.False(ReportMenu(session, "页面顶部行").Checked);
                Assert.True(ReportMenu(session, "页计行").Checked);
                // The menu checks follow the shown data.
                Assert.False(ReportMenu(session, "总计行").Checked);
            }
        }

        [Fact]
        public void ToolStripShowsAndSetsRowHeightAndColumnWidth()
        {
            using (var session = new DesignerSession())
            {
                Worksheet sheet = session.Main.CurrentWorksheet;
                sheet.SetRowsHeight(0, 1, 40);
                sheet.SetCellData(0, 2, "宽");
                // A mouse move with no button over cell 0,2 comes before the click; the toolbar
                // boxes then show that cell's row height 40 and its column width.
                session.Mouse(session.Main, "OnMouseMove", 0, 2, MouseButtons.None);
                session.Click(session.Main, 0, 2);
                NumericUpDown rowHeight = Field<NumericUpDown>(session.Form, "numRowHeight");
                NumericUpDown colWidth = Field<NumericUpDown>(session.Form, "numColWidth");
                Assert.Equal(40, rowHeight.Value);
                Assert.Equal(sheet.GetColumnWidth(2), colWidth.Value);

                // Setting the boxes changes the sheet right away, with no further call.
                rowHeight.Value = 50;
                colWidth.Value = 150;

                Assert.Equal(50, sheet.GetRowHeight(0));
                Assert.Equal(150, sheet.GetColumnWidth(2));
                XElement text = session.Export().Descendants("TextObject").First(t => (string)t.Attribute("Text") == "宽");
                Assert.Equal("50", (string)text.Attribute("Height"));
                Assert.Equal("150", (string)text.Attribute("Width"));

                // Widening column 2 to 400 leaves column 3 with width 0.
                colWidth.Value = 400;

                Assert.Equal(0, sheet.GetColumnWidth(3));
            }
        }
    }
}
