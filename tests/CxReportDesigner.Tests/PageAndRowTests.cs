using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using CxModel;
using CxModel.Model;
using CxReportDesigner.Forms;
using unvell.ReoGrid;
using unvell.ReoGrid.Editor.PropertyPages;
using unvell.ReoGrid.PropertyPages;
using Xunit;

namespace CxReportDesigner.Tests
{
    /// <summary>
    /// 页面设置、选项、单元格格式、单元格属性、标题及页面行、工具栏
    /// </summary>
    public class PageAndRowTests
    {
        private const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        private static T Get<T>(object target, string name) => (T)target.GetType().GetField(name, Any).GetValue(target);

        /// <summary>
        /// 模态窗口打开后（由计时器）找到它并操作；用于菜单里 ShowDialog 的对话框与 MessageBox
        /// </summary>
        private static void WhenShown(Func<Form, bool> match, Action<Form> drive)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form == null) return;
                timer.Dispose();
                drive(form);
            };
            timer.Start();
        }

        private static void WhenShown<T>(Action<T> drive) where T : Form => WhenShown(f => f is T, f => drive((T)f));

        private static void RunMenu(DesignerSession session, string handler)
        {
            DesignerSession.Invoke(session.Form, handler, session.Form, EventArgs.Empty);
        }

        private static XDocument Export(DesignerSession session)
        {
            string path = Path.Combine(Path.GetTempPath(), "PageAndRowTests.frx");
            session.Form.ExportReport(path);
            return XDocument.Load(path);
        }

        private static ToolStripMenuItem ReportMenu(DesignerSession session, string text)
        {
            MenuStrip menu = session.Form.MainMenuStrip;
            return menu.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).Single(i => i.Text == text);
        }

        /// <summary>
        /// 把鼠标事件（OnMouseDown/OnMouseMove/OnMouseUp）送到表格的一个单元格
        /// </summary>
        private static void Mouse(ReoGridControl grid, string method, int row, int col, MouseButtons button = MouseButtons.Left)
        {
            Rectangle b = (Rectangle)typeof(ReoGridControl).GetMethod("CellBounds", Any).Invoke(grid, new object[] { row, col });
            DesignerSession.Invoke(grid, method, new MouseEventArgs(button, 1, b.X + b.Width / 2, b.Y + b.Height / 2, 0));
        }

        [Fact]
        public void PageSetupA3LandscapeSetsWidthAndRescalesColumns()
        {
            using (var session = new DesignerSession())
            {
                WhenShown<PageSetupForm>(form =>
                {
                    Get<ComboBox>(form, "cboPaperSize").Text = "A3";
                    Get<RadioButton>(form, "rdoLandscape").Checked = true;
                    DesignerSession.Invoke(form, "btnOK_Click", form, EventArgs.Empty);
                });
                RunMenu(session, "mnuPageSetup_Click");

                ReportDesignerData data = session.Form.ReportData;
                Assert.True(data.IsA3);
                Assert.True(data.Landscape);
                Assert.Equal(1436, data.ReportWidth);
                Worksheet sheet = session.Main.CurrentWorksheet;
                Assert.Equal(1436, Enumerable.Range(1, sheet.ColumnCount - 1).Sum(c => sheet.GetColumnWidth(c)));

                XElement page = Export(session).Root.Element("ReportPage");
                Assert.Equal("true", (string)page.Attribute("Landscape"));
                Assert.Equal("420", (string)page.Attribute("PaperWidth"));
            }
        }

        [Fact]
        public void OptionsAreKeptAndExported()
        {
            using (var session = new DesignerSession())
            {
                ReportMenu(session, "标题行").PerformClick();
                ReportMenu(session, "页面顶部行").PerformClick();
                session.Main.CurrentWorksheet.SetCellData(0, 1, "0");
                WhenShown<OptionForm>(form =>
                {
                    Get<CheckBox>(form, "chkHideZeros").Checked = false;
                    Get<CheckBox>(form, "chkRowFill").Checked = true;
                    Get<TextBox>(form, "txtFillRowHeight").Text = "30";
                    Get<CheckBox>(form, "chkNoShowPageTop").Checked = true;
                    Get<ComboBox>(form, "cboTitleShowCondition").Text = "永不";
                    DesignerSession.Invoke(form, "btnOK_Click", form, EventArgs.Empty);
                });
                RunMenu(session, "mnuOption_Click");

                ReportDesignerData data = session.Form.ReportData;
                Assert.False(data.HideZeros);
                Assert.True(data.IsRowFill);
                Assert.Equal(30, data.FillRowHeight);
                Assert.True(data.NoShowPageTop);
                Assert.Equal("永不", data.TitleShowCondition);

                XElement page = Export(session).Root.Element("ReportPage");
                Assert.Empty(page.Elements("ReportTitleBand"));
                Assert.Empty(page.Elements("PageHeaderBand"));
                XElement text = page.Descendants("TextObject").First(t => (string)t.Attribute("Text") == "0");
                Assert.Equal("false", (string)text.Attribute("HideZeros"));
                Assert.Contains(page.Descendants("TextObject"), t => (string)t.Attribute("Height") == "30");
            }
        }

        [Fact]
        public void OptionFillHeightNotWholeShowsMessageAndStaysOpen()
        {
            using (var session = new DesignerSession())
            {
                string message = null;
                bool stayedOpen = false;
                WhenShown<OptionForm>(form =>
                {
                    Get<CheckBox>(form, "chkRowFill").Checked = true;
                    Get<TextBox>(form, "txtFillRowHeight").Text = "2.5";
                    WhenShown(f => f.GetType().Name == "MessageBoxForm", box => { message = Get<string>(box, "msgbox_text"); box.Close(); });
                    DesignerSession.Invoke(form, "btnOK_Click", form, EventArgs.Empty);
                    stayedOpen = form.Visible && form.DialogResult == DialogResult.None;
                    form.Close();
                });
                RunMenu(session, "mnuOption_Click");

                Assert.Equal("数据的框线范围高度必须是整数，请重新输入！", message);
                Assert.True(stayedOpen);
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
                Mouse(session.Main, "OnMouseDown", 0, 1);
                Mouse(session.Main, "OnMouseMove", 0, 2);
                Mouse(session.Main, "OnMouseUp", 0, 2);
                WhenShown<CellFormatForm>(form =>
                {
                    Get<CheckBox>(form, "boldCheckBox").Checked = true;
                    Get<CheckBox>(form, "underlineCheckBox").Checked = true;
                    DesignerSession.Invoke(form, "OkButton_Click", form, EventArgs.Empty);
                });
                RunMenu(session, "mnuCellFormat_Click");

                foreach (int col in new[] { 1, 2 })
                {
                    Assert.True(sheet.Cells[0, col].Style.Bold);
                    Assert.True(sheet.Cells[0, col].Style.Underline);
                    Assert.False(sheet.Cells[0, col].Style.Italic);
                }
                Assert.False(sheet.Cells[0, 3].Style.Bold);

                WhenShown<CellFormatForm>(form =>
                {
                    Get<CheckBox>(form, "italicCheckBox").Checked = true;
                    DesignerSession.Invoke(form, "CancelButton_Click", form, EventArgs.Empty);
                });
                RunMenu(session, "mnuCellFormat_Click");

                Assert.False(sheet.Cells[0, 1].Style.Italic);
                Assert.True(sheet.Cells[0, 1].Style.Bold);
                XElement text = Export(session).Root.Descendants("TextObject").First(t => (string)t.Attribute("Text") == "粗");
                Assert.Contains("Bold", (string)text.Attribute("Font"));
                Assert.Contains("Underline", (string)text.Attribute("Font"));
            }
        }

        [Fact]
        public void CellPropertiesAreAppliedShownAgainAndExported()
        {
            using (var session = new DesignerSession())
            {
                session.Main.CurrentWorksheet.SetCellData(0, 2, "属性");
                session.Click(session.Main, 0, 2);
                WhenShown<PropertyForm>(form =>
                {
                    OtherPage page = form.Controls.OfType<OtherPage>().Single();
                    Get<CheckBox>(page, "chkCustomPadding").Checked = true;
                    Get<TextBox>(page, "txtPaddingLeft").Text = "3";
                    Get<TextBox>(page, "txtPaddingTop").Text = "4";
                    Get<CheckBox>(page, "chkCustomMargin").Checked = true;
                    Get<TextBox>(page, "txtMarginLeft").Text = "5";
                    Get<CheckBox>(page, "chkForbidToGrow").Checked = true;
                    Get<CheckBox>(page, "chkAutoFillTotalPages").Checked = true;
                    Get<TextBox>(page, "txtJson").Text = "{\"a\":1}";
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
                WhenShown<PropertyForm>(form =>
                {
                    shownMargin = Get<TextBox>(form.Controls.OfType<OtherPage>().Single(), "txtMarginLeft").Text;
                    form.Close();
                });
                session.Menu(session.Main, "起始行对象设置");
                Assert.Equal("5", shownMargin);

                XElement text = Export(session).Root.Descendants("TextObject").First(t => (string)t.Attribute("Text") == "属性");
                Assert.Equal("3, 4, 0, 0", (string)text.Attribute("Padding"));
                Assert.Equal("false", (string)text.Attribute("CanGrow"));
                Assert.Equal("true", (string)text.Attribute("AutoFillTotalPages"));
                Assert.Equal("{\"a\":1}", (string)text.Attribute("Json"));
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

                ReportMenu(session, "标题行").PerformClick();
                ReportMenu(session, "页面顶部行").PerformClick();
                ReportMenu(session, "行号跨页头").PerformClick();
                ReportMenu(session, "页计行").PerformClick();
                ReportMenu(session, "总计行").PerformClick();

                Assert.True(data.HaveTitle && data.HavePageTop && data.HavePageHeader && data.HavePageCount && data.HaveTableCount);
                Assert.Equal("表格页头行", top.GetCellData(0, 0));
                Assert.Equal(new RangePosition(0, 1, 1, top.ColumnCount - 1), top.GetCell(0, 1).PositionAsRange);
                Assert.Equal("表格页面行", top.GetCellData(top.RowCount - 1, 0));
                Assert.Equal(new[] { "行号跨页头", null, "表格页计行", "表格总计行" }, Enumerable.Range(0, main.RowCount).Select(r => (string)main.GetCellData(r, 0)));
                Assert.Equal(new[] { "表格页头行", "表格页面行" }, session.Form.Designer.GetData().RowHeaderInfo.Select(r => r.Name));

                ReportMenu(session, "标题行").PerformClick();
                ReportMenu(session, "页面顶部行").PerformClick();
                ReportMenu(session, "行号跨页头").PerformClick();
                ReportMenu(session, "页计行").PerformClick();
                ReportMenu(session, "总计行").PerformClick();

                Assert.False(data.HaveTitle || data.HavePageTop || data.HavePageHeader || data.HavePageCount || data.HaveTableCount);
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
                DesignerSession.Invoke(session.Form, "ShowReport", data, "a.Cxrp");

                Assert.True(ReportMenu(session, "标题行").Checked);
                Assert.False(ReportMenu(session, "页面顶部行").Checked);
                Assert.True(ReportMenu(session, "页计行").Checked);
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
                session.Click(session.Main, 0, 2);
                Mouse(session.Main, "OnMouseMove", 0, 3, MouseButtons.None);
                NumericUpDown rowHeight = Get<NumericUpDown>(session.Form, "numRowHeight");
                NumericUpDown colWidth = Get<NumericUpDown>(session.Form, "numColWidth");
                Assert.Equal(40, rowHeight.Value);
                Assert.Equal(sheet.GetColumnWidth(2), colWidth.Value);

                rowHeight.Value = 50;
                colWidth.Value = 150;

                Assert.Equal(50, sheet.GetRowHeight(0));
                Assert.Equal(150, sheet.GetColumnWidth(2));
                XElement text = Export(session).Root.Descendants("TextObject").First(t => (string)t.Attribute("Text") == "宽");
                Assert.Equal("50", (string)text.Attribute("Height"));
                Assert.Equal("150", (string)text.Attribute("Width"));
            }
        }
    }
}
