// Small stand-in for the ReoGrid library, written for CxReportDesigner from its callers.
// The grid control: paints the current worksheet, selects cells, raises the cell events,
// shows context menus, edits cells in place and opens dropdown cells.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using unvell.ReoGrid.CellTypes;
using unvell.ReoGrid.Interaction;

namespace unvell.ReoGrid
{
    /// <summary>Shows and edits the first worksheet of a workbook.</summary>
    public class ReoGridControl : ScrollableControl
    {
        private const int ColumnHeaderHeight = 20, DropdownButtonWidth = 16, ResizeGrip = 3;
        private const int WM_CONTEXTMENU = 0x007B;

        private IWorkbook workbook;
        private Worksheet shownSheet;
        private readonly Dictionary<string, Font> fonts = new Dictionary<string, Font>();
        private Bitmap backBuffer;

        // mouse state
        private bool selecting;
        private CellPosition hoverPos = new CellPosition(-1, -1);
        private int resizingCol = -1, resizingRow = -1;

        // in-place editor
        private TextBox editor;
        private CellPosition editPos;

        public ReoGridControl()
        {
            // own back buffer: Mono's OptimizedDoubleBuffer can crash in its finalizer at process exit
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = Color.White;
            AutoScroll = true;
            AttachWorkbook(new MemoryWorkbook());
        }

        #region Workbook
        /// <summary>A workbook with one empty worksheet and no control.</summary>
        public static IWorkbook CreateMemoryWorkbook() => new MemoryWorkbook();

        /// <summary>Makes this control show <paramref name="wb"/>: afterwards <see cref="Worksheets"/> is wb.Worksheets
        /// (the same collection and worksheet objects).</summary>
        public void AttachWorkbook(IWorkbook wb)
        {
            if (wb == null) throw new ArgumentNullException(nameof(wb));
            if (workbook != null) workbook.Worksheets.Changed -= Worksheets_Changed;
            workbook = wb;
            workbook.Worksheets.Changed += Worksheets_Changed;
            Worksheets_Changed(this, EventArgs.Empty);
        }

        public WorksheetCollection Worksheets => workbook.Worksheets;

        /// <summary>
        /// This stub always shows the first worksheet and gives no setter, unlike ReoGrid, where
        /// CurrentWorksheet can be set to switch the sheet the control shows.
        /// </summary>
        public Worksheet CurrentWorksheet => workbook.Worksheets.Count > 0 ? workbook.Worksheets[0] : null;

        private void Worksheets_Changed(object sender, EventArgs e)
        {
            var sheet = CurrentWorksheet;
            if (sheet == shownSheet) return;
            EndEditCore(EndEditReason.NormalFinish);
            if (shownSheet != null)
            {
                shownSheet.Changed -= Sheet_Changed;
                if (shownSheet.EndEditHandler == (Func<EndEditReason, bool>)EndEditCore) shownSheet.EndEditHandler = null;
            }
            shownSheet = sheet;
            if (sheet != null)
            {
                sheet.Changed += Sheet_Changed;
                sheet.EndEditHandler = EndEditCore;
            }
            Sheet_Changed(this, EventArgs.Empty);
        }

        private void Sheet_Changed(object sender, EventArgs e)
        {
            UpdateScrollSize();
            Invalidate();
        }

        /// <summary>
        /// This stub ignores both arguments, unlike ReoGrid, which turns the given workbook setting
        /// on or off.
        /// </summary>
        public void SetSettings(WorkbookSettings settings, bool value) { }
        #endregion

        #region Designer-set properties (no visible effect here)
        public ContextMenuStrip ColumnHeaderContextMenuStrip { get; set; }
        public ContextMenuStrip RowHeaderContextMenuStrip { get; set; }
        public ContextMenuStrip LeadHeaderContextMenuStrip { get; set; }
        public ContextMenuStrip SheetTabContextMenuStrip { get; set; }
        public string Script { get; set; }
        /// <summary>
        /// These sheet tab settings are only stored and draw nothing in this stub, unlike ReoGrid,
        /// which shows or hides its sheet tab bar and new-sheet button with them.
        /// </summary>
        public bool SheetTabNewButtonVisible { get; set; }
        public bool SheetTabVisible { get; set; }
        public bool ShowScrollEndSpacing { get; set; }
        public int SheetTabWidth { get; set; }
        #endregion

        #region Layout
        private bool ShowHeaders => shownSheet != null && shownSheet.HasSettings(WorksheetSettings.View_ShowHeaders);
        private int LeftOffset => ShowHeaders ? shownSheet.RowHeaderWidth : 0;
        private int TopOffset => ShowHeaders ? ColumnHeaderHeight : 0;
        private Point ScrollOffset => AutoScrollPosition; // negative offsets

        private int ColX(int col)
        {
            int x = LeftOffset + ScrollOffset.X;
            for (int c = 0; c < col; c++) x += shownSheet.GetColumnWidth(c);
            return x;
        }

        private int RowY(int row)
        {
            int y = TopOffset + ScrollOffset.Y;
            for (int r = 0; r < row; r++) y += shownSheet.GetRowHeight(r);
            return y;
        }

        /// <summary>Client rectangle of a range.</summary>
        private Rectangle RangeBounds(RangePosition r)
        {
            int x = ColX(r.Col), y = RowY(r.Row), w = 0, h = 0;
            for (int c = r.Col; c <= r.EndCol; c++) w += shownSheet.GetColumnWidth(c);
            for (int i = r.Row; i <= r.EndRow; i++) h += shownSheet.GetRowHeight(i);
            return new Rectangle(x, y, w, h);
        }

        /// <summary>Client rectangle of a cell, the whole merge for a merged cell.</summary>
        private Rectangle CellBounds(int row, int col)
        {
            var m = shownSheet.FindMerge(row, col);
            return RangeBounds(m ?? new RangePosition(row, col, 1, 1));
        }

        private void UpdateScrollSize()
        {
            if (shownSheet == null) return;
            int w = LeftOffset, h = TopOffset;
            for (int c = 0; c < shownSheet.ColumnCount; c++) w += shownSheet.GetColumnWidth(c);
            for (int r = 0; r < shownSheet.RowCount; r++) h += shownSheet.GetRowHeight(r);
            var size = new Size(w + 1, h + 1);
            if (AutoScrollMinSize != size) AutoScrollMinSize = size;
        }

        private enum HitArea { None, Cell, ColumnHeader, RowHeader, Lead }

        /// <summary>What is under a client point; row/col -1 when outside.</summary>
        private HitArea HitTest(Point p, out int row, out int col)
        {
            row = col = -1;
            if (shownSheet == null) return HitArea.None;
            int x = LeftOffset + ScrollOffset.X;
            for (int c = 0; c < shownSheet.ColumnCount; c++)
            {
                int w = shownSheet.GetColumnWidth(c);
                if (p.X >= x && p.X < x + w) { col = c; break; }
                x += w;
            }
            int y = TopOffset + ScrollOffset.Y;
            for (int r = 0; r < shownSheet.RowCount; r++)
            {
                int h = shownSheet.GetRowHeight(r);
                if (p.Y >= y && p.Y < y + h) { row = r; break; }
                y += h;
            }
            if (ShowHeaders)
            {
                bool inColHeader = p.Y < TopOffset, inRowHeader = p.X < LeftOffset;
                if (inColHeader && inRowHeader) return HitArea.Lead;
                if (inColHeader) return col >= 0 ? HitArea.ColumnHeader : HitArea.None;
                if (inRowHeader) return row >= 0 ? HitArea.RowHeader : HitArea.None;
            }
            return row >= 0 && col >= 0 ? HitArea.Cell : HitArea.None;
        }

        /// <summary>Column whose right edge is near x in the column header, or -1.</summary>
        private int ColumnResizeAt(Point p)
        {
            if (!ShowHeaders || p.Y >= TopOffset) return -1;
            for (int c = 0; c < shownSheet.ColumnCount; c++)
                if (Math.Abs(p.X - (ColX(c) + shownSheet.GetColumnWidth(c))) <= ResizeGrip) return c;
            return -1;
        }

        private int RowResizeAt(Point p)
        {
            if (!ShowHeaders || p.X >= LeftOffset) return -1;
            for (int r = 0; r < shownSheet.RowCount; r++)
                if (Math.Abs(p.Y - (RowY(r) + shownSheet.GetRowHeight(r))) <= ResizeGrip) return r;
            return -1;
        }
        #endregion

        #region Painting
        private Font GetFont(ReferenceCellStyle s)
        {
            var fs = FontStyle.Regular;
            if (s.Bold) fs |= FontStyle.Bold;
            if (s.Italic) fs |= FontStyle.Italic;
            if (s.Underline) fs |= FontStyle.Underline;
            string key = s.FontName + "|" + s.FontSize + "|" + (int)fs;
            if (!fonts.TryGetValue(key, out var f))
            {
                try { f = new Font(s.FontName, s.FontSize, fs); }
                catch (ArgumentException) { f = new Font(FontFamily.GenericSansSerif, s.FontSize, fs); }
                fonts[key] = f;
            }
            return f;
        }

        protected override void OnPaintBackground(PaintEventArgs e) { }

        protected override void OnPaint(PaintEventArgs e)
        {
            var size = ClientSize;
            if (size.Width <= 0 || size.Height <= 0) return;
            if (backBuffer == null || backBuffer.Size != size)
            {
                backBuffer?.Dispose();
                backBuffer = new Bitmap(size.Width, size.Height);
            }
            using (var g = Graphics.FromImage(backBuffer)) Render(g, new Rectangle(Point.Empty, size));
            e.Graphics.DrawImage(backBuffer, e.ClipRectangle, e.ClipRectangle, GraphicsUnit.Pixel);
            base.OnPaint(e);
        }

        private void Render(Graphics g, Rectangle clip)
        {
            g.Clear(BackColor);
            var sheet = shownSheet;
            if (sheet == null) return;

            using (var gridPen = new Pen(Color.FromArgb(218, 220, 224)))
            using (var textBrush = new SolidBrush(ForeColor))
            {
                // cells: grid lines and text
                var xs = new int[sheet.ColumnCount];
                for (int c = 0, x = ColX(0); c < xs.Length; x += sheet.GetColumnWidth(c), c++) xs[c] = x;
                for (int r = 0, y = RowY(0); r < sheet.RowCount; y += sheet.GetRowHeight(r), r++)
                {
                    int h = sheet.GetRowHeight(r);
                    if (y > clip.Bottom) break;
                    for (int c = 0; c < sheet.ColumnCount; c++)
                    {
                        var m = sheet.FindMerge(r, c);
                        if (m.HasValue && (m.Value.Row != r || m.Value.Col != c))
                        {
                            // a covered cell: paint with its merge when the merge's top-left is scrolled away
                            continue;
                        }
                        var b = m.HasValue ? RangeBounds(m.Value) : new Rectangle(xs[c], y, sheet.GetColumnWidth(c), h);
                        if (b.Right < clip.Left || b.Left > clip.Right || b.Bottom < clip.Top) continue;
                        g.DrawRectangle(gridPen, b.X, b.Y, b.Width, b.Height);
                        var cell = sheet.GetCell(r, c);
                        if (cell == null) continue;
                        DrawCellText(g, cell, b, textBrush);
                        if (cell.Body is DropdownCell) DrawDropdownButton(g, b);
                    }
                }
                // borders
                foreach (var cell in sheet.Cells) DrawCellBorders(g, cell);
            }

            // selection
            var sel = RangeBounds(sheet.SelectionRange);
            if (!sheet.SelectionRange.IsSingleCell)
                using (var fill = new SolidBrush(Color.FromArgb(40, 0, 120, 215))) g.FillRectangle(fill, sel);
            using (var selPen = new Pen(Color.FromArgb(0, 120, 215), 2)) g.DrawRectangle(selPen, sel.X, sel.Y, sel.Width - 1, sel.Height - 1);

            if (ShowHeaders) DrawHeaders(g, sheet);
        }

        private void DrawCellText(Graphics g, Cell cell, Rectangle b, Brush brush)
        {
            string text = cell.DisplayText;
            if (text.Length == 0) return;
            var s = cell.Style;
            using (var sf = new StringFormat())
            {
                var h = s.HAlign;
                if (h == ReoGridHorAlign.General) h = cell.Data is string || cell.Data == null ? ReoGridHorAlign.Left : ReoGridHorAlign.Right;
                sf.Alignment = h == ReoGridHorAlign.Center ? StringAlignment.Center : h == ReoGridHorAlign.Right ? StringAlignment.Far : StringAlignment.Near;
                sf.LineAlignment = s.VAlign == ReoGridVerAlign.Top ? StringAlignment.Near
                    : s.VAlign == ReoGridVerAlign.Bottom ? StringAlignment.Far : StringAlignment.Center;
                if (s.TextWrap == TextWrapMode.NoWrap) sf.FormatFlags |= StringFormatFlags.NoWrap;
                sf.Trimming = StringTrimming.None;
                int indent = s.Indent * 8;
                var rect = new RectangleF(b.X + 2 + indent, b.Y + 1, Math.Max(1, b.Width - 4 - indent), Math.Max(1, b.Height - 2));
                if (cell.Body is DropdownCell) rect.Width = Math.Max(1, rect.Width - DropdownButtonWidth);
                var state = g.Save();
                g.SetClip(b);
                g.DrawString(text, GetFont(s), brush, rect, sf);
                g.Restore(state);
            }
        }

        private static Rectangle DropdownButtonBounds(Rectangle cellBounds) =>
            new Rectangle(cellBounds.Right - DropdownButtonWidth, cellBounds.Y + 1, DropdownButtonWidth - 1, Math.Max(1, cellBounds.Height - 2));

        private static void DrawDropdownButton(Graphics g, Rectangle cellBounds)
        {
            var r = DropdownButtonBounds(cellBounds);
            g.FillRectangle(SystemBrushes.Control, r);
            g.DrawRectangle(SystemPens.ControlDark, r);
            int cx = r.X + r.Width / 2, cy = r.Y + r.Height / 2;
            g.FillPolygon(Brushes.Black, new[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 2) });
        }

        private void DrawCellBorders(Graphics g, Cell cell)
        {
            if (cell.borderTop.Style == BorderLineStyle.None && cell.borderBottom.Style == BorderLineStyle.None
                && cell.borderLeft.Style == BorderLineStyle.None && cell.borderRight.Style == BorderLineStyle.None) return;
            var b = new Rectangle(ColX(cell.Column), RowY(cell.Row), shownSheet.GetColumnWidth(cell.Column), shownSheet.GetRowHeight(cell.Row));
            DrawBorder(g, cell.borderTop, b.Left, b.Top, b.Right, b.Top);
            DrawBorder(g, cell.borderBottom, b.Left, b.Bottom, b.Right, b.Bottom);
            DrawBorder(g, cell.borderLeft, b.Left, b.Top, b.Left, b.Bottom);
            DrawBorder(g, cell.borderRight, b.Right, b.Top, b.Right, b.Bottom);
        }

        private static void DrawBorder(Graphics g, RangeBorderStyle s, int x1, int y1, int x2, int y2)
        {
            if (s.Style == BorderLineStyle.None) return;
            var color = s.Color.IsEmpty || s.Color.A == 0 ? Color.Black : s.Color;
            using (var pen = new Pen(color)) g.DrawLine(pen, x1, y1, x2, y2);
        }

        private void DrawHeaders(Graphics g, Worksheet sheet)
        {
            using (var back = new SolidBrush(SystemColors.Control))
            using (var sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, FormatFlags = StringFormatFlags.NoWrap })
            {
                var font = Font;
                g.FillRectangle(back, 0, 0, Width, TopOffset);
                g.FillRectangle(back, 0, 0, LeftOffset, Height);
                var sel = sheet.SelectionRange;
                for (int c = 0; c < sheet.ColumnCount; c++)
                {
                    var r = new Rectangle(ColX(c), 0, sheet.GetColumnWidth(c), TopOffset);
                    if (r.Right < LeftOffset) continue;
                    if (r.Left > Width) break;
                    if (c >= sel.Col && c <= sel.EndCol) g.FillRectangle(SystemBrushes.ControlLight, r);
                    g.DrawRectangle(SystemPens.ControlDark, r);
                    string text = sheet.GetColumnHeader(c).Text;
                    g.DrawString(string.IsNullOrEmpty(text) ? ColumnName(c) : text, font, SystemBrushes.ControlText, r, sf);
                }
                for (int i = 0; i < sheet.RowCount; i++)
                {
                    var r = new Rectangle(0, RowY(i), LeftOffset, sheet.GetRowHeight(i));
                    if (r.Bottom < TopOffset) continue;
                    if (r.Top > Height) break;
                    if (i >= sel.Row && i <= sel.EndRow) g.FillRectangle(SystemBrushes.ControlLight, r);
                    g.DrawRectangle(SystemPens.ControlDark, r);
                    g.DrawString((i + 1).ToString(), font, SystemBrushes.ControlText, r, sf);
                }
                g.FillRectangle(back, 0, 0, LeftOffset, TopOffset);
                g.DrawRectangle(SystemPens.ControlDark, 0, 0, LeftOffset, TopOffset);
            }
        }

        private static string ColumnName(int c)
        {
            string s = "";
            for (c++; c > 0; c = (c - 1) / 26) s = (char)('A' + (c - 1) % 26) + s;
            return s;
        }
        #endregion

        #region Mouse
        private static ReoGridMouseButtons ToButtons(MouseButtons b) =>
            b == MouseButtons.Right ? ReoGridMouseButtons.Right : b == MouseButtons.Middle ? ReoGridMouseButtons.Middle
            : b == MouseButtons.Left ? ReoGridMouseButtons.Left : ReoGridMouseButtons.None;

        private CellPosition TopLeftOf(int row, int col)
        {
            var m = shownSheet.FindMerge(row, col);
            return m.HasValue ? m.Value.StartPos : new CellPosition(row, col);
        }

        private void SelectCells(CellPosition focus, RangePosition selection)
        {
            shownSheet.FocusPos = focus;
            shownSheet.SelectionRange = shownSheet.CheckMergedRange(selection);
            Invalidate();
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_CONTEXTMENU) return; // menus are shown from OnMouseDown, after CellMouseDown
            base.WndProc(ref m);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            EndEditCore(EndEditReason.NormalFinish);
            if (!Focused) { Select(); Focus(); }
            base.OnMouseDown(e);
            var sheet = shownSheet;
            if (sheet == null) return;

            if (e.Button == MouseButtons.Left)
            {
                resizingCol = ColumnResizeAt(e.Location);
                resizingRow = resizingCol < 0 ? RowResizeAt(e.Location) : -1;
                if (resizingCol >= 0 || resizingRow >= 0) return;
            }

            var area = HitTest(e.Location, out int row, out int col);
            switch (area)
            {
                case HitArea.Cell:
                    OnCellMouseDown(e, row, col);
                    break;
                case HitArea.ColumnHeader:
                    if (e.Button != MouseButtons.Right || !sheet.SelectionRange.Contains(new CellPosition(sheet.SelectionRange.Row, col)))
                        SelectCells(new CellPosition(0, col), new RangePosition(0, col, sheet.RowCount, 1));
                    if (e.Button == MouseButtons.Right) (ColumnHeaderContextMenuStrip ?? ContextMenuStrip)?.Show(this, e.Location);
                    break;
                case HitArea.RowHeader:
                    if (e.Button != MouseButtons.Right || !sheet.SelectionRange.Contains(new CellPosition(row, sheet.SelectionRange.Col)))
                        SelectCells(new CellPosition(row, 0), new RangePosition(row, 0, 1, sheet.ColumnCount));
                    if (e.Button == MouseButtons.Right) (RowHeaderContextMenuStrip ?? ContextMenuStrip)?.Show(this, e.Location);
                    break;
                case HitArea.Lead:
                    SelectCells(new CellPosition(0, 0), new RangePosition(0, 0, sheet.RowCount, sheet.ColumnCount));
                    if (e.Button == MouseButtons.Right) LeadHeaderContextMenuStrip?.Show(this, e.Location);
                    break;
            }
        }

        private void OnCellMouseDown(MouseEventArgs e, int row, int col)
        {
            var sheet = shownSheet;
            var clicked = new CellPosition(row, col);
            var tl = TopLeftOf(row, col);
            var sel = sheet.SelectionRange;
            if (e.Button == MouseButtons.Right && !sel.IsSingleCell && sel.Contains(clicked))
                SelectCells(tl, sel);
            else if (e.Button == MouseButtons.Left && (ModifierKeys & Keys.Shift) != 0)
                SelectCells(sheet.FocusPos, RangePosition.FromCellPosition(sheet.FocusPos.Row, sheet.FocusPos.Col, row, col));
            else
                SelectCells(tl, new RangePosition(row, col, 1, 1));
            selecting = e.Button == MouseButtons.Left;
            hoverPos = tl;

            sheet.RaiseCellMouse(0, tl, ToButtons(e.Button));
            if (sheet != shownSheet) return;

            if (e.Button == MouseButtons.Right)
            {
                selecting = false;
                ContextMenuStrip?.Show(this, e.Location);
            }
            else if (e.Button == MouseButtons.Left && sheet.GetCell(tl)?.Body is DropdownCell dd)
            {
                var b = CellBounds(tl.Row, tl.Col);
                if (dd.PullDownOnClick || DropdownButtonBounds(b).Contains(e.Location))
                {
                    selecting = false;
                    dd.PullDown(this, b);
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var sheet = shownSheet;
            if (sheet == null) return;
            if (resizingCol >= 0)
            {
                sheet.GetColumnHeader(resizingCol).width = (ushort)Math.Max(4, e.X - ColX(resizingCol));
                UpdateScrollSize(); Invalidate();
                return;
            }
            if (resizingRow >= 0)
            {
                sheet.GetRowHeader(resizingRow).height = (ushort)Math.Max(4, e.Y - RowY(resizingRow));
                UpdateScrollSize(); Invalidate();
                return;
            }
            Cursor = ColumnResizeAt(e.Location) >= 0 ? Cursors.VSplit : RowResizeAt(e.Location) >= 0 ? Cursors.HSplit : Cursors.Default;

            if (HitTest(e.Location, out int row, out int col) != HitArea.Cell) return;
            var tl = TopLeftOf(row, col);
            if (tl == hoverPos) return;
            hoverPos = tl;
            if (selecting && e.Button == MouseButtons.Left)
                SelectCells(sheet.FocusPos, RangePosition.FromCellPosition(sheet.FocusPos.Row, sheet.FocusPos.Col, row, col));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            var sheet = shownSheet;
            if (sheet == null) return;
            if (resizingCol >= 0)
            {
                var h = sheet.GetColumnHeader(resizingCol);
                resizingCol = -1;
                h.Width = h.Width; // raises ColumnsWidthChanged
                return;
            }
            if (resizingRow >= 0)
            {
                var h = sheet.GetRowHeader(resizingRow);
                resizingRow = -1;
                h.Height = h.Height; // raises RowsHeightChanged
                return;
            }
            selecting = false;
            if (HitTest(e.Location, out int row, out int col) == HitArea.Cell)
                sheet.RaiseCellMouse(1, TopLeftOf(row, col), ToButtons(e.Button));
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (e.Button == MouseButtons.Left && HitTest(e.Location, out int row, out int col) == HitArea.Cell)
            {
                var tl = TopLeftOf(row, col);
                var dd = shownSheet.GetCell(tl)?.Body as DropdownCell;
                if (dd != null && DropdownButtonBounds(CellBounds(tl.Row, tl.Col)).Contains(e.Location)) return;
                StartEdit(tl);
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            selecting = false;
        }
        #endregion

        #region Keyboard
        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right: return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            var sheet = shownSheet;
            if (sheet == null || e.Handled) return;
            var sel = sheet.SelectionRange;
            int r = sheet.FocusPos.Row, c = sheet.FocusPos.Col;
            // Only the arrow keys and F2 act in this stub, and an arrow always leaves a single
            // selected cell. ReoGrid also extends the selection with Shift and an arrow, and moves
            // the focus with Tab and Enter.
            switch (e.KeyCode)
            {
                case Keys.Up: r = sel.Row - 1; break;
                case Keys.Down: r = sel.EndRow + 1; break;
                case Keys.Left: c = sel.Col - 1; break;
                case Keys.Right: c = sel.EndCol + 1; break;
                case Keys.F2: StartEdit(sheet.FocusPos); return;
                default: return;
            }
            if (r < 0 || c < 0 || r >= sheet.RowCount || c >= sheet.ColumnCount) return;
            SelectCells(TopLeftOf(r, c), new RangePosition(r, c, 1, 1));
            e.Handled = true;
        }
        #endregion

        #region In-place editing
        private void StartEdit(CellPosition pos)
        {
            var sheet = shownSheet;
            if (sheet == null || sheet.HasSettings(WorksheetSettings.Edit_Readonly)) return;
            EndEditCore(EndEditReason.NormalFinish);
            var cell = sheet.CreateAndGetCell(pos.Row, pos.Col);
            if (!sheet.RaiseBeforeCellEdit(cell)) return;

            var b = CellBounds(pos.Row, pos.Col);
            editPos = pos;
            editor = new TextBox
            {
                BorderStyle = System.Windows.Forms.BorderStyle.None,
                Font = GetFont(cell.Style),
                Text = cell.Data?.ToString() ?? "",
                Bounds = new Rectangle(b.X + 2, b.Y + Math.Max(1, (b.Height - 20) / 2), Math.Max(20, b.Width - 3), Math.Min(Math.Max(16, b.Height - 2), 20)),
            };
            editor.KeyDown += Editor_KeyDown;
            editor.Leave += Editor_Leave;
            Controls.Add(editor);
            editor.Focus();
            editor.SelectAll();
        }

        private void Editor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) { e.Handled = e.SuppressKeyPress = true; EndEditCore(EndEditReason.NormalFinish); Focus(); }
            else if (e.KeyCode == Keys.Escape) { e.Handled = e.SuppressKeyPress = true; EndEditCore(EndEditReason.Cancel); Focus(); }
        }

        private void Editor_Leave(object sender, EventArgs e) => EndEditCore(EndEditReason.NormalFinish);

        /// <summary>Closes the editor; commits its text on NormalFinish. False if not editing.</summary>
        private bool EndEditCore(EndEditReason reason)
        {
            var ed = editor;
            if (ed == null) return false;
            editor = null;
            ed.KeyDown -= Editor_KeyDown;
            ed.Leave -= Editor_Leave;
            if (reason == EndEditReason.NormalFinish && shownSheet != null
                && editPos.Row < shownSheet.RowCount && editPos.Col < shownSheet.ColumnCount)
                shownSheet.SetCellData(editPos, ed.Text);
            Controls.Remove(ed);
            ed.Dispose();
            Invalidate();
            return true;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var f in fonts.Values) f.Dispose();
                fonts.Clear();
                backBuffer?.Dispose();
                backBuffer = null;
            }
            base.Dispose(disposing);
        }
    }
}
