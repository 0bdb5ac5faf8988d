/*
 * Main window of the report designer. It builds the menus, a toolbar for row height and column
 * width, and four docked panels. Each new or opened report replaces the DesignerForm in the
 * designer tab and wires every panel to it. Loaded data goes through ShowReport, which stores it,
 * creates the designer, links the designer and the panels both ways, initialises the panels and
 * syncs the band-row menu checks. Saving goes through DataSave, and exporting runs
 * ReportDataHelper.SetDataRange before DataWriteHelper writes the file. Static fields expose the
 * current grid, worksheet and base paths to other classes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using CxModel;
using CxModel.Model;
using CxReportDesigner.Business;
using CxReportDesigner.Forms;
using CxReportDesigner.Views;
using unvell.ReoGrid;

namespace CxReportDesigner
{
    /// <summary>
    /// 报表设计器主窗体
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// 当前获得焦点的表格
        /// </summary>
        public static ReoGridControl CurrentReogrid;

        /// <summary>
        /// 设计器的三个表格：顶部、主体、底部
        /// </summary>
        public static List<ReoGridControl> ReogridList;

        /// <summary>
        /// 当前工作表
        /// </summary>
        public static Worksheet CurrentWorkSheet;

        /// <summary>
        /// 程序基路径
        /// </summary>
        public static string BasePath;

        /// <summary>
        /// 资源基路径
        /// </summary>
        public static string BaseZyPath;

        /// <summary>
        /// 报表参数
        /// </summary>
        public ParameterClass ParameterClass { get; private set; }

        /// <summary>
        /// 当前报表数据
        /// </summary>
        public ReportDesignerData ReportData { get; private set; }

        /// <summary>
        /// 当前设计器
        /// </summary>
        public DesignerForm Designer { get; private set; }

        /// <summary>
        /// 当前报表文件（.Cxrp），新建时为空
        /// </summary>
        public string ReportFileName { get; private set; }

        /// <summary>
        /// The four panels are created once, in the constructor, and live as long as the window;
        /// ShowReport points them at each new designer instead of recreating them.
        /// </summary>
        private DataSourceRightForm dataSourceRightForm;
        private PublicFieldsForm publicFieldsForm;
        private EditFieldForm editFieldForm;
        private SourceOptionForm sourceOptionForm;
        /// <summary>
        /// True only while UpdateMenuAndToolStrips writes into the toolbar boxes, so their
        /// ValueChanged handlers do not push the shown value back into the grid.
        /// </summary>
        private bool updatingToolStrip;

        public MainForm(ParameterClass parameterClass)
        {
            this.ParameterClass = parameterClass;
            // The base paths are static, so each MainForm constructed overwrites them for the
            // whole process.
            BasePath = parameterClass.BasePath;
            BaseZyPath = parameterClass.BaseZyPath;
            InitializeComponent();
            this.dataSourceRightForm = new DataSourceRightForm();
            this.publicFieldsForm = new PublicFieldsForm();
            this.editFieldForm = new EditFieldForm();
            this.sourceOptionForm = new SourceOptionForm();
            // Top right shows the data sources, bottom right the public parameters, and the two
            // bottom panels hold the field editor and the source options.
            this.DockPanel(this.dataSourceRightForm, this.pnlRightTop);
            this.DockPanel(this.publicFieldsForm, this.pnlRightBottom);
            this.DockPanel(this.editFieldForm, this.pnlBottomLeft);
            this.DockPanel(this.sourceOptionForm, this.pnlBottomRight);
            // NewReport runs last because ShowReport needs tbDesigner and all four panels created
            // above.
            this.NewReport();
        }

        private void DockPanel(Form form, Control host)
        {
            // A Form must stop being top-level before it can be added to another control's
            // Controls; WinForms throws otherwise.
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Dock = DockStyle.Fill;
            host.Controls.Add(form);
            form.Show();
        }

        #region 报表文件
        /// <summary>
        /// 新建报表：参数、数据源与过滤条件按打开报表的方式填入；一个未绑定数据源的根带区，其主行对应主表格第 0 行
        /// </summary>
        public void NewReport()
        {
            ReportDesignerData data = new ReportDesignerData();
            // The new report is filled with the configured data sources and the filters for
            // ParameterClass.RationVersion and JiJiaMoShi, in the same way as an opened report.
            ReportFileReadHelper.loadConfigDataSourceHelpData(data, this.ParameterClass);
            ReportFileReadHelper.loadDataFilters(data, this.ParameterClass.RationVersion, this.ParameterClass.JiJiaMoShi);
            data.ParameterClass = this.ParameterClass;

            // An empty SourceName leaves the root zone and its main row unbound until a source is
            // chosen in the data source panel.
            Zone zone = new Zone { SourceName = "" };
            data.Zones.Add(zone);
            data.ZoneRows.Add(new ZoneRow { ID = 0, SourceName = "", ZoneType = ZoneType.MainRow, Zone = zone });
            // Each of the top, main and foot workbooks starts with one row and eight columns on
            // its first sheet.
            foreach (IWorkbook workbook in new[] { data.TopWorkbook, data.MainWorkbook, data.FootWorkbook })
            {
                workbook.Worksheets[0].RowCount = 1;
                workbook.Worksheets[0].ColumnCount = 8;
            }
            // A null file name makes the title read as a new report, and makes Save fall through
            // to Save As.
            this.ShowReport(data, null);
        }

        /// <summary>
        /// 打开 .Cxrp 报表
        /// </summary>
        public void OpenReport(string fileName)
        {
            this.ShowReport(ReportFileReadHelper.LoadMyReportFile(fileName, this.ParameterClass), fileName);
        }

        /// <summary>
        /// 保存为 .Cxrp 报表
        /// </summary>
        public void SaveReport(string fileName)
        {
            // The extension is dropped and the full directory kept: a chosen name sales.xml
            // becomes <dir>\sales, and ReportFileName becomes <dir>\sales.Cxrp whatever extension
            // was typed.
            string path = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(fileName)), Path.GetFileNameWithoutExtension(fileName));
            new DataSave().SaveCxrp(this.ReportData, path);
            this.ReportFileName = path + ".Cxrp";
            this.Text = "报表设计器 - " + Path.GetFileName(this.ReportFileName);
        }

        /// <summary>
        /// 导出报表定义
        /// </summary>
        public void ExportReport(string fileName)
        {
            new ReportDataHelper().SetDataRange(this.ReportData);
            // The chosen name goes unchanged to both the writer and SaveDocument, so unlike
            // SaveReport no extension is replaced, and an .xml choice stays .xml.
            new DataWriteHelper(this.ReportData, fileName).SaveDocument(fileName);
        }

        private void ShowReport(ReportDesignerData data, string fileName)
        {
            this.ReportData = data;
            this.ReportFileName = fileName;
            this.Text = "报表设计器 - " + (fileName == null ? "新报表" : Path.GetFileName(fileName));
            // Disposing a control removes it from its parent's Controls, so index 0 always holds
            // the next remaining control of the old designer, and the loop ends when the tab is
            // empty.
            while (this.tbDesigner.Controls.Count > 0)
            {
                this.tbDesigner.Controls[0].Dispose();
            }
            // The designer gets the four panels, and each panel gets this designer and the same
            // data object, before its Init or reset runs.
            this.Designer = new DesignerForm(this, this.tbDesigner, data);
            this.Designer._dataSourceRightForm = this.dataSourceRightForm;
            this.Designer._publicFieldsForm = this.publicFieldsForm;
            this.Designer._EditFieldForm = this.editFieldForm;
            this.Designer._sourceOptionForm = this.sourceOptionForm;

            // _DesignerForm and myReportDesignerData must be set before Init, since Init reads the
            // data; for example, DataSourceRightForm.Init reads ViewDataSources and
            // PublicFieldsForm.Init reads Parameters.
            this.dataSourceRightForm._DesignerForm = this.Designer;
            this.dataSourceRightForm.myReportDesignerData = data;
            this.dataSourceRightForm.Init();
            this.publicFieldsForm._DesignerForm = this.Designer;
            this.publicFieldsForm.myReportDesignerData = data;
            this.publicFieldsForm.Init();
            this.editFieldForm._DesignerForm = this.Designer;
            this.editFieldForm.myReportDesignerData = data;
            this.editFieldForm.Init();
            this.sourceOptionForm._DesignerForm = this.Designer;
            this.sourceOptionForm.myReportDesignerData = data;
            this.sourceOptionForm.ActionSourceOption(null);

            // Setting Checked in code does not raise Click, so syncing the menu with the loaded
            // data does not call back into the designer.
            this.mnuTitleRow.Checked = data.HaveTitle;
            this.mnuPageTopRow.Checked = data.HavePageTop;
            this.mnuPageHeaderRow.Checked = data.HavePageHeader;
            this.mnuPageCountRow.Checked = data.HavePageCount;
            this.mnuTableCountRow.Checked = data.HaveTableCount;
        }

        private void mnuNew_Click(object sender, EventArgs e)
        {
            this.NewReport();
        }

        private void mnuOpen_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "报表文件|*.Cxrp" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.OpenReport(dialog.FileName);
                }
            }
        }

        private void mnuSave_Click(object sender, EventArgs e)
        {
            // A report that has never been saved has no file name, so Save behaves like Save As.
            if (this.ReportFileName == null)
            {
                this.mnuSaveAs_Click(sender, e);
                return;
            }
            this.SaveReport(this.ReportFileName);
        }

        private void mnuSaveAs_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "报表文件|*.Cxrp", DefaultExt = "Cxrp" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.SaveReport(dialog.FileName);
                }
            }
        }

        private void mnuExport_Click(object sender, EventArgs e)
        {
            // The first filter's extension is the default, but the user may pick the XML filter
            // instead.
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "报表定义|*.frx|XML 文件|*.xml", DefaultExt = "frx" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.ExportReport(dialog.FileName);
                }
            }
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 报表设置
        private void mnuPageSetup_Click(object sender, EventArgs e)
        {
            using (PageSetupForm form = new PageSetupForm())
            {
                form.myReportDesignerData = this.ReportData;
                form.Init();
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // Column widths are recomputed only when the page setup dialog returns OK.
                    this.Designer.ResetColWidths();
                }
            }
        }

        private void mnuOption_Click(object sender, EventArgs e)
        {
            using (OptionForm form = new OptionForm())
            {
                form.myReportDesignerData = this.ReportData;
                form.Init();
                form.ShowDialog(this);
            }
        }

        private void mnuCellFormat_Click(object sender, EventArgs e)
        {
            using (CellFormatForm form = new CellFormatForm())
            {
                if (form.ShowDialog(this) != DialogResult.OK) return;
                // Works on whichever grid last had focus, through the static CurrentReogrid.
                Worksheet worksheet = CurrentReogrid.CurrentWorksheet;
                RangePosition range = worksheet.SelectionRange;
                // Both bounds are inclusive, so a selection B2:C3 sets four cells; all three flags
                // are written, so an option left unticked clears that style.
                for (int r = range.Row; r <= range.EndRow; r++)
                {
                    for (int c = range.Col; c <= range.EndCol; c++)
                    {
                        ReferenceCellStyle style = worksheet.Cells[r, c].Style;
                        style.Bold = form.IsBold;
                        style.Italic = form.IsItalic;
                        style.Underline = form.IsUnderline;
                    }
                }
            }
        }

        private void mnuTitleRow_Click(object sender, EventArgs e)
        {
            // With CheckOnClick, Checked has already been toggled when Click fires, so each
            // band-row handler reads the new state and stores it before updating the designer.
            this.ReportData.HaveTitle = this.mnuTitleRow.Checked;
            this.Designer.SetTitleRow(this.mnuTitleRow.Checked);
        }

        private void mnuPageTopRow_Click(object sender, EventArgs e)
        {
            this.ReportData.HavePageTop = this.mnuPageTopRow.Checked;
            this.Designer.SetPageTopRow(this.mnuPageTopRow.Checked);
        }

        private void mnuPageHeaderRow_Click(object sender, EventArgs e)
        {
            this.ReportData.HavePageHeader = this.mnuPageHeaderRow.Checked;
            this.Designer.SetPageHeaderRow(this.mnuPageHeaderRow.Checked);
        }

        private void mnuPageCountRow_Click(object sender, EventArgs e)
        {
            this.ReportData.HavePageCount = this.mnuPageCountRow.Checked;
            this.Designer.SetPageCountRow(this.mnuPageCountRow.Checked);
        }

        private void mnuTableCountRow_Click(object sender, EventArgs e)
        {
            this.ReportData.HaveTableCount = this.mnuTableCountRow.Checked;
            this.Designer.SetTableCountRow(this.mnuTableCountRow.Checked);
        }
        #endregion

        #region 工具栏
        /// <summary>
        /// 按当前选区刷新工具栏的行高与列宽
        /// </summary>
        public void UpdateMenuAndToolStrips()
        {
            // Leaves the toolbar as it is while no grid is current.
            if (CurrentReogrid == null) return;
            Worksheet worksheet = CurrentReogrid.CurrentWorksheet;
            this.updatingToolStrip = true;
            // Shows the height of the focus cell's row and the width of its column, not values for
            // the whole selection.
            this.numRowHeight.Value = worksheet.GetRowHeight(worksheet.FocusPos.Row);
            this.numColWidth.Value = worksheet.GetColumnWidth(worksheet.FocusPos.Col);
            this.updatingToolStrip = false;
        }

        private void numRowHeight_ValueChanged(object sender, EventArgs e)
        {
            // Only a value changed by the user resizes the grid; values written by
            // UpdateMenuAndToolStrips are skipped through the flag.
            if (!this.updatingToolStrip) this.Designer.ToolSetRowHeight(this.numRowHeight.Value);
        }

        private void numColWidth_ValueChanged(object sender, EventArgs e)
        {
            if (!this.updatingToolStrip) this.Designer.ToolSetColWidth(this.numColWidth.Value);
        }
        #endregion

        private MenuStrip menuStrip;
        private ToolStrip toolStrip;
        private ToolStripMenuItem mnuTitleRow;
        private ToolStripMenuItem mnuPageTopRow;
        private ToolStripMenuItem mnuPageHeaderRow;
        private ToolStripMenuItem mnuPageCountRow;
        private ToolStripMenuItem mnuTableCountRow;
        private NumericUpDown numRowHeight;
        private NumericUpDown numColWidth;
        private TabControl tabControl;
        private TabPage tbDesigner;
        private Panel pnlRight;
        private Panel pnlRightTop;
        private Panel pnlRightBottom;
        private Panel pnlBottom;
        private Panel pnlBottomLeft;
        private Panel pnlBottomRight;

        /// <summary>
        /// Builds a menu item wired to the click handler; checkOnClick makes it a toggle, as used
        /// for the five band-row items.
        /// </summary>
        private ToolStripMenuItem MenuItem(string text, EventHandler click, bool checkOnClick = false)
        {
            return new ToolStripMenuItem(text, null, click) { CheckOnClick = checkOnClick };
        }

        /// <summary>
        /// WinForms docks the last-added control first. menuStrip and toolStrip therefore take the
        /// top edge, pnlRight and pnlBottom take their sides, and tabControl, added first, fills
        /// what remains. Inside the two side panels, the Fill panel is likewise added before its
        /// sibling.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            ToolStripMenuItem mnuFile = new ToolStripMenuItem("文件");
            mnuFile.DropDownItems.Add(this.MenuItem("新建", this.mnuNew_Click));
            mnuFile.DropDownItems.Add(this.MenuItem("打开", this.mnuOpen_Click));
            mnuFile.DropDownItems.Add(this.MenuItem("保存", this.mnuSave_Click));
            mnuFile.DropDownItems.Add(this.MenuItem("另存为", this.mnuSaveAs_Click));
            mnuFile.DropDownItems.Add(new ToolStripSeparator());
            mnuFile.DropDownItems.Add(this.MenuItem("导出报表定义", this.mnuExport_Click));
            mnuFile.DropDownItems.Add(new ToolStripSeparator());
            mnuFile.DropDownItems.Add(this.MenuItem("退出", this.mnuExit_Click));
            ToolStripMenuItem mnuReport = new ToolStripMenuItem("报表");
            mnuReport.DropDownItems.Add(this.MenuItem("页面设置", this.mnuPageSetup_Click));
            mnuReport.DropDownItems.Add(this.MenuItem("选项", this.mnuOption_Click));
            mnuReport.DropDownItems.Add(this.MenuItem("单元格格式", this.mnuCellFormat_Click));
            mnuReport.DropDownItems.Add(new ToolStripSeparator());
            this.mnuTitleRow = this.MenuItem("标题行", this.mnuTitleRow_Click, true);
            this.mnuPageTopRow = this.MenuItem("页面顶部行", this.mnuPageTopRow_Click, true);
            this.mnuPageHeaderRow = this.MenuItem("行号跨页头", this.mnuPageHeaderRow_Click, true);
            this.mnuPageCountRow = this.MenuItem("页计行", this.mnuPageCountRow_Click, true);
            this.mnuTableCountRow = this.MenuItem("总计行", this.mnuTableCountRow_Click, true);
            mnuReport.DropDownItems.AddRange(new ToolStripItem[] { this.mnuTitleRow, this.mnuPageTopRow, this.mnuPageHeaderRow, this.mnuPageCountRow, this.mnuTableCountRow });
            this.menuStrip.Items.AddRange(new ToolStripItem[] { mnuFile, mnuReport });
            // 
            // toolStrip
            // 
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.numRowHeight = new NumericUpDown { Maximum = ushort.MaxValue, MinimumSize = new System.Drawing.Size(60, 0) };
            this.numRowHeight.ValueChanged += new System.EventHandler(this.numRowHeight_ValueChanged);
            this.numColWidth = new NumericUpDown { Maximum = ushort.MaxValue, MinimumSize = new System.Drawing.Size(60, 0) };
            this.numColWidth.ValueChanged += new System.EventHandler(this.numColWidth_ValueChanged);
            this.toolStrip.Items.Add(new ToolStripLabel("行高"));
            this.toolStrip.Items.Add(new ToolStripControlHost(this.numRowHeight));
            this.toolStrip.Items.Add(new ToolStripLabel("列宽"));
            this.toolStrip.Items.Add(new ToolStripControlHost(this.numColWidth));
            // 
            // 停靠面板：右侧数据源与公共参数，左侧单元格表达式与数据过滤（两者按 274x577 的竖长面板设计）
            // 
            this.pnlRight = new Panel { Dock = DockStyle.Right, Width = 240 };
            this.pnlRightBottom = new Panel { Dock = DockStyle.Fill };
            this.pnlRightTop = new Panel { Dock = DockStyle.Top, Height = 320 };
            this.pnlRight.Controls.Add(this.pnlRightBottom);
            this.pnlRight.Controls.Add(this.pnlRightTop);
            this.pnlBottom = new Panel { Dock = DockStyle.Left, Width = 560 };
            this.pnlBottomLeft = new Panel { Dock = DockStyle.Fill };
            this.pnlBottomRight = new Panel { Dock = DockStyle.Right, Width = 280 };
            this.pnlBottom.Controls.Add(this.pnlBottomLeft);
            this.pnlBottom.Controls.Add(this.pnlBottomRight);
            // 
            // tabControl
            // 
            this.tabControl = new System.Windows.Forms.TabControl { Dock = DockStyle.Fill };
            this.tbDesigner = new TabPage("设计器") { AutoScroll = true };
            this.tabControl.TabPages.Add(this.tbDesigner);
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(1280, 900);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "报表设计器";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
