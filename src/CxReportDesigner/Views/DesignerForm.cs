/*
 * Lays out a report as three stacked ReoGrid sheets (top, main, foot) in a panel that the
 * constructor moves into a caller's tab page. Loading puts the designer workbooks into the
 * controls, tags each row's column-0 label cell with a ZoneRow and scales data columns to the
 * report width. Per-grid width dictionaries let OnColumnsWidthChanged keep each sheet's total
 * width fixed, and widthSyncEnabled mutes that handler during resizing done by code. Menu handlers
 * and public methods change rows, columns and zones through ZoneHelper and RangeForm, then rebuild
 * the ZoneRow lists, because ZoneRow.ID is the row index. currentGrid tracks focus and is mirrored
 * into MainForm's static fields.
 */
using CxModel;
using CxModel.Enum;
using CxModel.Model;
using CxReportDesigner.Details;
using CxReportDesigner.Forms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using unvell.ReoGrid;
using unvell.ReoGrid.CellTypes;
using unvell.ReoGrid.Events;
using unvell.ReoGrid.PropertyPages;

namespace CxReportDesigner.Views

{
    public class DesignerForm : Form
    {
        /// <summary>
        /// Host form; Worksheet_CellMouseUpdate calls its UpdateMenuAndToolStrips after every
        /// mouse-up in any of the three sheets.
        /// </summary>
        private MainForm _mainForm;
        /// <summary>
        /// Side panels that are told about main-grid clicks and zone source changes. None of these
        /// four are assigned in this class, so the caller must set them before a click or source
        /// edit reaches Worksheet_CellMouseDown, EditSource_Click, UpdZoneRowSource or
        /// ClearZoneContent.
        /// </summary>
        public EditFieldForm _EditFieldForm;
        public DataSourceRightForm _dataSourceRightForm;
        public PublicFieldsForm _publicFieldsForm;
        public SourceOptionForm _sourceOptionForm;
        /// <summary>
        /// Width of the column-0 label column shared by all three grids. It starts at 100, and
        /// UpdateFirstColumnWidth recomputes it from the longest main-grid label. ScaleColumnWidths
        /// subtracts it from a sheet's total to get the width left for data columns.
        /// </summary>
        private ushort firstColumnWidth = 100;

        /// <summary>
        /// Model shared with the host. It supplies the three workbooks and ReportWidth, and it
        /// holds the ZoneRows, TopRows and FootRows lists that this form keeps in the same order as
        /// the sheets' rows.
        /// </summary>
        private ReportDesignerData designerData;
        private double reportWidth;

        // 设计器主区Rogrid控件
        private ReoGridControl topGrid;
        /// <summary>
        /// The three grids are built in InitGridControls, not in InitializeComponent, and
        /// LoadWorkbooks registers them in MainForm.ReogridList.
        /// </summary>
        private ReoGridControl mainGrid;
        private ReoGridControl footGrid;
        /// <summary>
        /// Created in InitData after the first binding pass. Every zone operation (AddDataRow,
        /// FindZoneRow, GetRowName, adding and deleting zones) goes through it, so menu handlers
        /// can only work after InitData has finished.
        /// </summary>
        private Business.ZoneHelper zoneHelper;
        /// <summary>
        /// Grid that last received focus, set by the three Enter handlers. Most menu handlers and
        /// RefreshZoneRows act on its current worksheet. OnColumnsWidthChanged also chooses its
        /// width dictionary from this field, not from the event sender.
        /// </summary>
        private ReoGridControl currentGrid;
        /// <summary>
        /// Set on focus change from the designer workbook's first sheet, not from the control's own
        /// sheet, and published as MainForm.CurrentWorkSheet.
        /// </summary>
        private Worksheet currentWorksheet;
        /// <summary>
        /// Gate for OnColumnsWidthChanged. It stays false until the first ScaleColumnWidths call
        /// completes. It is then switched off around every width change made by code, so those
        /// changes are not treated as user drags and compensated a second time.
        /// </summary>
        private bool widthSyncEnabled = false;
        /// <summary>
        /// True only while ResetColWidths runs. It lets OnColumnsWidthChanged leave a changed last
        /// column as it is instead of restoring the stored width.
        /// </summary>
        private bool isResettingWidths = false;

        /// <summary>
        /// Per-grid snapshots of column widths, refilled by ScaleColumnWidths and
        /// SaveColumnWidthProperties. OnColumnsWidthChanged reads an entry as the width the column
        /// had before the user's drag.
        /// </summary>
        Dictionary<int, int> topColumnWidths = new Dictionary<int, int>();//增加属性Key：列数字，Value：宽度
        Dictionary<int, int> mainColumnWidths = new Dictionary<int, int>();//标题属性Key：列数字，Value：宽度
        Dictionary<int, int> footColumnWidths = new Dictionary<int, int>();//增加属性Key：列数字，Value：宽度

        /// <summary>
        /// Main-grid cell of the previous mouse-down. A second press on the same cell turns it into
        /// a dropdown, and a press on another cell gives this one back a plain body.
        /// </summary>
        private CellPosition lastCellPosition;
        /// <summary>
        /// Zone of the previous main-grid click. Comparing IDs tells the side forms whether a
        /// different zone was entered. It is reset to a fresh Zone when another grid is clicked.
        /// </summary>
        private CxModel.Model.Zone lastZone = new CxModel.Model.Zone();
        /// <summary>
        /// Grid of the previous mouse-down. When the current grid differs, lastCellPosition is
        /// reset, so the first click in the new grid is not read as a repeat click.
        /// </summary>
        internal ReoGridControl lastGrid = new ReoGridControl();
        /// <summary>
        /// Order matters here. InitializeComponent creates the panel and context menu that
        /// InitGridControls attaches the grids to, and the grids must exist before InitData loads
        /// workbooks into them.
        /// </summary>
        public DesignerForm(MainForm mainForm, TabPage tbDesigner, ReportDesignerData myReportDesignerData)
        {
            InitializeComponent();
            _mainForm = mainForm;
            designerData = myReportDesignerData;
            // Only the panel, not the form itself, is added to the tab page; InitGridControls then
            // adds the grids to this panel.
            tbDesigner.Controls.Add(this.panel);
            reportWidth = myReportDesignerData.ReportWidth;
            this.InitGridControls();

            this.InitData(myReportDesignerData);
        }

        /// <summary>
        /// Public so the host can reload. LoadWorkbooks must run before BindMainZoneRows, because
        /// binding walks the main sheet's rows. currentGrid is set to mainGrid first so that the
        /// RefreshZoneRows call inside binding rebuilds designerData.ZoneRows. zoneHelper receives
        /// the designer data only after binding.
        /// </summary>
        public void InitData(ReportDesignerData myReportDesignerData)
        {
            this.LoadWorkbooks();
            this.currentGrid = mainGrid;
            // Static, so the host form acts on the same grid; the Enter handlers update it later.
            MainForm.CurrentReogrid = mainGrid;

            this.BindMainZoneRows();
            this.zoneHelper = new Business.ZoneHelper();
            this.zoneHelper.myReportDesignerData = myReportDesignerData;
        }
        /// <summary>
        /// Creates the three grids with the same settings apart from size, dock and handlers, and
        /// all of them share contextMenuStrip for cells and headers. WinForms docks children
        /// starting from the end of the Controls collection: footGrid docks to the bottom first,
        /// then topGrid to the top, and mainGrid, added first, docks just beneath topGrid.
        /// </summary>
        private void InitGridControls()
        {
            // 
            // mainGrid
            //
            this.mainGrid = new ReoGridControl();
            this.mainGrid.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.mainGrid.ColumnHeaderContextMenuStrip = this.contextMenuStrip;
            this.mainGrid.ContextMenuStrip = this.contextMenuStrip;
            this.mainGrid.Dock = System.Windows.Forms.DockStyle.Top;
            this.mainGrid.LeadHeaderContextMenuStrip = null;
            this.mainGrid.Location = new System.Drawing.Point(0, 284);
            this.mainGrid.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.mainGrid.Name = "mainGrid";
            this.mainGrid.RowHeaderContextMenuStrip = this.contextMenuStrip;
            this.mainGrid.Script = null;
            this.mainGrid.SheetTabContextMenuStrip = null;
            this.mainGrid.SheetTabNewButtonVisible = true;
            this.mainGrid.SheetTabVisible = false;
            this.mainGrid.SheetTabWidth = 80;
            this.mainGrid.ShowScrollEndSpacing = false;
            this.mainGrid.Size = new System.Drawing.Size(1301, 408);
            this.mainGrid.TabIndex = 2;
            this.mainGrid.Text = "";
            // Only the main grid reacts to double-clicks, which reset the focused cell's body.
            this.mainGrid.DoubleClick += new System.EventHandler(this.MainGrid_DoubleClick);
            // Each Enter handler ends any edit in the previously focused grid and then makes this
            // grid current.
            this.mainGrid.Enter += new System.EventHandler(this.MainGrid_Enter);

            this.panel.Controls.Add(this.mainGrid);
            //
            // topGrid
            //
            this.topGrid = new ReoGridControl();
            this.topGrid.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.topGrid.ColumnHeaderContextMenuStrip = this.contextMenuStrip;
            this.topGrid.ContextMenuStrip = this.contextMenuStrip;
            this.topGrid.Dock = System.Windows.Forms.DockStyle.Top;
            this.topGrid.LeadHeaderContextMenuStrip = null;
            this.topGrid.Location = new System.Drawing.Point(0, 0);
            this.topGrid.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.topGrid.Name = "topGrid";
            this.topGrid.RowHeaderContextMenuStrip = this.contextMenuStrip;
            this.topGrid.Script = null;
            this.topGrid.SheetTabContextMenuStrip = null;
            this.topGrid.SheetTabNewButtonVisible = true;
            this.topGrid.SheetTabVisible = false;
            this.topGrid.SheetTabWidth = 80;
            this.topGrid.ShowScrollEndSpacing = false;
            this.topGrid.Size = new System.Drawing.Size(1301, 284);
            this.topGrid.TabIndex = 0;
            this.topGrid.Text = "";
            this.topGrid.Enter += new System.EventHandler(this.TopGrid_Enter);
            this.panel.Controls.Add(this.topGrid);
            //
            // footGrid
            //
            this.footGrid = new ReoGridControl();
            this.footGrid.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.footGrid.ColumnHeaderContextMenuStrip = this.contextMenuStrip;
            this.footGrid.ContextMenuStrip = this.contextMenuStrip;
            this.footGrid.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.footGrid.LeadHeaderContextMenuStrip = null;
            this.footGrid.Location = new System.Drawing.Point(0, 692);
            this.footGrid.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.footGrid.Name = "footGrid";
            this.footGrid.RowHeaderContextMenuStrip = this.contextMenuStrip;
            this.footGrid.Script = null;
            this.footGrid.SheetTabContextMenuStrip = null;
            this.footGrid.SheetTabNewButtonVisible = true;
            this.footGrid.SheetTabVisible = false;
            this.footGrid.SheetTabWidth = 80;
            this.footGrid.ShowScrollEndSpacing = false;
            this.footGrid.Size = new System.Drawing.Size(1301, 282);
            this.footGrid.TabIndex = 1;
            this.footGrid.Text = "";
            this.footGrid.Enter += new System.EventHandler(this.FootGrid_Enter);

            this.panel.Controls.Add(this.footGrid);
        }

        /// <summary>
        /// Registers the grids with MainForm in the order top, main, foot, resets their sheets and
        /// loads the designer workbooks into them through AssignTo. Row and column counts are fixed
        /// per grid before the Setup methods hook events and tag rows. ResetColWidths runs last so
        /// that scaling sees the finished layout and the label width set during setup.
        /// </summary>
        private void LoadWorkbooks()
        {
            MainForm.ReogridList = new List<ReoGridControl>();
            MainForm.ReogridList.Add(topGrid);
            MainForm.ReogridList.Add(mainGrid);
            MainForm.ReogridList.Add(footGrid);
            this.topGrid.CurrentWorksheet.Reset();
            this.mainGrid.CurrentWorksheet.Reset();
            this.footGrid.CurrentWorksheet.Reset();

            designerData.TopWorkbook.AssignTo(topGrid);
            designerData.MainWorkbook.AssignTo(mainGrid);
            designerData.FootWorkbook.AssignTo(footGrid);
            // Above the threshold (25 rows here and for the main grid, 10 for the foot grid), the
            // sheet gets one extra row and one extra column and WorkbookHelper.ReSetMaxRowAndCol
            // is applied. At or below the threshold, the counts are copied from the designer
            // workbook's first sheet. A 30-row top sheet therefore becomes 31 rows before the
            // helper runs.
            if (this.topGrid.Worksheets[0].RowCount > 25)
            {
                this.topGrid.Worksheets[0].RowCount += 1;
                this.topGrid.Worksheets[0].ColumnCount += 1;
                WorkbookHelper.ReSetMaxRowAndCol(this.topGrid);
            }
            else
            {
                this.topGrid.Worksheets[0].RowCount = designerData.TopWorkbook.Worksheets[0].RowCount;
                this.topGrid.Worksheets[0].ColumnCount = designerData.TopWorkbook.Worksheets[0].ColumnCount;
            }
            if (this.mainGrid.Worksheets[0].RowCount > 25)
            {
                this.mainGrid.Worksheets[0].RowCount += 1;
                this.mainGrid.Worksheets[0].ColumnCount += 1;
                WorkbookHelper.ReSetMaxRowAndCol(this.mainGrid);
            }
            else
            {
                this.mainGrid.Worksheets[0].RowCount = designerData.MainWorkbook.Worksheets[0].RowCount;
                this.mainGrid.Worksheets[0].ColumnCount = designerData.MainWorkbook.Worksheets[0].ColumnCount;
            }
            if (this.footGrid.Worksheets[0].RowCount > 10)
            {
                this.footGrid.Worksheets[0].RowCount += 1;
                this.footGrid.Worksheets[0].ColumnCount += 1;
                WorkbookHelper.ReSetMaxRowAndCol(this.footGrid);
            }
            else
            {
                this.footGrid.Worksheets[0].RowCount = designerData.FootWorkbook.Worksheets[0].RowCount;
                this.footGrid.Worksheets[0].ColumnCount = designerData.FootWorkbook.Worksheets[0].ColumnCount;
            }
            // Setup must come before ResetColWidths: each Setup method pins column 0 to
            // firstColumnWidth, which ScaleColumnWidths subtracts when it computes the data width.
            this.SetupTopGrid();
            this.SetupMainGrid();
            this.SetupFootGrid();
            this.ResetColWidths();
        }
        /// <summary>
        /// Prepares the main sheet: seeds htSourceName, hangs ZoneRows on row labels by position,
        /// then sizes the label column, applies wrapping and renumbers the rows. RefreshZoneRows
        /// here acts on currentGrid, which InitData has just set to mainGrid.
        /// </summary>
        private void BindMainZoneRows()
        {
            List<ZoneRow> zoneRows = designerData.ZoneRows;

            Hashtable htSourceName = designerData.htSourceName;
            // Only an empty table is seeded. Each distinct source name of a MainRow gets the value
            // 0, and repeated names are skipped by the ContainsKey check.
            if (htSourceName.Keys.Count == 0)
            {
                List<ZoneRow> zoneRowNew = zoneRows.Where(p => p.ZoneType == ZoneType.MainRow).ToList();
                foreach (ZoneRow zoneRow in zoneRowNew)
                {
                    if (!htSourceName.ContainsKey(zoneRow?.Zone.SourceName))
                    {
                        htSourceName.Add(zoneRow?.Zone.SourceName, 0);
                    }
                }
            }

            Worksheet worksheet = this.mainGrid.CurrentWorksheet;
            // Binding is purely positional: list entry i goes to row i. With 3 ZoneRows and a
            // 5-row sheet, rows 0 to 2 get tags and rows 3 and 4 keep whatever Tag they had.
            // Surplus list entries are ignored.
            for (int i = 0; i < worksheet.RowCount; i++)
            {
                if (zoneRows.Count >= i + 1)
                {
                    worksheet.Cells[i, 0].Tag = zoneRows[i];
                }
            }
            this.UpdateFirstColumnWidth();
            this.ApplyTextWrapAll();
            this.RefreshZoneRows();

        }
        /// <summary>
        /// Configures the foot sheet like the other two (30-pixel row header, no tabs or headers,
        /// editable, mouse and width handlers) and gives every row a ZoneRow. Unlike the top and
        /// main sheets, it gets no row-height handler, so the control keeps its designed height.
        /// </summary>
        private void SetupFootGrid()
        {
            Worksheet worksheet = this.footGrid.CurrentWorksheet;

            worksheet.RowHeaderWidth = 30;
            this.footGrid.SetSettings(unvell.ReoGrid.WorkbookSettings.View_ShowSheetTabControl, false);
            worksheet.SetSettings(unvell.ReoGrid.WorksheetSettings.View_ShowHeaders, false);
            worksheet.SetSettings(unvell.ReoGrid.WorksheetSettings.Edit_Readonly, false);
            // Mouse-up only refreshes the host's menus; the selection logic runs on mouse-down.
            worksheet.CellMouseUp += new EventHandler<CellMouseEventArgs>(this.Worksheet_CellMouseUpdate);
            worksheet.ColumnsWidthChanged += new EventHandler<ColumnsWidthChangedEventArgs>(this.OnColumnsWidthChanged);
            worksheet.ColumnHeaders[0].Width = firstColumnWidth;
            // RangePosition(row, col, rows, cols) here covers only cell (0,0). BeforeCellEdit
            // cancels editing when the cell lies inside that range, so only the top-left label is
            // locked and every other cell of the foot sheet is editable.
            RangePosition editableRange = new unvell.ReoGrid.RangePosition(0, 0, 1, 1);
            worksheet.BeforeCellEdit += (s, e) => { e.IsCancelled = editableRange.Contains(e.Cell.Position); };
            worksheet.CellMouseDown += new EventHandler<CellMouseEventArgs>(this.Worksheet_CellMouseDown);
            // On first load, every row gets a new ZoneRow whose ID is its row index, and that
            // ZoneRow is also appended to FootRows. On reload, the stored FootRows are bound by
            // position, as in BindMainZoneRows.
            if (!this.designerData.FootRows.Any())
            {
                for (int i = 0; i < worksheet.RowCount; i++)
                {
                    ZoneRow zoneRow = new ZoneRow();
                    zoneRow.ID = i;
                    worksheet.Cells[i, 0].Tag = zoneRow;
                    designerData.FootRows.Add(zoneRow);
                }
            }
            else
            {
                List<ZoneRow> zoneRows = designerData.FootRows;
                for (int i = 0; i < worksheet.RowCount; i++)
                {
                    if (zoneRows.Count >= i + 1)
                    {
                        worksheet.Cells[i, 0].Tag = zoneRows[i];
                    }
                }
            }
        }

        /// <summary>
        /// Rescales all three grids to the report width. isResettingWidths is raised around the
        /// calls and read by the last-column branch of OnColumnsWidthChanged.
        /// </summary>
        public void ResetColWidths()
        {
            this.isResettingWidths = true;
            this.ScaleColumnWidths(topGrid);
            this.ScaleColumnWidths(mainGrid);
            this.ScaleColumnWidths(footGrid);
            this.isResettingWidths = false;
        }
        /// <summary>
        /// Records every column width of all three sheets into the three dictionaries, indexed from
        /// 0, so that AdjustColumnWidths and later drags start from the current layout.
        /// </summary>
        void SaveColumnWidthProperties()
        {
            this.topColumnWidths.Clear();
            Worksheet ws = this.topGrid.CurrentWorksheet;
            for (int j = 0; j < ws.ColumnHeaders.Count(); j++)
                this.topColumnWidths.Add(j, ws.ColumnHeaders[j].Width);// 当前列设置为当前列的宽度

            this.footColumnWidths.Clear();
            ws = this.footGrid.CurrentWorksheet;
            for (int j = 0; j < ws.ColumnHeaders.Count(); j++)
                this.footColumnWidths.Add(j, ws.ColumnHeaders[j].Width);// 当前列设置为当前列的宽度

            this.mainColumnWidths.Clear();
            ws = this.mainGrid.CurrentWorksheet;
            for (int j = 0; j < ws.ColumnHeaders.Count(); j++)
                this.mainColumnWidths.Add(j, ws.ColumnHeaders[j].Width);// 当前列设置为当前列的宽度
        }
        /// <summary>
        /// 增加列宽度调整方法
        /// </summary>
        /// <param name="ws">操作哪个工作簿</param>
        /// <param name="mode">操作方式：continue继续列，end结束列</param>
        private void AdjustColumnWidths(Worksheet ws, string mode, int num)
        {

            // Redistributes widths after columns were inserted at the focus. The snapshot is taken
            // first so the dictionaries match the sheet before any width changes. Both modes fit
            // the old and new columns into roughly the former total, and ScaleColumnWidths then
            // stretches the result to the report width. num is only read in end mode.
            this.SaveColumnWidthProperties();
            double colWidth = 0;
            // colindex is the sheet's focus column as it stands after the caller's insertion.
            int colindex = ws.FocusPos.Col;
            int widths = ws.ColumnHeaders.Sum(p => p.Width);
            int endcols = ws.ColumnHeaders.Where(p => p.Index > colindex).Sum(p => p.Width);
            int beforecols = ws.ColumnHeaders.Where(p => p.Index <= colindex).Sum(p => p.Width);
            // In continue mode (insert left), the room left of the focus is shared evenly by
            // columns 1 through the focus; that room is the total minus the focus column, minus
            // the columns to its right, minus a fixed 100. Example: widths 100, 200, 200, 150, 300
            // with focus 3 give 950-150-300-100 = 400 over three columns, 133.33 each. Columns 1
            // and 2 become 133, and column 3 takes 133.33 - (399 - 400), truncated to 134, so the
            // three still add up to 400.
            if (mode == "continue")
            {
                if (colindex != 1)
                {
                    ushort colwidth = ws.ColumnHeaders[colindex].Width;
                    int ContinueWidth = widths - colwidth - endcols - 100;
                    double ContinueColWidth = (double)ContinueWidth / (double)ws.ColumnHeaders.Where(p => p.Index <= colindex && p.Index != 0).Count();
                    for (int i = 1; i < ws.ColumnHeaders.Count() - 1; i++)
                    {
                        if (i <= colindex)
                        {
                            unvell.ReoGrid.ColumnHeader cHeader = ws.ColumnHeaders[i];
                            this.widthSyncEnabled = false;
                            cHeader.Width = (ushort)ContinueColWidth;
                            colWidth += cHeader.Width;
                        }
                    }
                    ws.ColumnHeaders[colindex].Width = (ushort)(ContinueColWidth - (colWidth - ContinueWidth));
                }
                else
                {
                    // With the focus on column 1, its width is split in half between columns 1 and
                    // 2: 200 becomes 100 and 100, and 201 becomes 100 and 100 after truncation.
                    ushort colwidth = ws.ColumnHeaders[colindex].Width;
                    double fcolwidth = colwidth / 2.0;
                    this.widthSyncEnabled = false;
                    ws.ColumnHeaders[1].Width = (ushort)fcolwidth;
                    this.widthSyncEnabled = false;
                    ws.ColumnHeaders[2].Width = (ushort)fcolwidth;
                    colWidth = fcolwidth + fcolwidth;
                    ws.ColumnHeaders[colindex].Width = (ushort)(fcolwidth - (colWidth - colwidth));
                }
                if (colindex == 0)
                {
                    MessageBox.Show("首列不可以进行此项操作", "操作提示");
                }
                this.widthSyncEnabled = true;
            }
            else if (mode == "end")
            {
                // In end mode (insert right), the width at focus+num times num and all columns up
                // to the focus are taken from the total, and what is left is shared by the columns
                // right of the focus; the last column takes the remainder. Example: 100, 300, 100,
                // 300, 300 with focus 1 and num 1 give 1100-100-400 = 600 over three columns.
                // Columns 2 and 3 get 200 each, and the last column gets 600-400 = 200.
                ushort itemWidth = ws.ColumnHeaders[colindex + num].Width;
                beforecols = ws.ColumnHeaders.Where(p => p.Index <= colindex).Sum(p => p.Width);
                int ContinueWidth = widths - itemWidth * num - beforecols;
                double ContinueColWidth = (double)ContinueWidth / (double)ws.ColumnHeaders.Where(p => p.Index > colindex).Count();
                for (int i = 0; i < ws.ColumnHeaders.Count() - 1; i++)
                {
                    if (i >= colindex + 1)
                    {
                        unvell.ReoGrid.ColumnHeader cHeader = ws.ColumnHeaders[i];
                        this.widthSyncEnabled = false;
                        cHeader.Width = (ushort)ContinueColWidth;
                        colWidth += cHeader.Width;
                    }
                }

                // This branch applies when the new columns end at the last column (focus+num
                // equals count-num); for num 1 the loop above sets nothing. The second-to-last
                // column is halved, and the last column copies that half.
                if (colindex + num == ws.ColumnHeaders.Count() - num)
                {
                    this.widthSyncEnabled = false;
                    ws.ColumnHeaders[ws.ColumnHeaders.Count() - 2].Width = (ushort)(ws.ColumnHeaders[ws.ColumnHeaders.Count() - 2].Width / 2);
                    ws.ColumnHeaders.LastOrDefault().Width = ws.ColumnHeaders[ws.ColumnHeaders.Count() - 2].Width;

                }
                else
                {
                    ws.ColumnHeaders.LastOrDefault().Width = (ushort)(ContinueWidth - colWidth);
                }
                this.widthSyncEnabled = true;

            }
            // Final rescale of the focused grid, whose worksheet every caller passes in.
            this.ScaleColumnWidths(currentGrid);
        }
        /// <summary>
        /// Stretches columns 1 through the last to fill ReportWidth while keeping their
        /// proportions; column 0 is left alone. Each middle column gets round(ReportWidth × ratio),
        /// with the ratio rounded to four places, and the last column takes what remains, so the
        /// data columns add up to ReportWidth. Example: report width 100 and three data columns of
        /// 1 give ratios 0.3333, so widths are 33 and 33, and the last column gets 34.
        /// </summary>
        private void ScaleColumnWidths(ReoGridControl reo)
        {
            Worksheet ws = reo.CurrentWorksheet;
            this.widthSyncEnabled = false;
            double reportwidth = designerData.ReportWidth;
            // The data width is the sheet total minus firstColumnWidth, which assumes column 0
            // already has that width.
            int widths = ws.ColumnHeaders.Sum(p => p.Width) - firstColumnWidth;
            double sumWidth = 0;
            for (int i = 1; i < ws.ColumnHeaders.Count() - 1; i++)
            {
                unvell.ReoGrid.ColumnHeader cHeader = ws.ColumnHeaders[i];
                double ratio = System.Math.Round(((double)cHeader.Width) / ((double)widths), 4);
                cHeader.Width = (ushort)System.Math.Round(reportwidth * ratio, 0);
                sumWidth += cHeader.Width;
            }
            ws.ColumnHeaders.LastOrDefault().Width = (ushort)(reportwidth - sumWidth);

            // The result is saved into the dictionary that matches the grid, as the new baseline
            // for drags.
            if (reo == topGrid)
            {
                topColumnWidths.Clear();
                for (int j = 0; j < ws.ColumnHeaders.Count(); j++)
                    topColumnWidths.Add(j, ws.ColumnHeaders[j].Width);// 当前列设置为当前列的宽度
            }
            else if (reo == footGrid)
            {
                footColumnWidths.Clear();
                for (int j = 0; j < ws.ColumnHeaders.Count(); j++)
                    footColumnWidths.Add(j, ws.ColumnHeaders[j].Width);// 当前列设置为当前列的宽度
            }
            else if (reo == mainGrid)
            {
                mainColumnWidths.Clear();
                for (int j = 0; j < ws.ColumnHeaders.Count(); j++)
                    mainColumnWidths.Add(j, ws.ColumnHeaders[j].Width);// 当前列设置为当前列的宽度
            }
            // Re-enables sync for user drags; a caller that turned sync off before this call finds
            // it on again on return.
            this.widthSyncEnabled = true;
        }
        /// <summary>
        /// Sizes the label column from the longest main-grid label. Up to 8 characters keeps 100
        /// pixels, and each character beyond 8 adds 20, so a 12-character label gives 100 + 4×20 =
        /// 180. Whitespace outside the trimmed text counts as one character per
        /// Business.ZoneHelper.space, so each indent level costs one character whatever the length
        /// of that unit.
        /// </summary>
        private void UpdateFirstColumnWidth()
        {
            ArrayList arrayList = new ArrayList();
            string textlen = String.Empty;
            int cellcount = this.mainGrid.CurrentWorksheet.Cells.Count();
            for (int i = 0; i < this.mainGrid.CurrentWorksheet.Rows; ++i)
            {
                textlen = this.mainGrid.CurrentWorksheet.Cells[i, 0].DisplayText;
                if (!String.IsNullOrEmpty(textlen))
                {
                    String S = textlen.Trim();
                    if (textlen.Length > S.Length)
                    {
                        int sRatio = textlen.Length - S.Length;
                        sRatio = sRatio / Business.ZoneHelper.space.Length;
                        int H = S.Length + sRatio;
                        arrayList.Add(H);
                    }
                    else
                    {
                        arrayList.Add(textlen.Length);
                    }
                }
            }
            // Sorting in ascending order puts the longest length last. With no labelled rows, the
            // list is empty and the width falls back to 100.
            arrayList.Sort();
            if (arrayList.Count > 0)
            {
                int maxvalue = (int)arrayList[arrayList.Count - 1];
                if (maxvalue <= 8)
                {
                    this.firstColumnWidth = 100;
                }
                else
                {
                    int numvalue = maxvalue - 8;
                    numvalue = numvalue * 20;
                    this.firstColumnWidth = (ushort)(100 + numvalue);
                }
            }
            else
            {
                this.firstColumnWidth = 100;
            }
            // The dictionaries take the new width as well, so later drags and the column-0
            // snap-back in OnColumnsWidthChanged use it instead of the old one. All three grids
            // are then rescaled around the new label width.
            this.footColumnWidths[0] = firstColumnWidth;
            this.topColumnWidths[0] = firstColumnWidth;
            this.mainColumnWidths[0] = firstColumnWidth;
            this.widthSyncEnabled = false;
            this.mainGrid.CurrentWorksheet.ColumnHeaders[0].Width = firstColumnWidth;
            this.topGrid.CurrentWorksheet.ColumnHeaders[0].Width = firstColumnWidth;
            this.footGrid.CurrentWorksheet.ColumnHeaders[0].Width = firstColumnWidth;
            this.ScaleColumnWidths(mainGrid);
            this.ScaleColumnWidths(topGrid);
            this.ScaleColumnWidths(footGrid);
            this.widthSyncEnabled = true;
        }

        /// <summary>
        /// Configures the top sheet and fits its control to its rows before the height handler is
        /// attached. Column 0 and the last column are taken off auto width so content cannot resize
        /// them, and editing is cancelled for column 0 of rows 0 to 2.
        /// </summary>
        private void SetupTopGrid()
        {
            Worksheet worksheet = this.topGrid.CurrentWorksheet;

            worksheet.RowHeaderWidth = 30;
            TopRowsHeightChanged(worksheet, null);


            this.topGrid.SetSettings(unvell.ReoGrid.WorkbookSettings.View_ShowSheetTabControl, false);
            worksheet.SetSettings(unvell.ReoGrid.WorksheetSettings.View_ShowHeaders, false);
            worksheet.SetSettings(unvell.ReoGrid.WorksheetSettings.Edit_Readonly, false);
            worksheet.RowsHeightChanged += new EventHandler<RowsHeightChangedEventArgs>(this.TopRowsHeightChanged);
            worksheet.ColumnsWidthChanged += new EventHandler<ColumnsWidthChangedEventArgs>(this.OnColumnsWidthChanged);
            worksheet.CellMouseUp += new EventHandler<CellMouseEventArgs>(this.Worksheet_CellMouseUpdate);

            worksheet.ColumnHeaders[worksheet.ColumnHeaders.Count() - 1].IsAutoWidth = false;
            worksheet.ColumnHeaders.LastOrDefault().IsAutoWidth = false;
            worksheet.ColumnHeaders[0].Width = firstColumnWidth;
            worksheet.ColumnHeaders[0].IsAutoWidth = false;

            RangePosition editableRange = new unvell.ReoGrid.RangePosition(0, 0, 3, 1);
            worksheet.BeforeCellEdit += (s, e) => { e.IsCancelled = editableRange.Contains(e.Cell.Position); };
            worksheet.CellMouseDown += new EventHandler<CellMouseEventArgs>(this.Worksheet_CellMouseDown);

            unvell.ReoGrid.ReferenceRange range = worksheet.Ranges[editableRange];
            // On first load, each row gets a ZoneRow typed by the nearest label at or above it.
            // The type starts as HeadRow and switches whenever a page-head or page-row label
            // appears. Labels head, empty, page row, empty therefore give HeadRow, HeadRow,
            // PageBrowsRow, PageBrowsRow. On reload, TopRows are bound by position.
            if (!this.designerData.TopRows.Any())
            {
                ZoneType zoneType = ZoneType.HeadRow;
                for (int i = 0; i < worksheet.RowCount; i++)
                {
                    ZoneRow zoneRow = new ZoneRow();
                    zoneRow.ID = i;
                    string text = (worksheet.GetCellData(i, 0) ?? "").ToString();
                    if (text == "表格页头行")
                    {
                        zoneType = ZoneType.HeadRow;
                    }
                    else if (text == "表格页面行")
                    {
                        zoneType = ZoneType.PageBrowsRow;
                    }
                    zoneRow.ZoneType = zoneType;
                    worksheet.Cells[i, 0].Tag = zoneRow;
                    designerData.TopRows.Add(zoneRow);
                }
            }
            else
            {
                List<ZoneRow> zoneRows = designerData.TopRows;
                for (int i = 0; i < worksheet.RowCount; i++)
                {
                    if (zoneRows.Count >= i + 1)
                    {
                        worksheet.Cells[i, 0].Tag = zoneRows[i];
                    }
                }
            }


        }
        /// <summary>
        /// Configures the main sheet like the others and fits the control height to its rows.
        /// ZoneRow tags are not created here but in BindMainZoneRows. Editing is cancelled for
        /// column 0 of rows 0 to 49.
        /// </summary>
        private void SetupMainGrid()
        {
            Worksheet worksheet = this.mainGrid.CurrentWorksheet;

            worksheet.RowHeaderWidth = 30;
            MainRowsHeightChanged(worksheet, null);


            this.mainGrid.SetSettings(unvell.ReoGrid.WorkbookSettings.View_ShowSheetTabControl, false);
            worksheet.SetSettings(unvell.ReoGrid.WorksheetSettings.View_ShowHeaders, false);
            worksheet.SetSettings(unvell.ReoGrid.WorksheetSettings.Edit_Readonly, false);
            worksheet.RowsHeightChanged += new EventHandler<RowsHeightChangedEventArgs>(this.MainRowsHeightChanged);
            worksheet.CellMouseDown += new EventHandler<CellMouseEventArgs>(this.Worksheet_CellMouseDown);
            worksheet.CellMouseUp += new EventHandler<CellMouseEventArgs>(this.Worksheet_CellMouseUpdate);
            worksheet.ColumnsWidthChanged += new EventHandler<ColumnsWidthChangedEventArgs>(this.OnColumnsWidthChanged);

            worksheet.ColumnHeaders[0].Width = firstColumnWidth;
            RangePosition editableRange = new unvell.ReoGrid.RangePosition(0, 0, 50, 1);
            worksheet.BeforeCellEdit += (s, e) => { e.IsCancelled = editableRange.Contains(e.Cell.Position); };
        }

        /// <summary>
        /// Keeps a sheet's total width constant while the user drags a column. Column 0 snaps back
        /// to its stored width, and so does the last column unless a reset is running. Any other
        /// column passes its change on to its right neighbour. Growing column 2 from 150 to 180
        /// shrinks a 120-wide column 3 to 90, and shrinking column 2 to 100 widens column 3 to 170.
        /// A neighbour narrower than the gain is clamped at 0.
        /// </summary>
        private void OnColumnsWidthChanged(object sender, ColumnsWidthChangedEventArgs e)
        {
            Dictionary<int, int> widths = new Dictionary<int, int>();
            Worksheet ws = (Worksheet)sender;
            if (currentGrid == topGrid)
            {
                widths = this.topColumnWidths;
            }
            else if (currentGrid == footGrid)
            {
                widths = this.footColumnWidths;
            }
            else if (currentGrid == mainGrid)
            {
                widths = this.mainColumnWidths;
            }
            else
            {
                return;
            }

            // Each write below is wrapped in a lowered flag, so any event raised by the write
            // itself is ignored.
            if (this.widthSyncEnabled)
            {
                if (e.Index == 0)
                {
                    this.widthSyncEnabled = false;
                    ws.ColumnHeaders[e.Index].Width = (ushort)widths[e.Index];
                    this.widthSyncEnabled = true;
                    return;
                }
                else if (e.Index + 1 == ws.ColumnHeaders.Count())
                {
                    if (!this.isResettingWidths)
                    {
                        this.widthSyncEnabled = false;
                        ws.ColumnHeaders[e.Index].Width = (ushort)widths[e.Index];
                        this.widthSyncEnabled = true;
                    }
                    return;
                }
                else
                {
                    int needChangeWidth = 0;
                    int dWidth = 0;
                    this.widthSyncEnabled = false;
                    // The dictionary needs an entry for every index used here; ScaleColumnWidths
                    // fills it, and a missing key throws KeyNotFoundException.
                    int oldWidth = widths[e.Index];
                    int nIndex = e.Index + 1;
                    if (e.Width > oldWidth)
                    {
                        dWidth = e.Width - oldWidth;
                        needChangeWidth = Math.Max(0, ws.ColumnHeaders[nIndex].Width - dWidth);
                    }
                    else
                    {
                        dWidth = oldWidth - e.Width;
                        needChangeWidth = (ushort)(ws.ColumnHeaders[nIndex].Width + dWidth);
                    }
                    ws.ColumnHeaders[nIndex].Width = (ushort)needChangeWidth;
                    widths[nIndex] = needChangeWidth;
                    widths[e.Index] = e.Width;
                    this.widthSyncEnabled = true;
                }
            }
        }
        /// <summary>
        /// Fits the top control to its content: the sum of all row heights plus 40 pixels, so four
        /// 25-pixel rows give a height of 140. Also called directly with null arguments after rows
        /// change.
        /// </summary>
        private void TopRowsHeightChanged(object sender, RowsHeightChangedEventArgs e)
        {
            Worksheet worksheet = sender as Worksheet;
            if (worksheet == null) return;

            int high = 0;
            for (int i = 0; i < worksheet.RowCount; i++)
            {
                high += worksheet.GetRowHeight(i);
            }
            this.topGrid.Height = high + 40;
        }
        /// <summary>
        /// Same fit for the main control: a 120-pixel row and two 25-pixel rows give a height of
        /// 210.
        /// </summary>
        private void MainRowsHeightChanged(object sender, RowsHeightChangedEventArgs e)
        {
            Worksheet worksheet = sender as Worksheet;
            if (worksheet == null) return;

            int high = 0;
            for (int i = 0; i < worksheet.RowCount; i++)
            {
                high += worksheet.GetRowHeight(i);
            }
            this.mainGrid.Height = high + 40;
        }
        /// <summary>
        /// The grid losing focus commits any pending edit with NormalFinish before currentGrid
        /// changes, so later menu actions see the edited value.
        /// </summary>
        private void TopGrid_Enter(object sender, EventArgs e)
        {
            if (currentGrid != topGrid)
            {
                currentGrid.CurrentWorksheet.EndEdit(EndEditReason.NormalFinish);
            }
            currentGrid = topGrid;
            MainForm.CurrentReogrid = topGrid;
            currentWorksheet = designerData.TopWorkbook.Worksheets.FirstOrDefault();
            MainForm.CurrentWorkSheet = currentWorksheet;
        }
        private void MainGrid_Enter(object sender, EventArgs e)
        {
            if (currentGrid != mainGrid)
            {
                currentGrid.CurrentWorksheet.EndEdit(EndEditReason.NormalFinish);
            }
            currentGrid = mainGrid;
            MainForm.CurrentReogrid = mainGrid;
            currentWorksheet = designerData.MainWorkbook.Worksheets.FirstOrDefault();
            MainForm.CurrentWorkSheet = currentWorksheet;
        }
        private void FootGrid_Enter(object sender, EventArgs e)
        {
            if (currentGrid != footGrid)
            {
                currentGrid.CurrentWorksheet.EndEdit(EndEditReason.NormalFinish);
            }
            currentGrid = footGrid;
            MainForm.CurrentReogrid = footGrid;
            currentWorksheet = designerData.FootWorkbook.Worksheets.FirstOrDefault();
            MainForm.CurrentWorkSheet = currentWorksheet;
        }

        /// <summary>
        /// Inserts a column left of the focus; column 0 is refused. Each row's four border styles
        /// of the last column are captured before insertion and reapplied to whatever column is
        /// last afterwards. The new column takes the style of the focused cell's column, read
        /// through the Cell captured before insertion.
        /// </summary>
        private void InsertColumnLeft_Click(object sender, EventArgs e)
        {
            Worksheet worksheet = currentGrid.CurrentWorksheet;
            if (worksheet.FocusPos.Col == 0)
            {
                MessageBox.Show("首列不可以进行此项操作", "操作提示");
                return;
            }
            Cell cell = worksheet.Cells[worksheet.FocusPos];
            ArrayList borderBottom = new ArrayList();
            short colIndex = (short)(worksheet.ColumnCount - 1);
            ArrayList borderTop = new ArrayList();
            ArrayList borderLeft = new ArrayList();
            ArrayList borderRight = new ArrayList();
            for (int i = 0; i < worksheet.RowCount; i++)
            {
                borderBottom.Add(worksheet.Cells[i, colIndex].Border.Bottom);
                borderTop.Add(worksheet.Cells[i, colIndex].Border.Top);
                borderLeft.Add(worksheet.Cells[i, colIndex].Border.Left);
                borderRight.Add(worksheet.Cells[i, colIndex].Border.Right);
            }
            worksheet.InsertColumns(worksheet.FocusPos.Col, 1);
            colIndex = (short)(worksheet.ColumnCount - 1);
            for (int i = 0; i < worksheet.RowCount; i++)
            {
                unvell.ReoGrid.ReferenceCellStyle s1 = worksheet.Cells[i, cell.Column].Style;
                worksheet.Cells[i, cell.Column - 1].Style = s1;

                unvell.ReoGrid.RangeBorderStyle borderStyleBottom = (unvell.ReoGrid.RangeBorderStyle)borderBottom[i];
                worksheet.SetRangeBorders(i, colIndex, 1, 1, BorderPositions.Bottom, borderStyleBottom);
                unvell.ReoGrid.RangeBorderStyle borderStyleTop = (unvell.ReoGrid.RangeBorderStyle)borderTop[i];
                worksheet.SetRangeBorders(i, colIndex, 1, 1, BorderPositions.Top, borderStyleTop);
                unvell.ReoGrid.RangeBorderStyle borderStyleLeft = (unvell.ReoGrid.RangeBorderStyle)borderLeft[i];
                worksheet.SetRangeBorders(i, colIndex, 1, 1, BorderPositions.Left, borderStyleLeft);
                unvell.ReoGrid.RangeBorderStyle borderStyleRight = (unvell.ReoGrid.RangeBorderStyle)borderRight[i];
                worksheet.SetRangeBorders(i, colIndex, 1, 1, BorderPositions.Right, borderStyleRight);
            }

            // Continue mode gives the new column a share of the space left of the focus, then
            // rescales to the report width.
            this.AdjustColumnWidths(worksheet, "continue", 1);
        }

        /// <summary>
        /// Inserts a column right of the focus, copies the focus column's style into it, and lets
        /// end mode redistribute the columns to the right.
        /// </summary>
        private void InsertColumnRight_Click(object sender, EventArgs e)
        {
            Worksheet worksheet = currentGrid.CurrentWorksheet;
            Cell cell = worksheet.Cells[worksheet.FocusPos];
            worksheet.InsertColumns(worksheet.FocusPos.Col + 1, 1);
            for (int i = 0; i < worksheet.RowCount; i++)
            {
                unvell.ReoGrid.ReferenceCellStyle s1 = worksheet.Cells[i, cell.Column].Style;
                worksheet.Cells[i, cell.Column + 1].Style = s1;
            }
            this.AdjustColumnWidths(worksheet, "end", 1);
        }

        /// <summary>
        /// After confirmation, deletes the focused column or, for a wider selection, each selected
        /// column from right to left, so the indices still to visit do not shift. Column 0 is
        /// skipped in both cases. The remaining columns are rescaled to fill the report width.
        /// </summary>
        private void DeleteColumn_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("您确定要删除此列吗？", "提问", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                Worksheet worksheet = currentGrid.CurrentWorksheet;
                RangePosition range = worksheet.SelectionRange;
                if (range.Cols == 1)
                {
                    if (worksheet.FocusPos.Col != 0)
                    {
                        worksheet.DeleteColumns(worksheet.FocusPos.Col, 1);
                    }
                }
                else
                {
                    for (int i = range.EndCol; i >= range.StartPos.Col; i--)
                    {
                        if (i == 0) continue;
                        worksheet.DeleteColumns(i, 1);
                    }
                }
                this.ScaleColumnWidths(currentGrid);

            }
        }

        /// <summary>
        /// Inserts a row at the focus row's index for the same zone and row type, pushing the
        /// focused row down. The label cell captured beforehand is merged upward over the new row,
        /// which then receives the label text. RefreshCurrent renumbers IDs before styles are
        /// copied and the last row's captured borders are reapplied. The new row is fixed at 25
        /// pixels, and the top control is refitted when it is current.
        /// </summary>
        private void InsertRow_Click(object sender, EventArgs e)
        {
            Worksheet worksheet = currentGrid.CurrentWorksheet;
            Cell cell = worksheet.Cells[worksheet.FocusPos];
            int row = worksheet.FocusPos.Row;
            Cell cell2 = worksheet.Cells[row, 0];
            ArrayList borderBottom = new ArrayList();
            int rowIndex = worksheet.RowCount - 1;
            ArrayList borderTop = new ArrayList();
            ArrayList borderLeft = new ArrayList();
            ArrayList borderRight = new ArrayList();
            for (int i = 0; i < worksheet.Columns; i++)
            {
                borderBottom.Add(worksheet.Cells[rowIndex, i].Border.Bottom);
                borderTop.Add(worksheet.Cells[rowIndex, i].Border.Top);
                borderLeft.Add(worksheet.Cells[rowIndex, i].Border.Left);
                borderRight.Add(worksheet.Cells[rowIndex, i].Border.Right);
            }
            string name = string.Empty;
            ZoneRow zoneRow = cell2.Tag as ZoneRow;
            name = cell2.DisplayText;

            ZoneRow newZoneRow = this.zoneHelper.AddDataRow(zoneRow.Zone, zoneRow.ZoneType);
            worksheet.InsertRows(row, 1);
            worksheet.RowHeaders[row].IsAutoHeight = false;
            worksheet.Cells[row, 0].Tag = newZoneRow;


            // needDown false: the label merge grows upward to cover the new row above the captured
            // cell.
            this.MergeZoneCell(worksheet, cell2, false, row);

            worksheet.SetCellData(row, 0, name);
            this.RefreshCurrent();
            rowIndex = worksheet.RowCount - 1;
            for (int i = 0; i < worksheet.Columns; i++)
            {
                unvell.ReoGrid.ReferenceCellStyle s1 = worksheet.Cells[cell.Row, i].Style;
                worksheet.Cells[cell.Row - 1, i].Style = s1;

                unvell.ReoGrid.RangeBorderStyle borderStyleBottom = (unvell.ReoGrid.RangeBorderStyle)borderBottom[i];
                worksheet.SetRangeBorders(rowIndex, i, 1, 1, BorderPositions.Bottom, borderStyleBottom);
                unvell.ReoGrid.RangeBorderStyle borderStyleTop = (unvell.ReoGrid.RangeBorderStyle)borderTop[i];
                worksheet.SetRangeBorders(rowIndex, i, 1, 1, BorderPositions.Top, borderStyleTop);
                unvell.ReoGrid.RangeBorderStyle borderStyleLeft = (unvell.ReoGrid.RangeBorderStyle)borderLeft[i];
                worksheet.SetRangeBorders(rowIndex, i, 1, 1, BorderPositions.Left, borderStyleLeft);
                unvell.ReoGrid.RangeBorderStyle borderStyleRight = (unvell.ReoGrid.RangeBorderStyle)borderRight[i];
                worksheet.SetRangeBorders(rowIndex, i, 1, 1, BorderPositions.Right, borderStyleRight);
            }
            worksheet.SetRowsHeight(row, 1, 25);
            if (currentGrid == topGrid)
            {
                this.TopRowsHeightChanged(worksheet, null);
            }
        }
        /// <summary>
        /// Adds a row directly below the focus for the same zone and type and merges the label
        /// column downward over it, so both rows share one label. Data styles are copied only from
        /// the focus column rightwards. The top or main control is refitted to the new height.
        /// </summary>
        private void MergeRowBelow_Click(object sender, EventArgs e)
        {
            Worksheet worksheet = currentGrid.CurrentWorksheet;
            Cell cell = worksheet.Cells[worksheet.FocusPos];
            int row = worksheet.FocusPos.Row;
            Cell cell2 = worksheet.Cells[row, 0];
            int rowIndex = row + 1;
            string name = string.Empty;
            ZoneRow zoneRow = cell2.Tag as ZoneRow;
            name = cell2.DisplayText;

            ZoneRow tempZoneRow = this.zoneHelper.AddDataRow(zoneRow.Zone, zoneRow.ZoneType);
            worksheet.InsertRows(rowIndex, 1);
            worksheet.RowHeaders[rowIndex].IsAutoHeight = false;
            worksheet.Cells[rowIndex, 0].Tag = tempZoneRow;
            worksheet.Cells[rowIndex, 0].Style = worksheet.Cells[row, 0].Style;

            this.MergeZoneCell(worksheet, cell2, true, row);

            worksheet.SetCellData(rowIndex, 0, name);
            this.RefreshCurrent();
            for (int i = worksheet.FocusPos.Col; i < worksheet.Columns; i++)
            {
                unvell.ReoGrid.ReferenceCellStyle s1 = worksheet.Cells[cell.Row, i].Style;
                worksheet.Cells[cell.Row + 1, i].Style = s1;
            }
            worksheet.SetRowsHeight(cell.Row + 1, 1, 25);
            if (currentGrid == topGrid)
            {
                this.TopRowsHeightChanged(worksheet, null);
            }
            if (currentGrid == mainGrid)
            {
                this.MainRowsHeightChanged(mainGrid.CurrentWorksheet, null);
            }

        }
        /// <summary>
        /// Extends the column-0 label merge by one row. Downward: a merged label grows by one when
        /// the cell is its last row; otherwise the merge is reapplied from its start. An unmerged
        /// label merges with the row below. Upward: the merge starts one row earlier when that row
        /// equals RowIndex, so a label over rows 5 to 7 with RowIndex 4 becomes rows 4 to 7. An
        /// unmerged label merges with the row above it, or covers rows 0 and 1 at the top.
        /// </summary>
        private void MergeZoneCell(Worksheet worksheet, Cell cell, bool needDown, int RowIndex = -1)
        {
            int count = 0;
            int rng = 0;
            if (needDown)
            {
                if (cell.InsideMergedRange)
                {
                    Cell mcell = worksheet.GetMergedCellOfRange(cell);
                    if (cell.Row == mcell.PositionAsRange.EndPos.Row)
                    {
                        count = mcell.PositionAsRange.Rows + 1;
                    }
                    else
                    {
                        count = mcell.PositionAsRange.Rows;
                    }
                    RangePosition po = new unvell.ReoGrid.RangePosition(mcell.Row, 0, count, 1);
                    worksheet.Ranges[po].Merge();
                }
                else
                {
                    RangePosition po = new unvell.ReoGrid.RangePosition(cell.Row, 0, 2, 1);
                    worksheet.Ranges[po].Merge();
                }
            }
            else
            {
                if (cell.InsideMergedRange)
                {
                    Cell mcell = worksheet.GetMergedCellOfRange(cell);
                    if (mcell.PositionAsRange.Row == 0)
                    {
                        rng = 0;
                    }
                    else
                    {
                        rng = mcell.PositionAsRange.StartPos.Row - 1;
                        if (rng != RowIndex)
                        {
                            rng = mcell.PositionAsRange.StartPos.Row;
                        }
                    }

                    if (RowIndex == 0)
                    {
                        count = mcell.PositionAsRange.Rows + 1;
                    }
                    else
                    {
                        count = mcell.PositionAsRange.Rows + 1;
                    }
                    RangePosition po = new unvell.ReoGrid.RangePosition(rng, 0, count, 1);
                    worksheet.Ranges[po].Merge();
                }
                else
                {
                    if (cell.Row == 0)
                    {
                        rng = 0;
                    }
                    else
                    {
                        rng = cell.Row - 1;
                    }
                    RangePosition po = new unvell.ReoGrid.RangePosition(rng, 0, 2, 1);
                    worksheet.Ranges[po].Merge();
                }

            }
        }
        /// <summary>
        /// Same as MergeZoneCell, but for newRowNum inserted rows. Downward, a merged label ending
        /// at the cell grows by newRowNum, and an unmerged label spans newRowNum + 1 rows: a label
        /// at row 3 with two new rows merges rows 3 to 5. The upward branch matches
        /// MergeZoneCell's.
        /// </summary>
        private void MergeZoneCells(Worksheet worksheet, Cell cell, bool needDown, int RowIndex, int newRowNum)
        {
            int count = 0;
            int rng = 0;

            if (needDown)
            {
                if (cell.InsideMergedRange)
                {
                    Cell mcell = worksheet.GetMergedCellOfRange(cell);
                    if (cell.Row == mcell.PositionAsRange.EndPos.Row)
                    {
                        count = mcell.PositionAsRange.Rows + newRowNum;
                    }
                    else
                    {
                        count = mcell.PositionAsRange.Rows;
                    }
                    RangePosition po = new unvell.ReoGrid.RangePosition(mcell.Row, 0, count, 1);
                    worksheet.Ranges[po].Merge();
                }
                else
                {
                    RangePosition po = new unvell.ReoGrid.RangePosition(cell.Row, 0, newRowNum + 1, 1);
                    worksheet.Ranges[po].Merge();
                }
            }
            else
            {
                if (cell.InsideMergedRange)
                {
                    Cell mcell = worksheet.GetMergedCellOfRange(cell);
                    if (mcell.PositionAsRange.Row == 0)
                    {
                        rng = 0;
                    }
                    else
                    {
                        rng = mcell.PositionAsRange.StartPos.Row - 1;
                        if (rng != RowIndex)
                        {
                            rng = mcell.PositionAsRange.StartPos.Row;
                        }
                    }

                    if (RowIndex == 0)
                    {
                        count = mcell.PositionAsRange.Rows + 1;
                    }
                    else
                    {
                        count = mcell.PositionAsRange.Rows + 1;
                    }
                    RangePosition po = new unvell.ReoGrid.RangePosition(rng, 0, count, 1);
                    worksheet.Ranges[po].Merge();
                }
                else
                {
                    if (cell.Row == 0)
                    {
                        rng = 0;
                    }
                    else
                    {
                        rng = cell.Row - 1;
                    }
                    RangePosition po = new unvell.ReoGrid.RangePosition(rng, 0, 2, 1);
                    worksheet.Ranges[po].Merge();
                }
            }
        }
        /// <summary>
        /// Deletes selected rows from the bottom up so the indices still to visit stay valid. Only
        /// rows whose label lies in a merged block of more than one row are deleted, and each check
        /// sees the merge as the earlier deletions left it. This is the same rule
        /// UpdateContextMenuState uses to enable the menu item. IDs are renumbered afterwards.
        /// </summary>
        private void DeleteSelectedRows_Click(object sender, EventArgs e)
        {
            Worksheet worksheet = currentGrid.CurrentWorksheet;
            int row = worksheet.FocusPos.Row;
            RangePosition rp = worksheet.SelectionRange;
            DialogResult result = MessageBox.Show("确定删除这行选区吗？删除后不可恢复！", "提问", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                for (int i = rp.EndRow; i >= rp.Row; i--)
                {
                    Cell newCell = worksheet.GetCell(i, 0);
                    if (newCell.InsideMergedRange)
                    {
                        Cell mcell = worksheet.GetMergedCellOfRange(newCell);
                        if (mcell.PositionAsRange.Rows > 1)
                        {
                            worksheet.DeleteRows(i, 1);
                        }
                    }
                }
                this.RefreshZoneRows();
                if (currentGrid == topGrid)
                {
                    this.TopRowsHeightChanged(worksheet, null);
                }
            }
        }

        /// <summary>
        /// 工具栏设置行高
        /// </summary>
        /// <param name="num"></param>
        public void ToolSetRowHeight(decimal? num)
        {
            // Applies to every selected row. A null value throws InvalidOperationException, and
            // the decimal-to-ushort cast drops the fraction and throws OverflowException outside 0
            // to 65535.
            Worksheet ws = currentGrid.CurrentWorksheet;
            ws.SetRowsHeight(ws.SelectionRange.StartPos.Row, ws.SelectionRange.Rows, (ushort)num.Value);

        }
        /// <summary>
        /// 工具栏设置列宽
        /// </summary>
        /// <param name="num"></param>
        public void ToolSetColWidth(decimal? num)
        {
            // Same conversion rules as ToolSetRowHeight, applied to every selected column.
            Worksheet ws = currentGrid.CurrentWorksheet;
            ws.SetColumnsWidth(ws.SelectionRange.StartPos.Col, ws.SelectionRange.Cols, (ushort)num.Value);
        }

        /// <summary>
        /// Exports the top sheet's layout. Each row goes to the page-row, page-head or table-head
        /// collector according to its column-0 label. Rows with any other label, or none, are
        /// skipped.
        /// </summary>
        public GridInfo GetData()
        {
            GridInfo gridInfo = new GridInfo();
            Worksheet worksheet = topGrid.CurrentWorksheet;
            for (int i = 0; i < worksheet.Rows; i++)
            {
                RowHeader re = worksheet.GetRowHeader(i);
                string tag = (worksheet.GetCellData(i, 0) ?? "").ToString();
                switch (tag)
                {
                    case "表格页面行":
                        {
                            this.AddPageTopRowInfo(gridInfo, worksheet, i);//页面行
                            break;
                        }
                    case "表格页头行":
                        {
                            this.AddPageHeadRowInfo(gridInfo, worksheet, i);//页头行
                            break;
                        }
                    case "表格表头区":
                        {
                            this.AddTableHeadRowInfo(gridInfo, worksheet, i);//表头区
                            break;
                        }
                }
            }
            return gridInfo;
        }
        /// <summary>
        /// Collects a page-head row. Only cells that report IsMergedCell add content, so plain
        /// cells on the row are not exported.
        /// </summary>
        private void AddPageHeadRowInfo(GridInfo rh, Worksheet ws, int i)
        {
            RowHeaderInfo rowInfo = new RowHeaderInfo("表格页头行", ws.GetRowHeight(i));
            // Top is the sum of the heights already collected, so rows stack: a first 120-pixel
            // row gets Top 0, and a following row gets Top 120.
            rowInfo.Top = (ushort)rh.RowHeaderInfo.Sum(p => p.Height);

            rh.RowHeaderInfo.Add(rowInfo);
            for (int j = 0; j < ws.ColumnCount; j++)
            {
                var gridCell = ws.GetCell(i, j);
                var cellinfo = new CellContentInfo(gridCell.DisplayText);
                if (gridCell.IsMergedCell)
                {
                    AddMergedCellInfo("表格页头行", rh, ws, rowInfo, cellinfo, i, j);
                }

            }
        }
        /// <summary>
        /// Collects a page row. Every non-null cell is recorded; merged ones go through
        /// AddMergedCellInfo, which flags the row as merged.
        /// </summary>
        private void AddPageTopRowInfo(GridInfo rh, Worksheet ws, int i)
        {
            RowHeaderInfo rowInfo = new RowHeaderInfo("表格页面行", ws.GetRowHeight(i));
            rowInfo.Top = (ushort)rh.RowHeaderInfo.Sum(p => p.Height);
            rh.RowHeaderInfo.Add(rowInfo);
            for (int j = 0; j < ws.ColumnCount; j++)
            {
                var gridCell = ws.GetCell(i, j);
                if (gridCell != null)
                {
                    var cellinfo = new CellContentInfo(gridCell.DisplayText);
                    if (gridCell.IsMergedCell)
                    {
                        AddMergedCellInfo("表格页面行", rh, ws, rowInfo, cellinfo, i, j);
                    }
                    else
                    {
                        this.AddCellInfo("表格页面行", rh, ws, rowInfo, cellinfo, i, j);
                    }
                }
            }
        }
        /// <summary>
        /// Same as AddPageTopRowInfo, for table-head rows.
        /// </summary>
        private void AddTableHeadRowInfo(GridInfo rh, Worksheet ws, int i)
        {
            RowHeaderInfo rowInfo = new RowHeaderInfo("表格表头区", ws.GetRowHeight(i));
            rowInfo.Top = (ushort)rh.RowHeaderInfo.Sum(p => p.Height);
            rh.RowHeaderInfo.Add(rowInfo);
            for (int j = 0; j < ws.ColumnCount; j++)
            {
                var gridCell = ws.GetCell(i, j);
                if (gridCell != null)
                {
                    var cellinfo = new CellContentInfo(gridCell.DisplayText);
                    if (gridCell.IsMergedCell)
                    {
                        AddMergedCellInfo("表格表头区", rh, ws, rowInfo, cellinfo, i, j);
                    }
                    else
                    {
                        this.AddCellInfo("表格表头区", rh, ws, rowInfo, cellinfo, i, j);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the style of the cell's own range into the content info and appends it to the row;
        /// the row height is read from the sheet again.
        /// </summary>
        private void AddCellInfo(string tag, GridInfo rh, Worksheet ws, RowHeaderInfo rowHeader, CellContentInfo cellinfo, int i, int j)
        {
            Cell gridCell = ws.GetCell(i, j);
            rowHeader.Height = ws.GetRowHeight(i);
            WorksheetRangeStyle style = ws.GetRangeStyles(gridCell.PositionAsRange);
            cellinfo.Horizontal = this.ToHorizontalPosition(style.HAlign);
            cellinfo.Vertical = this.ToVerticalPosition(style.VAlign);
            cellinfo.IsBold = style.Bold;
            cellinfo.FontName = style.FontName;
            cellinfo.FontSize = style.FontSize;
            rowHeader.ContentList.Add(cellinfo);
        }
        /// <summary>
        /// Like AddCellInfo, but also flags the whole row as merged.
        /// </summary>
        private void AddMergedCellInfo(string tag, GridInfo rh, Worksheet ws, RowHeaderInfo rowHeader, CellContentInfo cellinfo, int i, int j)
        {
            Cell gridCell = ws.GetCell(i, j);
            rowHeader.IsMerged = true;
            rowHeader.Height = ws.GetRowHeight(i);
            WorksheetRangeStyle style = ws.GetRangeStyles(gridCell.PositionAsRange);
            cellinfo.Horizontal = this.ToHorizontalPosition(style.HAlign);
            cellinfo.Vertical = this.ToVerticalPosition(style.VAlign);
            cellinfo.IsBold = style.Bold;
            cellinfo.FontName = style.FontName;
            cellinfo.FontSize = style.FontSize;
            rowHeader.ContentList.Add(cellinfo);
        }
        /// <summary>
        /// Center and Right map to their counterparts; any other value falls back to LeftAlign.
        /// </summary>
        private HorizontalPosition ToHorizontalPosition(ReoGridHorAlign x)
        {
            HorizontalPosition n = HorizontalPosition.LeftAlign;
            switch (x)
            {
                case ReoGridHorAlign.Center:
                    n = HorizontalPosition.CenterAlign;
                    break;
                case ReoGridHorAlign.Right:
                    n = HorizontalPosition.RightAlign;
                    break;
                default:
                    break;
            }
            return n;
        }

        /// <summary>
        /// Middle and Bottom map across; any other value becomes TopAlign.
        /// </summary>
        private VerticalPosition ToVerticalPosition(ReoGridVerAlign x)
        {
            VerticalPosition n = VerticalPosition.TopAlign;
            switch (x)
            {
                case ReoGridVerAlign.Middle:
                    n = VerticalPosition.MiddleAlign;
                    break;
                case ReoGridVerAlign.Bottom:
                    n = VerticalPosition.BottonSAlign;
                    break;
                default:
                    break;
            }
            return n;
        }

        private void ResetWidth_Click(object sender, EventArgs e)
        {
            this.ResetColWidths();
        }
        /// <summary>
        /// A non-main row is removed after confirmation, and DelZoneType's result decides between
        /// rebuilding the zone's rows with ResetZoneRows and only renumbering. A main row requires
        /// IsDelRow; every zone ID from GetDelRows then has all its rows deleted. The zone is
        /// detached from its parent, DelNoChildZone runs on that parent, and the label width is
        /// recomputed.
        /// </summary>
        private void RemoveRow_Click(object sender, EventArgs e)
        {
            Worksheet worksheet = currentGrid.CurrentWorksheet;
            int row = worksheet.FocusPos.Row;
            ZoneRow zoneRow = worksheet.Cells[row, 0].Tag as ZoneRow;
            if (zoneRow.ZoneType != ZoneType.MainRow)
            {
                DialogResult result = MessageBox.Show("您确定要删除此行吗？", "提问", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    bool number = this.zoneHelper.DelZoneType(zoneRow);
                    worksheet.DeleteRows(row, 1);
                    if (number)
                    {
                        this.ResetZoneRows(zoneRow.Zone);
                    }
                    else
                    {
                        this.RefreshZoneRows();
                    }
                }
            }
            else
            {
                if (this.zoneHelper.IsDelRow(zoneRow.Zone))
                {
                    DialogResult result = MessageBox.Show("您确定要删除此行吗？", "提问", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        ArrayList arrayList = this.zoneHelper.GetDelRows(zoneRow.Zone);
                        // Each zone ID is matched against every row's tag, scanning from the
                        // bottom so a deletion does not shift rows not yet checked.
                        foreach (Guid item in arrayList)
                        {
                            for (int i = worksheet.RowCount - 1; i >= 0; i--)
                            {
                                ZoneRow rowZone = worksheet.Cells[i, 0].Tag as CxModel.Model.ZoneRow;
                                if (rowZone.Zone.ID == item)
                                {
                                    worksheet.DeleteRows(i, 1);
                                }
                            }
                        }
                        if (zoneRow.Zone.Parent != null)
                        {
                            CxModel.Model.Zone zone = zoneRow.Zone.Parent;
                            zone.ChildRow.Remove(zoneRow.Zone);
                            zoneHelper.DelNoChildZone(zone);
                            this.ResetZoneRows(zone);
                        }
                        else
                        {
                            this.RefreshZoneRows();
                        }
                        this.UpdateFirstColumnWidth();


                    }
                }
                else
                {
                    MessageBox.Show("您不能直接删除此行", "操作提示");
                }
            }
        }

        /// <summary>
        /// Edits the focused main row's zone through RangeForm, then brings the sheet in line with
        /// the zone's flags. source is read before the dialog so a changed SourceName can be
        /// detected afterwards and the zone's cells cleared. A newly required head row is inserted
        /// at the start of the label's merged block, and a head row no longer wanted is deleted.
        /// InsetTempZoneRow and DelTempZoneRow are called for each such row. Of the other row
        /// types, only the foot row is reconciled here.
        /// </summary>
        private void EditSource_Click(object sender, EventArgs e)
        {
            Worksheet worksheet = currentGrid.CurrentWorksheet;
            int row = worksheet.FocusPos.Row;
            ZoneRow zoneRow = worksheet.Cells[row, 0].Tag as ZoneRow;
            String source = zoneRow?.Zone?.SourceName;
            if (string.IsNullOrEmpty(source))
            {
                return;
            }
            if (zoneRow?.ZoneType == ZoneType.MainRow)
            {
                using (RangeForm rangeForm = new RangeForm())
                {
                    rangeForm.ZoneOperate = CxModel.Enum.ZoneOperate.Current;
                    rangeForm.myReportDesignerData = designerData;
                    rangeForm.CurrentZoneRow = zoneRow;
                    rangeForm.Init();

                    if (rangeForm.ShowDialog() == DialogResult.OK)
                    {
                        worksheet.SetCellData(row, 0, this.zoneHelper.GetRowName(zoneRow.Zone, ""));
                        int rowMainIndex = 0;
                        ZoneRow headRowZone = this.zoneHelper.GetZoneRow(zoneRow.Zone, ZoneType.HeadRow);
                        if (zoneRow.Zone.IsHeadRow)
                        {
                            if (headRowZone == null)
                            {
                                #region 有无合并单元格

                                rowMainIndex = this.GetMergedStartRow(worksheet, row);

                                #endregion
                                worksheet.InsertRows(rowMainIndex, 1);
                                worksheet.SetCellData(rowMainIndex, 0, this.zoneHelper.GetRowName(zoneRow.Zone, "表格页头行"));
                                ZoneRow newRow = this.zoneHelper.AddDataRow(zoneRow.Zone, ZoneType.HeadRow);
                                worksheet.Cells[rowMainIndex, 0].Tag = newRow;
                                worksheet.Cells[rowMainIndex, 0].Style = worksheet.Cells[row, 0].Style;
                                this.zoneHelper.InsetTempZoneRow(rowMainIndex);
                            }
                            else
                            {
                                rowMainIndex = this.zoneHelper.GetZoneRow(zoneRow.Zone, ZoneType.HeadRow).ID;
                                worksheet.SetCellData(rowMainIndex, 0, this.zoneHelper.GetRowName(zoneRow.Zone, "表格页头行"));
                                worksheet.Cells[rowMainIndex, 0].Style = worksheet.Cells[row, 0].Style;
                            }

                        }
                        else
                        {
                            if (headRowZone != null)
                            {
                                Cell newCell = worksheet.Cells[headRowZone.ID, 0];
                                if (newCell.InsideMergedRange)
                                {
                                    Cell mergedCell = worksheet.GetMergedCellOfRange(newCell);
                                    // Deleting bottom-up means the indices of the block still to
                                    // delete do not shift.
                                    for (int num = mergedCell.PositionAsRange.Row + mergedCell.PositionAsRange.Rows - 1; num >= mergedCell.PositionAsRange.Row; num--)
                                    {
                                        worksheet.DeleteRows(num, 1);
                                        this.zoneHelper.DelTempZoneRow(num);
                                    }
                                }
                                else
                                {
                                    worksheet.DeleteRows(headRowZone.ID, 1);
                                    this.zoneHelper.DelTempZoneRow(headRowZone.ID);
                                }
                            }
                        }
                        this._sourceOptionForm.ActionSourceOption(zoneRow);//扩展区的数据域数据源触发操作
                        this._EditFieldForm.ActiveCell(zoneRow);//扩展区的数据域数据源触发操作
                        this.UpdateZoneTypeRow(worksheet, zoneRow.Zone, ZoneType.FootRow);
                        if (source != zoneRow.Zone.SourceName)
                        {
                            this.ClearZoneContent(worksheet, zoneRow.Zone);
                        }

                        this.ResetZoneRows(zoneRow.Zone);
                        this.RefreshAll();
                        this.RefreshRowHeights();
                    }
                }
            }

        }
        /// <summary>
        /// Returns the last row of the merged label block that contains the row, or the row itself.
        /// With rows 3 to 5 merged, row 4 gives 5.
        /// </summary>
        private int GetMergedEndRow(Worksheet worksheet, int rowMainIndex)
        {
            int row = rowMainIndex;
            Cell newCell = worksheet.GetCell(rowMainIndex, 0);
            if (newCell.InsideMergedRange)
            {
                Cell mergedCell = worksheet.GetMergedCellOfRange(newCell);
                row = mergedCell.PositionAsRange.EndRow;
            }
            return row;
        }
        /// <summary>
        /// Makes the sheet match one of the zone's row-type flags. Foot, page and total types map
        /// to a flag and a label; any other type leaves the flag false and can only delete an
        /// existing row of that type. When the flag is set, a missing row is inserted where
        /// GetZoneRowIndexByType says, and an existing one is relabelled and set to 25 pixels. When
        /// the flag is clear, an existing row is deleted by its ID, so IDs must be current.
        /// </summary>
        private void UpdateZoneTypeRow(Worksheet worksheet, CxModel.Model.Zone zone, ZoneType zoneType)
        {
            Cell AddRow = worksheet.Cells[worksheet.FocusPos];
            int rowIndex = 0;
            bool ishas = false;
            string zoneName = string.Empty;
            if (zoneType == ZoneType.FootRow)
            {
                ishas = zone.IsFootRow;
                zoneName = "表格页脚行";
            }
            else if (zoneType == ZoneType.PageRow)
            {
                ishas = zone.IsPageRow;
                zoneName = "表格页计行";
            }
            else if (zoneType == ZoneType.TableRow)
            {
                ishas = zone.IsTableRow;
                zoneName = "表格总计行";
            }
            ZoneRow typeRow = this.zoneHelper.GetZoneRow(zone, zoneType);
            if (ishas)
            {
                if (typeRow == null)
                {
                    rowIndex = this.zoneHelper.GetZoneRowIndexByType(zone, zoneType);
                    worksheet.InsertRows(rowIndex, 1);
                    worksheet.SetCellData(rowIndex, 0, this.zoneHelper.GetRowName(zone, zoneName));
                    worksheet.SetRowsHeight(rowIndex, 1, 25);
                    worksheet.RowHeaders[rowIndex].IsAutoHeight = false;
                    ZoneRow newRow = this.zoneHelper.AddDataRow(zone, zoneType);
                    worksheet.Cells[rowIndex, 0].Tag = newRow;
                    this.zoneHelper.InsetTempZoneRow(rowIndex);
                }
                else
                {
                    rowIndex = this.zoneHelper.GetZoneRow(zone, zoneType).ID;
                    worksheet.SetCellData(rowIndex, 0, this.zoneHelper.GetRowName(zone, zoneName));
                    worksheet.SetRowsHeight(rowIndex, 1, 25);
                    worksheet.RowHeaders[rowIndex].IsAutoHeight = false;
                }
            }
            else
            {
                if (typeRow != null)
                {
                    worksheet.DeleteRows(typeRow.ID, 1);
                    this.zoneHelper.DelTempZoneRow(typeRow.ID);
                }
            }
        }
        /// <summary>
        /// Wraps the focused main row's zone in a new parent from RangeForm. The new head and main
        /// rows go above the old zone, one row higher when the old zone has a head row. addrowcount
        /// counts these rows so that the old block's end, looked up by its pre-insert ID, is
        /// shifted past them. Example: focus 5, no old head, new head: rows 5 and 6 are inserted,
        /// addrowcount is 2, and a block ending at 7 puts the foot row at 10.
        /// </summary>
        private void AddParentZone_Click(object sender, EventArgs e)
        {
            Worksheet worksheet = currentGrid.CurrentWorksheet;
            int row = worksheet.FocusPos.Row;
            ZoneRow oldZoneRow = this.zoneHelper.FindZoneRow(worksheet.FocusPos.Row);
            if (oldZoneRow == null)
            {
                return;
            }
            if (oldZoneRow.ZoneType == ZoneType.MainRow)
            {
                using (RangeForm rangeForm = new RangeForm())
                {
                    rangeForm.ZoneOperate = CxModel.Enum.ZoneOperate.InsParent;
                    rangeForm.myReportDesignerData = designerData;
                    rangeForm.CurrentZoneRow = oldZoneRow;
                    rangeForm.Init();
                    if (rangeForm.ShowDialog() == DialogResult.OK)
                    {
                        CxModel.Model.Zone newZone = rangeForm.NewZone;
                        int AddRowIndex = row;
                        if (oldZoneRow.Zone.IsHeadRow)
                        {
                            AddRowIndex = AddRowIndex - 1;
                        }
                        int addrowcount = 1;
                        if (newZone.IsHeadRow)
                        {
                            this.InsertZoneRow(worksheet, newZone, AddRowIndex, ZoneType.HeadRow);
                            AddRowIndex += 1;
                            addrowcount += 1;
                        }
                        this.InsertZoneRow(worksheet, newZone, AddRowIndex, ZoneType.MainRow);
                        AddRowIndex = this.zoneHelper.GetSameLevelLastIndex(this.zoneHelper.GetZoneRow(oldZoneRow.Zone, ZoneType.MainRow).ID, oldZoneRow.Zone);//新行插入在其子结下的末尾
                        AddRowIndex += addrowcount;
                        if (newZone.IsFootRow)
                        {
                            AddRowIndex += 1;
                            this.InsertZoneRow(worksheet, newZone, AddRowIndex, ZoneType.FootRow);
                        }
                        if (newZone.IsPageRow)
                        {
                            AddRowIndex += 1;
                            this.InsertZoneRow(worksheet, newZone, AddRowIndex, ZoneType.PageRow);
                        }
                        if (newZone.IsTableRow)
                        {
                            AddRowIndex += 1;
                            this.InsertZoneRow(worksheet, newZone, AddRowIndex, ZoneType.TableRow);
                        }
                        this.zoneHelper.AddParentZone(oldZoneRow.Zone, newZone);
                        // Indents are recomputed recursively from the new parent down before the
                        // full refresh.
                        this.ResetZoneIndent(worksheet, newZone);
                        this.RefreshAll();
                    }
                }
            }

        }
        /// <summary>
        /// Appends a child zone after the end of the focused label's merged block. The head row (if
        /// flagged), the main row, then the foot, page and total rows take consecutive indices.
        /// With the focus in a label merged over rows 3 and 4, the head goes to row 5 and the main
        /// row to row 6. The child is registered with the helper before any row is inserted.
        /// </summary>
        private void AddChildZone_Click(object sender, EventArgs e)
        {
            Worksheet worksheet = currentGrid.CurrentWorksheet;
            int rowMainIndex = this.GetMergedEndRow(worksheet, worksheet.FocusPos.Row);

            ZoneRow oldZoneRow = this.zoneHelper.FindZoneRow(worksheet.FocusPos.Row);
            if (oldZoneRow == null)
            {
                return;
            }
            if (oldZoneRow.ZoneType == ZoneType.MainRow)
            {
                using (RangeForm rangeForm = new RangeForm())
                {
                    rangeForm.ZoneOperate = CxModel.Enum.ZoneOperate.InsChildNode;
                    rangeForm.myReportDesignerData = designerData;
                    rangeForm.CurrentZoneRow = oldZoneRow;
                    rangeForm.Init();
                    if (rangeForm.ShowDialog() == DialogResult.OK)
                    {
                        CxModel.Model.Zone newZone = rangeForm.NewZone;
                        this.zoneHelper.AddChildZone(oldZoneRow.Zone, newZone);
                        if (newZone.IsHeadRow)
                        {
                            rowMainIndex += 1;
                            this.InsertZoneRow(worksheet, newZone, rowMainIndex, ZoneType.HeadRow);
                        }
                        rowMainIndex += 1;
                        this.InsertZoneRow(worksheet, newZone, rowMainIndex, ZoneType.MainRow);
                        if (newZone.IsFootRow)
                        {
                            rowMainIndex += 1;
                            this.InsertZoneRow(worksheet, newZone, rowMainIndex, ZoneType.FootRow);
                        }
                        if (newZone.IsPageRow)
                        {
                            rowMainIndex += 1;
                            this.InsertZoneRow(worksheet, newZone, rowMainIndex, ZoneType.PageRow);
                        }
                        if (newZone.IsTableRow)
                        {
                            rowMainIndex += 1;
                            this.InsertZoneRow(worksheet, newZone, rowMainIndex, ZoneType.TableRow);
                        }
                        this.ResetZoneRows(oldZoneRow.Zone);
                        this.RefreshAll();
                    }
                }
            }
        }
        /// <summary>
        /// Adds a sibling zone after the old zone's block, as found by GetSameLevelLastIndex,
        /// inserting head, main and foot rows in that order. When the returned root zone is not
        /// null, its rows are rebound before the full refresh.
        /// </summary>
        private void AddSameLevelZone_Click(object sender, EventArgs e)
        {
            Worksheet worksheet = currentGrid.CurrentWorksheet;
            ZoneRow oldZoneRow = this.zoneHelper.FindZoneRow(worksheet.FocusPos.Row);
            if (oldZoneRow == null)
            {
                return;
            }
            if (oldZoneRow.ZoneType == ZoneType.MainRow)
            {
                using (RangeForm rangeForm = new RangeForm())
                {
                    rangeForm.ZoneOperate = CxModel.Enum.ZoneOperate.InsSameNode;
                    rangeForm.myReportDesignerData = designerData;
                    rangeForm.CurrentZoneRow = oldZoneRow;
                    rangeForm.Init();

                    if (rangeForm.ShowDialog() == DialogResult.OK)
                    {
                        CxModel.Model.Zone newZone = rangeForm.NewZone;
                        CxModel.Model.Zone rootZone = this.zoneHelper.AddSameLevelZone(oldZoneRow.Zone, newZone);//最后找到的最高级的那个区域
                        int lastIndex = this.zoneHelper.GetSameLevelLastIndex(this.zoneHelper.GetZoneRow(oldZoneRow.Zone, ZoneType.MainRow).ID, oldZoneRow.Zone);
                        if (newZone.IsHeadRow)
                        {
                            lastIndex += 1;
                            this.InsertZoneRow(worksheet, newZone, lastIndex, ZoneType.HeadRow);
                        }
                        lastIndex += 1;
                        this.InsertZoneRow(worksheet, newZone, lastIndex, ZoneType.MainRow);
                        if (newZone.IsFootRow)
                        {
                            lastIndex += 1;
                            this.InsertZoneRow(worksheet, newZone, lastIndex, ZoneType.FootRow);
                        }
                        if (rootZone != null)
                        {
                            this.ResetZoneRows(rootZone);
                        }
                        this.RefreshAll();
                    }
                }
            }
        }
        /// <summary>
        /// 重设带区及其子级的缩进和行名称
        /// </summary>
        private void ResetZoneIndent(Worksheet worksheet, CxModel.Model.Zone zone)
        {
            // Children are re-indented first. Each takes its parent's StartSpace plus one
            // Business.ZoneHelper.space, so a grandchild ends up two units deeper than this zone.
            // Then every labelled row whose Zone compares equal to this zone is relabelled as
            // StartSpace followed by the text with its leading whitespace removed.
            foreach (CxModel.Model.Zone child in zone.ChildRow)
            {
                child.StartSpace = zone.StartSpace + Business.ZoneHelper.space;
                this.ResetZoneIndent(worksheet, child);
            }
            for (int i = 0; i < worksheet.RowCount; i++)
            {
                ZoneRow zoneRow = worksheet.Cells[i, 0].Tag as ZoneRow;
                string text = worksheet.Cells[i, 0].DisplayText;
                if (zoneRow?.Zone == zone && !string.IsNullOrEmpty(text))
                {
                    worksheet.SetCellData(i, 0, zone.StartSpace + text.TrimStart());
                }
            }
        }
        /// <summary>
        /// Returns the first row of the merged label block that contains the row, or the row
        /// itself. With rows 3 to 5 merged, row 5 gives 3.
        /// </summary>
        private int GetMergedStartRow(Worksheet worksheet, int AddRowindex)
        {
            int rowMainIndex = AddRowindex;
            Cell newCell = worksheet.Cells[AddRowindex, 0];
            Cell mergedCell = worksheet.GetMergedCellOfRange(newCell);
            if (newCell.InsideMergedRange)
            {
                rowMainIndex = mergedCell.PositionAsRange.Row;
            }
            return rowMainIndex;
        }
        /// <summary>
        /// Inserts one labelled row for the zone; a MainRow or any unlisted type passes an empty
        /// label name to GetRowName. Auto height is turned off and the row is fixed at 25 pixels.
        /// IDs are not renumbered here, so callers follow with ResetZoneRows or RefreshAll.
        /// </summary>
        private void InsertZoneRow(Worksheet worksheet, CxModel.Model.Zone zone, int rowIndex, ZoneType zoneType)
        {
            string zoneName = string.Empty;
            switch (zoneType)
            {
                case ZoneType.HeadRow:
                    zoneName = "表格页头行";
                    break;
                case ZoneType.FootRow:
                    zoneName = "表格页脚行";
                    break;
                case ZoneType.PageRow:
                    zoneName = "表格页计行";
                    break;
                case ZoneType.TableRow:
                    zoneName = "表格总计行";
                    break;
                default:
                    break;
            }
            worksheet.InsertRows(rowIndex, 1);
            worksheet.SetCellData(rowIndex, 0, this.zoneHelper.GetRowName(zone, zoneName));
            worksheet.RowHeaders[rowIndex].IsAutoHeight = false;
            worksheet.SetRowsHeight(rowIndex, 1, 25);
            ZoneRow newRow = this.zoneHelper.AddDataRow(zone, zoneType);
            worksheet.Cells[rowIndex, 0].Tag = newRow;
        }
        /// <summary>
        /// Shown modally for the focused grid and disposed when closed.
        /// </summary>
        private void Properties_Click(object sender, EventArgs e)
        {
            using (PropertyForm propertyForm = new PropertyForm(currentGrid))
            {
                propertyForm.ShowDialog(this);
            }
        }
        /// <summary>
        /// Replaces the focused cell's body with a plain CellBody, which removes a dropdown
        /// installed by Worksheet_CellMouseDown.
        /// </summary>
        private void MainGrid_DoubleClick(object sender, EventArgs e)
        {
            Worksheet worksheet = mainGrid.CurrentWorksheet;
            worksheet[worksheet.FocusPos] = new CellBody();
        }
        /// <summary>
        /// Shared mouse-down handler of all three sheets. A right click updates menu enablement
        /// first, and the public-fields form sees every click. In the main grid, a second press on
        /// the same non-label cell gives it a ListViewDropdownCell for the row's zone. A press on
        /// another cell gives the previous cell a plain body and informs the side forms, passing
        /// true when the zone ID differs from the last one. Clicks in the other grids clear the
        /// side forms with null.
        /// </summary>
        private void Worksheet_CellMouseDown(object sender, CellMouseEventArgs e)
        {
            Worksheet worksheet = currentGrid.CurrentWorksheet;
            if (lastGrid != currentGrid)
            {
                lastCellPosition = new CellPosition();
            }

            #region 鼠标右键功能

            if (e.Buttons == unvell.ReoGrid.Interaction.ReoGridMouseButtons.Right)
            {
                this.UpdateContextMenuState(e);
            }

            #endregion
            _publicFieldsForm.ActiveCell(e);
            if (currentGrid == mainGrid)
            {
                #region change
                ZoneRow zonerow = worksheet.Cells[e.CellPosition.Row, 0].Tag as ZoneRow;
                if (lastCellPosition == e.CellPosition)
                {
                    RangePosition rp = new RangePosition(0, 0, e.Worksheet.Rows, 1);
                    if (!rp.Contains(e.Worksheet.FocusPos))
                    {
                        if (zonerow.Zone != null)
                            e.Worksheet[e.Worksheet.FocusPos] = new ListViewDropdownCell(zonerow.Zone);
                    }
                }
                else
                {
                    RangePosition rp = new RangePosition(0, 0, e.Worksheet.Rows, e.Worksheet.ColumnCount);
                    if (rp.Contains(lastCellPosition))
                    {
                        e.Worksheet[lastCellPosition] = new CellBody();
                    }
                    if (zonerow.Zone != null)
                    {
                        if (lastZone == null || lastZone.ID != zonerow.Zone.ID)
                        {
                            _dataSourceRightForm.ActiveCell(zonerow, e, true);
                            _EditFieldForm.ActiveCell(zonerow, e, true);
                            _sourceOptionForm.ActionSourceOption(zonerow);
                        }
                        else
                        {
                            _dataSourceRightForm.ActiveCell(zonerow, e, false);
                            _EditFieldForm.ActiveCell(zonerow, e, false);
                            _sourceOptionForm.ActionSourceOption(zonerow);
                        }
                    }
                    lastZone = zonerow.Zone;
                }
                lastCellPosition = e.CellPosition;




                #endregion
            }
            else
            {
                lastZone = new CxModel.Model.Zone();
                _EditFieldForm.ActiveCell(null, e, true);
                _dataSourceRightForm.ActiveCell(null, e, true);
                _sourceOptionForm.ActionSourceOption(null);
            }
            lastGrid = currentGrid;
        }
        /// <summary>
        /// Enables the three row items, then turns off those that do not apply. In the main grid,
        /// Remove is off when there is no ZoneRow or when the row is a MainRow that IsDelRow
        /// rejects. In the other grids, Remove is always off, and Edit source is off without a
        /// source name. Delete selected stays on only when the label is in a merged block of more
        /// than one row.
        /// </summary>
        private void UpdateContextMenuState(CellMouseEventArgs e)
        {
            var needRowIndex = e.CellPosition.Row;
            removeRowMenuItem.Enabled = true;
            deleteSelectedRowsMenuItem.Enabled = true;
            editSourceMenuItem.Enabled = true;
            Worksheet worksheet = currentGrid.CurrentWorksheet;
            ZoneRow zoneRow = worksheet.Cells[needRowIndex, 0].Tag as ZoneRow;
            if (currentGrid == mainGrid)
            {
                if (zoneRow == null || (zoneRow.ZoneType == ZoneType.MainRow && !this.zoneHelper.IsDelRow(zoneRow.Zone)))
                {
                    removeRowMenuItem.Enabled = false;
                }
            }
            else
            {
                removeRowMenuItem.Enabled = false;
                String source = zoneRow?.Zone?.SourceName;
                if (string.IsNullOrEmpty(source))
                {
                    editSourceMenuItem.Enabled = false;
                }
            }
            Cell labelCell = worksheet.GetCell(needRowIndex, 0);
            if (labelCell.InsideMergedRange)
            {
                Cell mergedCell = worksheet.GetMergedCellOfRange(labelCell);
                if (mergedCell.PositionAsRange.Rows == 1)
                {
                    deleteSelectedRowsMenuItem.Enabled = false;
                }
            }
            else
            {
                deleteSelectedRowsMenuItem.Enabled = false;
            }
        }
        /// <summary>
        /// Lets the host refresh its menus and toolbars after each mouse-up in any sheet.
        /// </summary>
        private void Worksheet_CellMouseUpdate(object sender, CellMouseEventArgs e)
        {
            _mainForm.UpdateMenuAndToolStrips();
        }

        #region 报表设计区域相关操作
        /// <summary>
        /// 为活动单元格赋值
        /// </summary>
        /// <param name="cellPosition"></param>
        /// <param name="value"></param>
        public void EditActiveCell(CellPosition cellPosition, string value)
        {
            // Column 0 holds labels and is never written here; any other cell of the focused grid
            // takes the value.
            if (cellPosition.Col == 0) return;
            currentGrid.CurrentWorksheet.SetCellData(cellPosition, value);
        }
        /// <summary>
        /// 更新扩展区域源数据
        /// </summary>
        /// <param name="cellPosition"></param>
        /// <param name="SourceName"></param>
        public void UpdZoneRowSource(CellPosition cellPosition, string SourceName, CxModel.ViewDataSource viewDataSource)
        {
            // Always acts on the main sheet. Zones with children return early, so only leaf zones
            // change source. The old name is captured before UpdZoneSource so that a change clears
            // the zone's cells. The main and head labels are rewritten, the head row gets a fresh
            // ZoneRow from AddDataRow, and the foot row is reconciled before the rows are rebound
            // and refreshed.
            Worksheet worksheet = mainGrid.CurrentWorksheet;
            int rowIndex = cellPosition.Row;
            ZoneRow zoneRow = zoneHelper.FindZoneRow(rowIndex);
            if (zoneRow.Zone.ChildRow.Count > 0)
            {
                return;
            }
            string oldSourceName = zoneRow.Zone.SourceName;
            zoneHelper.UpdZoneSource(zoneRow.Zone, SourceName, viewDataSource);
            this._sourceOptionForm.ActionSourceOption(zoneRow);
            int rowIndex2 = zoneHelper.GetZoneRow(zoneRow.Zone, ZoneType.MainRow).ID;
            worksheet.SetCellData(rowIndex2, 0, zoneHelper.GetRowName(zoneRow.Zone, ""));
            if (zoneRow.Zone.IsHeadRow)
            {
                rowIndex2 = zoneHelper.GetZoneRow(zoneRow.Zone, ZoneType.HeadRow).ID;
                worksheet.SetCellData(rowIndex2, 0, zoneHelper.GetRowName(zoneRow.Zone, "表格页头行"));
                ZoneRow newRow = zoneHelper.AddDataRow(zoneRow.Zone, ZoneType.HeadRow);
                worksheet.Cells[rowIndex2, 0].Tag = newRow;
            }
            this.UpdateZoneTypeRow(worksheet, zoneRow.Zone, ZoneType.FootRow);
            _EditFieldForm.ActiveCell(zoneRow);
            if (oldSourceName != SourceName)
            {
                this.ClearZoneContent(worksheet, zoneRow.Zone);
            }
            this.ResetZoneRows(zoneRow.Zone);
            this.RefreshAll();
        }

        /// <summary>
        /// 设置其源数据下编辑的内容全部删除
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="zone"></param>
        private void ClearZoneContent(Worksheet worksheet, CxModel.Model.Zone zone)
        {
            // For every MainRow of the zone, columns 1 onward are blanked and the label stays.
            // Rows of other types keep their content. The edit-field form is told afterwards.
            for (int i = 0; i < worksheet.RowCount; i++)
            {
                ZoneRow nzonerow = (ZoneRow)worksheet.Cells[i, 0].Tag;
                if (nzonerow != null)
                {
                    if (nzonerow.Zone?.ID == zone.ID && nzonerow.ZoneType == ZoneType.MainRow)
                    {
                        for (int j = 1; j < worksheet.ColumnCount; j++)
                        {
                            worksheet.SetCellData(i, j, "");
                        }
                    }
                }
            }

            this._EditFieldForm.CleraExp();
        }

        #region 通用区域
        /// <summary>
        /// 设置自动换行
        /// </summary>
        private void ApplyTextWrap(ReoGridControl grid = null)
        {

            // Defaults to the focused grid. The range starts at column 1 and spans Columns - 1
            // columns, so every cell except the labels wraps at word breaks.
            ReoGridControl gridControl = grid;
            if (grid == null)
            {
                gridControl = this.currentGrid;
            }
            Worksheet worksheet = gridControl.CurrentWorksheet;
            RangePosition range = new RangePosition(0, 1, worksheet.Rows, worksheet.Columns - 1);
            worksheet.Ranges[range].Style.TextWrap = unvell.ReoGrid.TextWrapMode.WordBreak;
            this.SetCellIndent(worksheet);
        }

        /// <summary>
        /// 三个区域设置自动换行
        /// </summary>
        private void ApplyTextWrapAll()
        {
            // Same wrapping and indent as ApplyTextWrap, applied to the top, foot and main sheets
            // regardless of focus.
            Worksheet worksheet = topGrid.CurrentWorksheet;
            RangePosition range = new RangePosition(0, 1, worksheet.Rows, worksheet.Columns - 1);
            worksheet.Ranges[range].Style.TextWrap = unvell.ReoGrid.TextWrapMode.WordBreak;
            this.SetCellIndent(worksheet);

            worksheet = footGrid.CurrentWorksheet;
            range = new RangePosition(0, 1, worksheet.Rows, worksheet.Columns - 1);
            worksheet.Ranges[range].Style.TextWrap = unvell.ReoGrid.TextWrapMode.WordBreak;
            this.SetCellIndent(worksheet);

            worksheet = mainGrid.CurrentWorksheet;
            range = new RangePosition(0, 1, worksheet.Rows, worksheet.Columns - 1);
            worksheet.Ranges[range].Style.TextWrap = unvell.ReoGrid.TextWrapMode.WordBreak;
            this.SetCellIndent(worksheet);
        }

        /// <summary>
        /// Gives every non-label cell an indent of 1. A cell that does not exist yet is created by
        /// writing an empty string first, so afterwards every data cell of the sheet exists.
        /// </summary>
        private void SetCellIndent(Worksheet worksheet)
        {
            for (int i = 0; i < worksheet.RowCount; i++)
            {
                for (int j = 1; j < worksheet.ColumnCount; j++)
                {
                    Cell cell = worksheet.GetCell(i, j);
                    if (cell != null)
                    {
                        cell.Style.Indent = 1;
                    }
                    else
                    {
                        worksheet.SetCellData(i, j, "");
                        worksheet.GetCell(i, j).Style.Indent = 1;
                    }
                }
            }
        }

        private void RefreshRowHeights()
        {
            // Writes each row's height back unchanged through the RowHeaders Height setter, on the
            // focused grid only.
            Worksheet worksheet = currentGrid.CurrentWorksheet;
            for (int i = 0; i < worksheet.Rows; i++)
            {
                worksheet.RowHeaders[i].Height = worksheet.RowHeaders[i].Height;
            }
        }


        /// <summary>
        /// Renumbering comes first so IDs are current; then the label width is recomputed, which
        /// rescales all three grids, and the focused grid is wrapped.
        /// </summary>
        private void RefreshAll()
        {
            this.RefreshZoneRows();//刷新行列属性
            this.UpdateFirstColumnWidth();//刷新设定列宽
            this.ApplyTextWrap();//设置自动换行
        }
        /// <summary>
        /// 刷新当前区域内容
        /// </summary>
        private void RefreshCurrent()
        {
            this.RefreshZoneRows();
            this.ApplyTextWrap();
        }
        /// <summary>
        /// 刷新行属性
        /// </summary>
        private void RefreshZoneRows()
        {
            // Rebuilds the list that belongs to the focused grid from its sheet, setting each
            // tagged row's ID to its index. Untagged rows are skipped, so list position and ID can
            // differ: tags on rows 0 and 2 only give a two-entry list with IDs 0 and 2.
            Worksheet worksheet = currentGrid.CurrentWorksheet;
            List<ZoneRow> zoneRows = null;
            if (currentGrid == mainGrid)
            {
                zoneRows = designerData.ZoneRows;
            }
            else if (currentGrid == topGrid)
            {
                zoneRows = designerData.TopRows;
            }
            else if (currentGrid == footGrid)
            {
                zoneRows = designerData.FootRows;
            }
            zoneRows.Clear();
            for (int i = 0; i < worksheet.RowCount; i++)
            {
                ZoneRow zoneRow = (ZoneRow)worksheet.Cells[i, 0].Tag;
                if (zoneRow != null)
                {
                    zoneRow.ID = i;
                    zoneRows.Add(zoneRow);
                }
            }
        }

        /// <summary>
        /// 刷新主表格的行属性（菜单增删主表格行时，焦点可能在顶部或底部表格）
        /// </summary>
        private void RefreshMainZoneRows()
        {
            // Points currentGrid at the main grid just long enough for RefreshZoneRows to rebuild
            // designerData.ZoneRows, then restores the grid that had focus.
            ReoGridControl grid = this.currentGrid;
            this.currentGrid = mainGrid;
            this.RefreshZoneRows();
            this.currentGrid = grid;
        }

        //更改其中某个区域的Zone
        public void ResetZoneRows(CxModel.Model.Zone zone)
        {
            // Rebuilds designerData.ZoneRows from the main sheet as RefreshZoneRows does. It also
            // points every row whose zone ID matches at the given Zone instance, so all of that
            // zone's rows share one object. The main sheet is then stored as the main workbook's
            // first sheet.
            Worksheet worksheet = mainGrid.CurrentWorksheet;
            designerData.ZoneRows.Clear();

            for (int i = 0; i < worksheet.RowCount; i++)
            {
                ZoneRow zoneRow = (ZoneRow)worksheet.Cells[i, 0].Tag;
                if (zoneRow != null)
                {
                    zoneRow.ID = i;
                    if (zoneRow.Zone?.ID == zone.ID)
                    {
                        zoneRow.Zone = zone;
                    }
                    designerData.ZoneRows.Add(zoneRow);
                }
            }
            designerData.MainWorkbook.Worksheets[0] = worksheet;
        }
        //更改行
        public void ResetWorksheet()
        {
            // Rebinds the tags on all three sheets from the designer lists by position, as on
            // load; rows beyond a list's length keep their tags.
            List<ZoneRow> zoneRows = designerData.ZoneRows;
            Worksheet worksheet = mainGrid.CurrentWorksheet;
            for (int i = 0; i < worksheet.RowCount; i++)
            {
                if (zoneRows.Count >= i + 1)
                {
                    worksheet.Cells[i, 0].Tag = zoneRows[i];
                }
            }
            #region 页头区的列表行数据
            zoneRows = designerData.TopRows;
            worksheet = topGrid.CurrentWorksheet;
            for (int i = 0; i < worksheet.RowCount; i++)
            {
                if (zoneRows.Count >= i + 1)
                {
                    worksheet.Cells[i, 0].Tag = zoneRows[i];
                }

            }
            #endregion
            #region 页脚区的列表数据
            zoneRows = designerData.FootRows;
            worksheet = footGrid.CurrentWorksheet;
            for (int i = 0; i < worksheet.RowCount; i++)
            {
                if (zoneRows.Count >= i + 1)
                {
                    worksheet.Cells[i, 0].Tag = zoneRows[i];
                }
            }
            #endregion
        }
        #endregion
        #region 报表主区域行高项目操作
        private void StartNewPage_Click(object sender, EventArgs e)
        {

            // Toggles the zone-level 从新页开始 flag of the main grid's focus row, whichever grid has
            // focus.
            Worksheet worksheet = mainGrid.CurrentWorksheet;
            Cell labelCell = worksheet.GetCell(worksheet.FocusPos.Row, 0);
            ZoneRow zoneRow = labelCell.Tag as ZoneRow;
            if (zoneRow != null)
            {
                zoneRow.Zone.从新页开始 = !zoneRow.Zone.从新页开始;
            }
        }

        private void AutoExpand_Click(object sender, EventArgs e)
        {

            // Toggles the row-level 自动扩大 flag on the focused grid's focus row; a row without a
            // ZoneRow is ignored.
            Worksheet worksheet = currentGrid.CurrentWorksheet;
            Cell labelCell = worksheet.GetCell(worksheet.FocusPos.Row, 0);
            ZoneRow zoneRow = labelCell.Tag as ZoneRow;
            if (zoneRow != null)
            {
                zoneRow.自动扩大 = !zoneRow.自动扩大;
            }
        }

        private void FillToBottom_Click(object sender, EventArgs e)
        {

            // Toggles the row-level 填充至底部 flag in the same way as AutoExpand_Click.
            Worksheet worksheet = currentGrid.CurrentWorksheet;
            Cell labelCell = worksheet.GetCell(worksheet.FocusPos.Row, 0);
            ZoneRow zoneRow = labelCell.Tag as ZoneRow;
            if (zoneRow != null)
            {
                zoneRow.填充至底部 = !zoneRow.填充至底部;
            }
        }

        private void AllowPageBreak_Click(object sender, EventArgs e)
        {
            // Toggles the zone-level 允许跨页断行 flag of the main grid's focus row.
            Worksheet worksheet = mainGrid.CurrentWorksheet;
            Cell labelCell = worksheet.GetCell(worksheet.FocusPos.Row, 0);
            ZoneRow zoneRow = labelCell.Tag as ZoneRow;
            if (zoneRow != null)
            {
                zoneRow.Zone.允许跨页断行 = !zoneRow.Zone.允许跨页断行;
            }

        }

        private void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // Before the menu shows, the four check marks are copied from the focus row's flags;
            // the zone-level marks read false when the row has no Zone. When the row has no
            // ZoneRow, the marks keep their previous state.
            Worksheet worksheet = currentGrid.CurrentWorksheet;
            Cell labelCell = worksheet.GetCell(worksheet.FocusPos.Row, 0);
            ZoneRow zoneRow = labelCell.Tag as ZoneRow;
            if (zoneRow != null)
            {
                #region 操作菜单勾选
                if (zoneRow.Zone != null && zoneRow.Zone.从新页开始)
                {
                    this.startNewPageMenuItem.Checked = true;
                }
                else
                {
                    this.startNewPageMenuItem.Checked = false;
                }
                if (zoneRow.自动扩大)
                {
                    this.autoExpandMenuItem.Checked = true;
                }
                else
                {
                    this.autoExpandMenuItem.Checked = false;
                }
                if (zoneRow.填充至底部)
                {
                    this.fillToBottomMenuItem.Checked = true;
                }
                else
                {
                    this.fillToBottomMenuItem.Checked = false;
                }
                if (zoneRow.Zone != null && zoneRow.Zone.允许跨页断行)
                {
                    this.allowPageBreakMenuItem.Checked = true;
                }
                else
                {
                    this.allowPageBreakMenuItem.Checked = false;
                }
                #endregion
            }
        }
        private void InsertRowsOrColumns_Click(object sender, EventArgs e)
        {
            // Inserts SetRowNum rows below the focus and SetColNum columns to its right. In the
            // main grid, each new row gets the label style and a new ZoneRow for the same zone and
            // type, and MergeZoneCells extends the label over all of them. In the other grids, the
            // label text is copied and MergeZoneCell is called. Every new row gets the focus row's
            // data styles and a height of 25 pixels.
            using (InsertRowOrCol insertRowOrCol = new InsertRowOrCol())
            {
                if (insertRowOrCol.ShowDialog() == DialogResult.OK)
                {
                    Worksheet worksheet = currentGrid.CurrentWorksheet;
                    if (currentGrid == mainGrid)
                    {
                        worksheet = mainGrid.CurrentWorksheet;
                    }
                    Cell cell = worksheet.Cells[worksheet.FocusPos];
                    int needRowIndex = worksheet.FocusPos.Row;
                    Cell labelCell = worksheet.Cells[needRowIndex, 0];
                    ZoneRow zoneRow = worksheet.Cells[needRowIndex, 0].Tag as ZoneRow;
                    // A focus row without a ZoneRow stops the method before anything is inserted.
                    if (zoneRow == null)
                        return;
                    int row = needRowIndex + 1;
                    string name = string.Empty;
                    if (insertRowOrCol.SetRowNum > 0)
                    {
                        if (currentGrid == mainGrid)
                        {
                            worksheet.InsertRows(row, insertRowOrCol.SetRowNum);
                            worksheet.RowHeaders[row].IsAutoHeight = false;
                            for (int i = 0; i < insertRowOrCol.SetRowNum; i++)
                            {

                                worksheet.Cells[row + i, 0].Style = worksheet.Cells[needRowIndex, 0].Style;
                                ZoneRow newRow = this.zoneHelper.AddDataRow(zoneRow.Zone, zoneRow.ZoneType);

                                worksheet.Cells[row + i, 0].Tag = newRow;
                            }
                            this.MergeZoneCells(worksheet, labelCell, true, needRowIndex, insertRowOrCol.SetRowNum);
                            worksheet.SetCellData(row, 0, name);
                            this.RefreshCurrent();
                        }
                        else
                        {

                            name = labelCell.DisplayText;
                            worksheet.InsertRows(row, insertRowOrCol.SetRowNum);
                            worksheet.Cells[row, 1].Style = worksheet.Cells[needRowIndex, 1].Style;
                            this.MergeZoneCell(worksheet, labelCell, true, needRowIndex);

                            worksheet.SetCellData(row, 0, name);
                            this.ApplyTextWrap(null);
                            for (int i = 0; i < insertRowOrCol.SetRowNum; i++)
                            {
                                worksheet.Cells[row + i, 0].Tag = this.zoneHelper.AddDataRow(zoneRow.Zone, zoneRow.ZoneType);
                            }
                            this.RefreshZoneRows();
                        }
                        for (int i = 0; i < insertRowOrCol.SetRowNum; i++)
                        {
                            for (int j = 1; j < worksheet.Columns; j++)
                            {
                                unvell.ReoGrid.ReferenceCellStyle s1 = worksheet.Cells[cell.Row, j].Style;
                                worksheet.Cells[row + i, j].Style = s1;
                            }
                            worksheet.SetRowsHeight(row + i, 1, 25);
                        }
                    }
                    // New columns copy the focus column's style, are blanked in every row, and are
                    // then sized by end mode with SetColNum as the count.
                    if (insertRowOrCol.SetColNum > 0)
                    {
                        worksheet.InsertColumns(worksheet.FocusPos.Col + 1, insertRowOrCol.SetColNum);
                        worksheet.GetColumnHeader(worksheet.FocusPos.Col + 1).Text = "";
                        for (int i = 0; i < insertRowOrCol.SetColNum; i++)
                        {
                            for (int j = 0; j < worksheet.RowCount; j++)
                            {
                                unvell.ReoGrid.ReferenceCellStyle s1 = worksheet.Cells[j, cell.Column].Style;
                                worksheet.Cells[j, cell.Column + i + 1].Style = s1;
                                worksheet.SetCellData(j, cell.Column + i + 1, "");
                            }
                        }
                        this.AdjustColumnWidths(worksheet, "end", insertRowOrCol.SetColNum);

                    }
                }
            }
        }

        /// <summary>
        /// Adding inserts a row at 0 with its own Zone (自动扩大 set) and a PageHeaderRow ZoneRow,
        /// renumbers the main list and fixes the row at 25 pixels. Removing proceeds only when row
        /// 0 carries the 行号跨页头 label. It then deletes from the end of that row's merged block up to
        /// row 0, or only row 0 when it is not merged.
        /// </summary>
        public void SetPageHeaderRow(bool isAdd)
        {
            Worksheet worksheet = mainGrid.CurrentWorksheet;
            if (isAdd)
            {
                CxModel.Model.Zone zone = new CxModel.Model.Zone { 自动扩大 = true };
                ZoneRow zoneRow = this.zoneHelper.AddDataRow(zone, ZoneType.PageHeaderRow);

                worksheet.InsertRows(0, 1);
                worksheet.RowHeaders[0].IsAutoHeight = false;
                worksheet.Cells[0, 0].Tag = zoneRow;
                worksheet.SetCellData(0, 0, "行号跨页头");


                this.RefreshMainZoneRows();//刷新行列属性
                this.ApplyTextWrap(mainGrid);
                worksheet.SetRowsHeight(0, 1, 25);
            }
            else
            {
                string text = worksheet.GetCellData(0, 0)?.ToString();
                if (text != "行号跨页头")
                {
                    return;
                }
                Cell firstCell = worksheet.Cells[0, 0];
                Cell mergedCell = worksheet.GetMergedCellOfRange(firstCell);
                if (firstCell.InsideMergedRange)
                {
                    for (int i = mergedCell.PositionAsRange.EndRow; i >= 0; i--)
                    {
                        worksheet.DeleteRows(i, 1);
                    }
                }
                else
                {
                    worksheet.DeleteRows(0, 1);
                }
                this.RefreshMainZoneRows();
            }
        }
        /// <summary>
        /// 增加页码行
        /// </summary>
        /// <param name="isAdd"></param>
        public void SetPageCountRow(bool isAdd)
        {
            Worksheet worksheet = mainGrid.CurrentWorksheet;
            string text = string.Empty;
            int Index;
            bool Ishas = false;
            if (isAdd)
            {
                // Index stays 0 when no total-row label is found, and 0 then means append at the
                // end. An existing page-count label stops the scan and the method returns without
                // adding a second one. With the total-row label on row 7, the new row is inserted
                // at 7 and the total row moves to 8.
                Index = 0;

                CxModel.Model.Zone zone = new CxModel.Model.Zone { 自动扩大 = true };
                ZoneRow zoneRow = this.zoneHelper.AddDataRow(zone, ZoneType.PageRow);
                for (int i = 0; i < worksheet.RowCount; i++)
                {
                    text = worksheet.GetCellData(i, 0)?.ToString();
                    if (text == "表格页计行")
                    {
                        Ishas = true;
                        break;
                    }
                    else if (text == "表格总计行")
                    {
                        Index = i;
                        break;
                    }
                }
                if (Ishas) { return; }
                int AddRowIndex = 0;
                if (Index == 0)
                {
                    AddRowIndex = worksheet.RowCount;
                    worksheet.AppendRows(1);
                }
                else
                {
                    AddRowIndex = Index;
                    worksheet.InsertRows(AddRowIndex, 1);
                }
                worksheet.RowHeaders[AddRowIndex].IsAutoHeight = false;
                worksheet.Cells[AddRowIndex, 0].Tag = zoneRow;
                worksheet.SetCellData(AddRowIndex, 0, "表格页计行");
                this.RefreshMainZoneRows();
                this.ApplyTextWrap(mainGrid);
                worksheet.SetRowsHeight(AddRowIndex, 1, 25);
            }
            else
            {
                // Removal deletes by ZoneRow.ID in descending order, so earlier deletions do not
                // shift rows still to delete; the IDs must match the current rows.
                IOrderedEnumerable<ZoneRow> list = designerData.ZoneRows.Where(x => x.ZoneType == ZoneType.PageRow).OrderByDescending(x => x.ID);
                foreach (ZoneRow item in list)
                {
                    worksheet.DeleteRows(item.ID, 1);
                }
                this.RefreshMainZoneRows();
            }
        }
        /// <summary>
        /// 增加及删除是否有总记行
        /// </summary>
        /// <param name="isAdd"></param>
        public void SetTableCountRow(bool isAdd)
        {
            Worksheet worksheet = mainGrid.CurrentWorksheet;
            string text = string.Empty;
            if (isAdd)
            {
                // The total row is always appended at the very end, with a fresh Zone and a
                // TableRow ZoneRow; removal works like SetPageCountRow's.
                int AddRowIndex = worksheet.RowCount;
                worksheet.AppendRows(1);
                worksheet.RowHeaders[AddRowIndex].IsAutoHeight = false;
                worksheet.Cells[AddRowIndex, 0].Tag = this.zoneHelper.AddDataRow(new CxModel.Model.Zone { 自动扩大 = true }, ZoneType.TableRow);
                worksheet.SetCellData(AddRowIndex, 0, "表格总计行");
                this.RefreshMainZoneRows();
                this.ApplyTextWrap(mainGrid);
                worksheet.SetRowsHeight(AddRowIndex, 1, 25);
            }
            else
            {
                IOrderedEnumerable<ZoneRow> list = designerData.ZoneRows.Where(x => x.ZoneType == ZoneType.TableRow).OrderByDescending(x => x.ID);
                foreach (ZoneRow item in list)
                {
                    worksheet.DeleteRows(item.ID, 1);
                }
                this.RefreshMainZoneRows();
            }
        }
        /// <summary>
        /// 增加及删除报表标题
        /// </summary>
        /// <param name="isAdd"></param>
        public void SetTitleRow(bool isAdd)
        {
            // Adding inserts a 120-pixel row at 0 and merges columns 1 to the last in that row. It
            // styles the row bold at 20 points and centred, refits the control, and lets
            // RefreshTopRows give the row a HeadRow ZoneRow. Removing finds the first row with the
            // head label and deletes as many rows as its merged label covers, or only that row.
            Worksheet worksheet = topGrid.CurrentWorksheet;
            if (isAdd)
            {
                worksheet.InsertRows(0, 1);
                worksheet.SetCellData(0, 0, "表格页头行");
                this.ApplyTextWrap(topGrid);
                worksheet.SetRowsHeight(0, 1, 120);
                RangePosition range = new RangePosition(0, 1, 1, worksheet.ColumnCount - 1);
                worksheet.Ranges[range].Merge();
                unvell.ReoGrid.ReferenceCellStyle s1 = worksheet.Cells[0, 1].Style;
                s1.Bold = true;
                s1.FontSize = 20;
                s1.FontName = "宋体";
                s1.VAlign = ReoGridVerAlign.Middle;
                s1.HAlign = ReoGridHorAlign.Center;
                this.TopRowsHeightChanged(worksheet, null);
                this.RefreshTopRows(ZoneType.HeadRow);
            }
            else
            {
                int row = -1;
                for (int i = 0; i < worksheet.RowCount; i++)
                {
                    string text = (worksheet.GetCellData(i, 0) ?? "").ToString();
                    if ((text ?? "") == "表格页头行")
                    {
                        row = i;
                        break;
                    }
                }
                if (row > -1)
                {
                    Cell labelCell = worksheet.Cells[row, 0];
                    Cell mergedCell = worksheet.GetMergedCellOfRange(labelCell);
                    if (labelCell.InsideMergedRange)
                    {
                        worksheet.DeleteRows(row, mergedCell.PositionAsRange.Rows);
                    }
                    else
                    {
                        worksheet.DeleteRows(row, 1);
                    }
                    this.RefreshTopRows(ZoneType.HeadRow);
                }
            }
        }
        /// <summary>
        /// 增加及删除页面行
        /// </summary>
        /// <param name="isAdd"></param>
        public void SetPageTopRow(bool isAdd)
        {
            // Adding appends a 25-pixel row with the page-row label and a right-aligned 9-point
            // text in the last column, then tags the row as PageBrowsRow. Removing deletes the
            // first such row together with the rest of its merged label block, bottom-up.
            Worksheet worksheet = topGrid.CurrentWorksheet;
            int row = -1;
            if (isAdd)
            {
                worksheet.AppendRows(1);
                row = worksheet.RowCount - 1;
                worksheet.SetCellData(row, 0, "表格页面行");
                this.ApplyTextWrap(topGrid);
                worksheet.SetRowsHeight(row, 1, 25);
                worksheet.SetCellData(row, worksheet.ColumnCount - 1, "顶部页面 第 [#] 页");
                unvell.ReoGrid.ReferenceCellStyle s1 = worksheet.Cells[row, worksheet.ColumnCount - 1].Style;
                s1.FontSize = 9;
                s1.FontName = "宋体";
                s1.VAlign = ReoGridVerAlign.Middle;
                s1.HAlign = ReoGridHorAlign.Right;
                this.TopRowsHeightChanged(worksheet, null);
                this.RefreshTopRows(ZoneType.PageBrowsRow);
            }
            else
            {
                for (int i = 0; i < worksheet.RowCount; i++)
                {
                    string text = (worksheet.GetCellData(i, 0) ?? "").ToString();
                    if (text == "表格页面行")
                    {
                        row = i;
                        break;
                    }
                }
                if (row > -1)
                {
                    int index = row;
                    Cell labelCell = worksheet.Cells[row, 0];
                    Cell mergedCell = worksheet.GetMergedCellOfRange(labelCell);
                    if (labelCell.InsideMergedRange)
                    {
                        index = mergedCell.PositionAsRange.EndPos.Row;
                    }
                    for (int i = index; i >= row; i--)
                    {
                        worksheet.DeleteRows(i, 1);
                    }
                    this.RefreshTopRows(ZoneType.PageBrowsRow);
                }
            }
        }

        /// <summary>
        /// 顶部表格增删行后：新行挂上行对象，TopRows 按行号重建（导出按行号查找）
        /// </summary>
        /// <param name="zoneType">新行的行类型</param>
        private void RefreshTopRows(ZoneType zoneType)
        {
            // Unlike RefreshZoneRows, this leaves every row with a ZoneRow: untagged rows get a
            // new one of the given type. TopRows then has exactly one entry per row, in row order,
            // with each ID equal to its index.
            Worksheet worksheet = topGrid.CurrentWorksheet;
            designerData.TopRows.Clear();
            for (int i = 0; i < worksheet.RowCount; i++)
            {
                ZoneRow zoneRow = worksheet.Cells[i, 0].Tag as ZoneRow ?? new ZoneRow { ZoneType = zoneType };
                zoneRow.ID = i;
                worksheet.Cells[i, 0].Tag = zoneRow;
                designerData.TopRows.Add(zoneRow);
            }
        }
        #endregion
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Disposes the container, and with it the context menu strip, before the base form
            // cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.insertColumnLeftMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertColumnRightMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteColumnMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.insertRowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mergeRowBelowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteSelectedRowsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator2 = new System.Windows.Forms.ToolStripSeparator();
            this.insertRowsOrColumnsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator3 = new System.Windows.Forms.ToolStripSeparator();
            this.resetWidthMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator4 = new System.Windows.Forms.ToolStripSeparator();
            this.addParentZoneMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addChildZoneMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addSiblingZoneMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startNewPageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoExpandMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allowPageBreakMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator5 = new System.Windows.Forms.ToolStripSeparator();
            this.removeRowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editSourceMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator6 = new System.Windows.Forms.ToolStripSeparator();
            this.propertiesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel = new System.Windows.Forms.Panel();
            this.fillToBottomMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            //
            // _contextMenuStrip
            //
            this.contextMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertColumnLeftMenuItem,
            this.insertColumnRightMenuItem,
            this.deleteColumnMenuItem,
            this.separator1,
            this.insertRowMenuItem,
            this.mergeRowBelowMenuItem,
            this.deleteSelectedRowsMenuItem,
            this.separator2,
            this.insertRowsOrColumnsMenuItem,
            this.separator3,
            this.resetWidthMenuItem,
            this.separator4,
            this.addParentZoneMenuItem,
            this.addChildZoneMenuItem,
            this.addSiblingZoneMenuItem,
            this.startNewPageMenuItem,
            this.autoExpandMenuItem,
            this.fillToBottomMenuItem,
            this.allowPageBreakMenuItem,
            this.separator5,
            this.removeRowMenuItem,
            this.editSourceMenuItem,
            this.separator6,
            this.propertiesMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip1";
            this.contextMenuStrip.Size = new System.Drawing.Size(181, 458);
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStrip_Opening);
            //
            // toolStripMenuItem4
            //
            this.insertColumnLeftMenuItem.Name = "toolStripMenuItem4";
            this.insertColumnLeftMenuItem.Size = new System.Drawing.Size(180, 22);
            this.insertColumnLeftMenuItem.Text = "向左插入列";
            this.insertColumnLeftMenuItem.Click += new System.EventHandler(this.InsertColumnLeft_Click);
            //
            // toolStripMenuItem5
            //
            this.insertColumnRightMenuItem.Name = "toolStripMenuItem5";
            this.insertColumnRightMenuItem.Size = new System.Drawing.Size(180, 22);
            this.insertColumnRightMenuItem.Text = "向右插入列";
            this.insertColumnRightMenuItem.Click += new System.EventHandler(this.InsertColumnRight_Click);
            //
            // toolStripMenuItem6
            //
            this.deleteColumnMenuItem.Name = "toolStripMenuItem6";
            this.deleteColumnMenuItem.Size = new System.Drawing.Size(180, 22);
            this.deleteColumnMenuItem.Text = "删除此列";
            this.deleteColumnMenuItem.Click += new System.EventHandler(this.DeleteColumn_Click);
            //
            // toolStripSeparator3
            //
            this.separator1.Name = "toolStripSeparator3";
            this.separator1.Size = new System.Drawing.Size(177, 6);
            //
            // toolStripMenuItem1
            //
            this.insertRowMenuItem.Name = "toolStripMenuItem1";
            this.insertRowMenuItem.Size = new System.Drawing.Size(180, 22);
            this.insertRowMenuItem.Text = "下方插入空行";
            this.insertRowMenuItem.Click += new System.EventHandler(this.InsertRow_Click);
            //
            // toolStripMenuItem2
            //
            this.mergeRowBelowMenuItem.Name = "toolStripMenuItem2";
            this.mergeRowBelowMenuItem.Size = new System.Drawing.Size(180, 22);
            this.mergeRowBelowMenuItem.Text = "合并下方行";
            this.mergeRowBelowMenuItem.Click += new System.EventHandler(this.MergeRowBelow_Click);
            //
            // toolStripMenuItem3
            //
            this.deleteSelectedRowsMenuItem.Name = "toolStripMenuItem3";
            this.deleteSelectedRowsMenuItem.Size = new System.Drawing.Size(180, 22);
            this.deleteSelectedRowsMenuItem.Text = "删除选区行";
            this.deleteSelectedRowsMenuItem.Click += new System.EventHandler(this.DeleteSelectedRows_Click);
            //
            // toolStripSeparator2
            //
            this.separator2.Name = "toolStripSeparator2";
            this.separator2.Size = new System.Drawing.Size(177, 6);
            //
            // toolStripMenuItem9
            //
            this.insertRowsOrColumnsMenuItem.Name = "toolStripMenuItem9";
            this.insertRowsOrColumnsMenuItem.Size = new System.Drawing.Size(180, 22);
            this.insertRowsOrColumnsMenuItem.Text = "自动排列列宽";
            this.insertRowsOrColumnsMenuItem.Click += new System.EventHandler(this.InsertRowsOrColumns_Click);
            //
            // toolStripSeparator7
            //
            this.separator3.Name = "toolStripSeparator7";
            this.separator3.Size = new System.Drawing.Size(177, 6);
            //
            // toolStripMenuItem20
            //
            this.resetWidthMenuItem.Name = "toolStripMenuItem20";
            this.resetWidthMenuItem.Size = new System.Drawing.Size(180, 22);
            this.resetWidthMenuItem.Text = "设置文档宽度";
            this.resetWidthMenuItem.Click += new System.EventHandler(this.ResetWidth_Click);
            //
            // toolStripSeparator9
            //
            this.separator4.Name = "toolStripSeparator9";
            this.separator4.Size = new System.Drawing.Size(177, 6);
            //
            // toolStripMenuItem17
            //
            this.addParentZoneMenuItem.Name = "toolStripMenuItem17";
            this.addParentZoneMenuItem.Size = new System.Drawing.Size(180, 22);
            this.addParentZoneMenuItem.Text = "增加父级节点";
            this.addParentZoneMenuItem.Click += new System.EventHandler(this.AddParentZone_Click);
            //
            // toolStripMenuItem18
            //
            this.addChildZoneMenuItem.Name = "toolStripMenuItem18";
            this.addChildZoneMenuItem.Size = new System.Drawing.Size(180, 22);
            this.addChildZoneMenuItem.Text = "增加子级节点";
            this.addChildZoneMenuItem.Click += new System.EventHandler(this.AddChildZone_Click);
            //
            // toolStripMenuItem19
            //
            this.addSiblingZoneMenuItem.Name = "toolStripMenuItem19";
            this.addSiblingZoneMenuItem.Size = new System.Drawing.Size(180, 22);
            this.addSiblingZoneMenuItem.Text = "增加同级节点";
            this.addSiblingZoneMenuItem.Click += new System.EventHandler(this.AddSameLevelZone_Click);
            //
            // toolStripMenuItem21
            //
            this.startNewPageMenuItem.Name = "toolStripMenuItem21";
            this.startNewPageMenuItem.Size = new System.Drawing.Size(180, 22);
            this.startNewPageMenuItem.Text = "从新页开始";
            this.startNewPageMenuItem.Click += new System.EventHandler(this.StartNewPage_Click);
            //
            // toolStripMenuItem24
            //
            this.autoExpandMenuItem.Name = "toolStripMenuItem24";
            this.autoExpandMenuItem.Size = new System.Drawing.Size(180, 22);
            this.autoExpandMenuItem.Text = "自动扩大行高";
            this.autoExpandMenuItem.Click += new System.EventHandler(this.AutoExpand_Click);
            //
            // toolStripMenuItem26
            //
            this.allowPageBreakMenuItem.Name = "toolStripMenuItem26";
            this.allowPageBreakMenuItem.Size = new System.Drawing.Size(180, 22);
            this.allowPageBreakMenuItem.Text = "允许跨页断行";
            this.allowPageBreakMenuItem.Click += new System.EventHandler(this.AllowPageBreak_Click);
            //
            // toolStripSeparator12
            //
            this.separator5.Name = "toolStripSeparator12";
            this.separator5.Size = new System.Drawing.Size(177, 6);
            //
            // toolStripMenuItem27
            //
            this.removeRowMenuItem.Name = "toolStripMenuItem27";
            this.removeRowMenuItem.Size = new System.Drawing.Size(180, 22);
            this.removeRowMenuItem.Text = "数据源设置";
            this.removeRowMenuItem.Click += new System.EventHandler(this.RemoveRow_Click);
            //
            // toolStripMenuItem28
            //
            this.editSourceMenuItem.Name = "toolStripMenuItem28";
            this.editSourceMenuItem.Size = new System.Drawing.Size(180, 22);
            this.editSourceMenuItem.Text = "编辑数据源";
            this.editSourceMenuItem.Click += new System.EventHandler(this.EditSource_Click);
            //
            // toolStripSeparator13
            //
            this.separator6.Name = "toolStripSeparator13";
            this.separator6.Size = new System.Drawing.Size(177, 6);
            //
            // toolStripMenuItem29
            //
            this.propertiesMenuItem.Name = "toolStripMenuItem29";
            this.propertiesMenuItem.Size = new System.Drawing.Size(180, 22);
            this.propertiesMenuItem.Text = "起始行对象设置";
            this.propertiesMenuItem.Click += new System.EventHandler(this.Properties_Click);
            //
            // panel1
            //
            this.panel.AutoScroll = true;
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel1";
            this.panel.Size = new System.Drawing.Size(976, 779);
            this.panel.TabIndex = 3;
            //
            // toolStripMenuItem25
            //
            this.fillToBottomMenuItem.Name = "toolStripMenuItem25";
            this.fillToBottomMenuItem.Size = new System.Drawing.Size(180, 22);
            this.fillToBottomMenuItem.Text = "填充至报表底部";
            this.fillToBottomMenuItem.Click += new System.EventHandler(this.FillToBottom_Click);
            //
            // DesignerForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(976, 779);
            this.Controls.Add(this.panel);
            this.Name = "DesignerForm";
            this.Text = "表格设计";
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Container given to the context menu strip in InitializeComponent; it is the only
        /// component constructed with it.
        /// </summary>
        private IContainer components;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        /// <summary>
        /// Hosts the three grids; the constructor moves it into the caller's tab page.
        /// </summary>
        private System.Windows.Forms.Panel panel;
        /// <summary>
        /// Shared by all three grids as the cell, row-header and column-header menu; its Opening
        /// handler syncs the check marks.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem insertColumnLeftMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertColumnRightMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteColumnMenuItem;
        private System.Windows.Forms.ToolStripSeparator separator1;
        private System.Windows.Forms.ToolStripMenuItem insertRowMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mergeRowBelowMenuItem;
        /// <summary>
        /// Enabled only when the clicked row's label sits in a merged block of more than one row.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem deleteSelectedRowsMenuItem;
        private System.Windows.Forms.ToolStripSeparator separator2;
        private System.Windows.Forms.ToolStripMenuItem resetWidthMenuItem;
        private System.Windows.Forms.ToolStripSeparator separator4;
        private System.Windows.Forms.ToolStripMenuItem addParentZoneMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addChildZoneMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addSiblingZoneMenuItem;
        private System.Windows.Forms.ToolStripSeparator separator5;
        /// <summary>
        /// Bound to RemoveRow_Click; UpdateContextMenuState turns it off outside the main grid.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem removeRowMenuItem;
        /// <summary>
        /// Bound to EditSource_Click; turned off in the top and foot grids for rows without a
        /// source name.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem editSourceMenuItem;
        private System.Windows.Forms.ToolStripSeparator separator6;
        private System.Windows.Forms.ToolStripMenuItem propertiesMenuItem;
        /// <summary>
        /// Check state follows the focus row's zone flag and is set in ContextMenuStrip_Opening.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem startNewPageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem autoExpandMenuItem;
        private System.Windows.Forms.ToolStripMenuItem allowPageBreakMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertRowsOrColumnsMenuItem;
        private System.Windows.Forms.ToolStripSeparator separator3;
        private System.Windows.Forms.ToolStripMenuItem fillToBottomMenuItem;
    }
}
