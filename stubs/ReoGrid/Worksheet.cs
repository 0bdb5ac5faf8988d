// Small stand-in for the ReoGrid library, written for CxReportDesigner from its callers.
// The in-memory worksheet: cells, merges, row/column insert and delete, sizes, borders, events.
using System;
using System.Collections;
using System.Collections.Generic;
using unvell.ReoGrid.CellTypes;
using unvell.ReoGrid.Events;
using unvell.ReoGrid.Interaction;

namespace unvell.ReoGrid
{
    /// <summary>An in-memory worksheet.</summary>
    public class Worksheet
    {
        /// <summary>
        /// Zero-argument worksheets and Reset start at DefaultRows by DefaultCols (100 by 26 here);
        /// callers that depend on ReoGrid's own default size will see a different grid in this
        /// stub.
        /// </summary>
        internal const int DefaultRows = 100, DefaultCols = 26;

        private readonly List<List<Cell>> rows = new List<List<Cell>>();
        private readonly List<RowHeader> rowHeaders = new List<RowHeader>();
        private readonly List<ColumnHeader> colHeaders = new List<ColumnHeader>();
        internal readonly List<RangePosition> merges = new List<RangePosition>();
        private WorksheetSettings settings = WorksheetSettings.View_ShowHeaders;
        private int colCount;
        private int rowHeaderWidth = 30;
        internal bool suspendEvents;

        internal Worksheet() : this(DefaultRows, DefaultCols) { }

        internal Worksheet(int rowCount, int colCount)
        {
            Cells = new CellCollection(this);
            Ranges = new RangeCollection(this);
            ColumnHeaders = new ColumnHeaderCollection(this);
            RowHeaders = new RowHeaderCollection(this);
            Resize(rowCount, colCount);
        }

        #region Events
        public event EventHandler<CellMouseEventArgs> CellMouseDown;
        public event EventHandler<CellMouseEventArgs> CellMouseUp;
        public event EventHandler<ColumnsWidthChangedEventArgs> ColumnsWidthChanged;
        public event EventHandler<RowsHeightChangedEventArgs> RowsHeightChanged;
        public event EventHandler<CellBeforeEditEventArgs> BeforeCellEdit;

        /// <summary>Raised after any change that needs a repaint.</summary>
        internal event EventHandler Changed;

        /// <summary>Set by the control showing the sheet: ends in-place editing.</summary>
        internal Func<EndEditReason, bool> EndEditHandler;

        internal void RaiseChanged() { if (!suspendEvents) Changed?.Invoke(this, EventArgs.Empty); }

        internal void OnColumnWidthChanged(int index, int width)
        {
            RaiseChanged();
            if (!suspendEvents) ColumnsWidthChanged?.Invoke(this, new ColumnsWidthChangedEventArgs(index, width));
        }

        internal void OnRowsHeightChanged(int row, int count, int height)
        {
            RaiseChanged();
            if (!suspendEvents) RowsHeightChanged?.Invoke(this, new RowsHeightChangedEventArgs(row, count, height));
        }

        /// <summary>
        /// CellMouseDown and CellMouseUp fire only when hosting code calls this method (kind 0
        /// gives down, any other value gives up); ReoGrid raises them itself from mouse input over
        /// a cell.
        /// </summary>
        internal void RaiseCellMouse(int kind, CellPosition pos, ReoGridMouseButtons buttons)
        {
            var h = kind == 0 ? CellMouseDown : CellMouseUp;
            h?.Invoke(this, new CellMouseEventArgs(this, pos, buttons));
        }

        internal bool RaiseBeforeCellEdit(Cell cell)
        {
            var e = new CellBeforeEditEventArgs(cell);
            BeforeCellEdit?.Invoke(this, e);
            return !e.IsCancelled;
        }
        #endregion

        #region Size and settings
        public int RowCount { get => rows.Count; set => Resize(value, colCount); }
        public int ColumnCount { get => colCount; set => Resize(rows.Count, value); }
        public int Rows => rows.Count;
        public int Columns => colCount;

        public int RowHeaderWidth { get => rowHeaderWidth; set { rowHeaderWidth = Math.Max(0, value); RaiseChanged(); } }

        public void SetSettings(WorksheetSettings s, bool value)
        {
            settings = value ? settings | s : settings & ~s;
            RaiseChanged();
        }

        internal bool HasSettings(WorksheetSettings s) => (settings & s) == s;

        /// <summary>Clears everything and restores the default size.</summary>
        public void Reset()
        {
            EndEdit(EndEditReason.Cancel);
            foreach (var c in Cells) c.Body = null;
            rows.Clear(); rowHeaders.Clear(); colHeaders.Clear(); merges.Clear(); colCount = 0;
            FocusPos = new CellPosition(); SelectionRange = new RangePosition(0, 0, 1, 1);
            Resize(DefaultRows, DefaultCols);
        }

        /// <summary>Bounding range (from A1) of every created cell and merge; empty if none.</summary>
        public RangePosition UsedRange
        {
            get
            {
                int maxR = -1, maxC = -1;
                for (int r = 0; r < rows.Count; r++)
                    for (int c = 0; c < colCount; c++)
                        if (rows[r][c] != null) { maxR = Math.Max(maxR, r); maxC = Math.Max(maxC, c); }
                foreach (var m in merges) { maxR = Math.Max(maxR, m.EndRow); maxC = Math.Max(maxC, m.EndCol); }
                return maxR < 0 ? new RangePosition(0, 0, 0, 0) : new RangePosition(0, 0, maxR + 1, maxC + 1);
            }
        }

        private void Resize(int newRows, int newCols)
        {
            newRows = Math.Max(1, newRows); newCols = Math.Max(1, newCols);
            int oldRows = rows.Count;
            if (newRows < rows.Count) DeleteRowsCore(newRows, rows.Count - newRows);
            if (newCols < colCount) DeleteColumnsCore(newCols, colCount - newCols);
            if (newCols > colCount)
            {
                int add = newCols - colCount;
                foreach (var row in rows) row.AddRange(new Cell[add]);
                for (int i = 0; i < add; i++) colHeaders.Add(new ColumnHeader(this));
                colCount = newCols;
            }
            while (rows.Count < newRows)
            {
                rows.Add(new List<Cell>(new Cell[colCount]));
                rowHeaders.Add(new RowHeader(this));
            }
            Renumber();
            if (rows.Count != oldRows) OnRowsHeightChanged(Math.Min(oldRows, rows.Count), Math.Abs(rows.Count - oldRows), RowHeader.DefaultHeight);
            else RaiseChanged();
        }

        private void Renumber()
        {
            for (int r = 0; r < rows.Count; r++)
            {
                rowHeaders[r].Row = r;
                var row = rows[r];
                for (int c = 0; c < row.Count; c++)
                    if (row[c] != null) { row[c].Row = r; row[c].Column = c; }
            }
            for (int c = 0; c < colHeaders.Count; c++) colHeaders[c].Index = c;
            FocusPos = new CellPosition(Clamp(FocusPos.Row, rows.Count), Clamp(FocusPos.Col, colCount));
            var s = SelectionRange;
            int sr = Clamp(s.Row, rows.Count), sc = Clamp(s.Col, colCount);
            SelectionRange = new RangePosition(sr, sc, Math.Max(1, Math.Min(s.Rows, rows.Count - sr)), Math.Max(1, Math.Min(s.Cols, colCount - sc)));
        }

        private static int Clamp(int v, int count) => Math.Max(0, Math.Min(v, count - 1));
        #endregion

        #region Cells and data
        public CellCollection Cells { get; }

        /// <summary>Cell data; assigning a <see cref="CellBody"/> installs it as the cell's body (data kept).</summary>
        public object this[int row, int col]
        {
            get => GetCellData(row, col);
            set
            {
                if (value is CellBody b) CreateAndGetCell(row, col).Body = b;
                else SetCellData(row, col, value);
            }
        }

        public object this[CellPosition pos] { get => this[pos.Row, pos.Col]; set => this[pos.Row, pos.Col] = value; }

        /// <summary>The cell, or null if it was never created.</summary>
        public Cell GetCell(int row, int col) =>
            row >= 0 && row < rows.Count && col >= 0 && col < colCount ? rows[row][col] : null;

        public Cell GetCell(CellPosition pos) => GetCell(pos.Row, pos.Col);

        public Cell CreateAndGetCell(int row, int col)
        {
            if (row < 0 || col < 0) throw new ArgumentOutOfRangeException(row < 0 ? nameof(row) : nameof(col));
            if (row >= rows.Count || col >= colCount) Resize(Math.Max(rows.Count, row + 1), Math.Max(colCount, col + 1));
            return rows[row][col] ?? (rows[row][col] = new Cell(this, row, col));
        }

        public object GetCellData(int row, int col) => GetCell(row, col)?.Data;

        public void SetCellData(int row, int col, object data) => CreateAndGetCell(row, col).Data = data;

        public void SetCellData(CellPosition pos, object data) => SetCellData(pos.Row, pos.Col, data);

        /// <summary>Calls <paramref name="iterator"/> for existing cells in the range; returning false stops.</summary>
        public void IterateCells(RangePosition range, Func<int, int, Cell, bool> iterator) => IterateCells(range, true, iterator);

        /// <summary>With skipEmptyCells false, visits every position (cell null if missing).</summary>
        public void IterateCells(RangePosition range, bool skipEmptyCells, Func<int, int, Cell, bool> iterator)
        {
            range = Clip(range);
            for (int r = range.Row; r <= range.EndRow; r++)
                for (int c = range.Col; c <= range.EndCol; c++)
                {
                    var cell = GetCell(r, c);
                    if (cell == null && skipEmptyCells) continue;
                    if (!iterator(r, c, cell)) return;
                }
        }

        internal RangePosition Clip(RangePosition r)
        {
            int r0 = Math.Max(0, r.Row), c0 = Math.Max(0, r.Col);
            int r1 = Math.Min(rows.Count - 1, r.EndRow), c1 = Math.Min(colCount - 1, r.EndCol);
            return new RangePosition(r0, c0, r1 - r0 + 1, c1 - c0 + 1);
        }
        #endregion

        #region Merges
        public RangeCollection Ranges { get; }

        public bool IsValidCell(int row, int col)
        {
            var m = FindMerge(row, col);
            return !m.HasValue || (m.Value.Row == row && m.Value.Col == col);
        }

        internal RangePosition? FindMerge(int row, int col)
        {
            foreach (var m in merges) if (m.Contains(row, col)) return m;
            return null;
        }

        /// <summary>The merge's top-left cell (created if needed), the cell itself if unmerged, an empty cell for null.</summary>
        public Cell GetMergedCellOfRange(Cell cell)
        {
            if (cell == null || cell.Worksheet == null) return cell ?? new Cell(null, 0, 0);
            var m = FindMerge(cell.Row, cell.Column);
            return m.HasValue ? CreateAndGetCell(m.Value.Row, m.Value.Col) : cell;
        }

        /// <summary>The range grown until it contains every merge it touches.</summary>
        public RangePosition CheckMergedRange(RangePosition range)
        {
            bool grown = true;
            while (grown)
            {
                grown = false;
                foreach (var m in merges)
                    if (m.IntersectsWith(range) && !range.ContainsRange(m)) { range = range.Union(m); grown = true; }
            }
            return range;
        }

        internal void MergeRange(RangePosition range)
        {
            range = Clip(range);
            if (range.IsEmpty || range.IsSingleCell) return;
            merges.RemoveAll(m => m.IntersectsWith(range));
            for (int r = range.Row; r <= range.EndRow; r++)
                for (int c = range.Col; c <= range.EndCol; c++)
                    if ((r != range.Row || c != range.Col) && rows[r][c] != null) rows[r][c].RawData = null;
            merges.Add(range);
            RaiseChanged();
        }
        #endregion

        #region Focus and editing
        public CellPosition FocusPos { get; internal set; }
        public RangePosition SelectionRange { get; internal set; } = new RangePosition(0, 0, 1, 1);

        /// <summary>Ends in-place editing (commits on NormalFinish); false if nothing was being edited.</summary>
        public bool EndEdit(EndEditReason reason) => EndEditHandler != null && EndEditHandler(reason);
        #endregion

        #region Insert and delete
        public void InsertRows(int row, int count)
        {
            if (count <= 0) return;
            row = Math.Max(0, Math.Min(row, rows.Count));
            for (int i = 0; i < count; i++)
            {
                rows.Insert(row, new List<Cell>(new Cell[colCount]));
                rowHeaders.Insert(row, new RowHeader(this));
            }
            for (int i = 0; i < merges.Count; i++)
            {
                var m = merges[i];
                if (row <= m.Row) merges[i] = new RangePosition(m.Row + count, m.Col, m.Rows, m.Cols);
                else if (row <= m.EndRow) merges[i] = new RangePosition(m.Row, m.Col, m.Rows + count, m.Cols);
            }
            Renumber();
            OnRowsHeightChanged(row, count, RowHeader.DefaultHeight);
        }

        public void AppendRows(int count) => InsertRows(rows.Count, count);

        public void DeleteRows(int row, int count)
        {
            if (row < 0 || row >= rows.Count) return;
            count = Math.Min(count, rows.Count - row);
            if (count <= 0) return;
            if (count >= rows.Count) { count = rows.Count - 1; if (count <= 0) return; }
            DeleteRowsCore(row, count);
            Renumber();
            OnRowsHeightChanged(row, count, 0);
        }

        private void DeleteRowsCore(int row, int count)
        {
            AdjustMergesOnDelete(row, count, true);
            for (int i = row; i < row + count; i++) DetachRow(rows[i]);
            rows.RemoveRange(row, count);
            rowHeaders.RemoveRange(row, count);
        }

        public void InsertColumns(int col, int count)
        {
            if (count <= 0) return;
            col = Math.Max(0, Math.Min(col, colCount));
            foreach (var r in rows) r.InsertRange(col, new Cell[count]);
            for (int i = 0; i < count; i++) colHeaders.Insert(col, new ColumnHeader(this));
            colCount += count;
            for (int i = 0; i < merges.Count; i++)
            {
                var m = merges[i];
                if (col <= m.Col) merges[i] = new RangePosition(m.Row, m.Col + count, m.Rows, m.Cols);
                else if (col <= m.EndCol) merges[i] = new RangePosition(m.Row, m.Col, m.Rows, m.Cols + count);
            }
            Renumber();
            RaiseChanged();
        }

        public void DeleteColumns(int col, int count)
        {
            if (col < 0 || col >= colCount) return;
            count = Math.Min(count, colCount - col);
            if (count >= colCount) count = colCount - 1;
            if (count <= 0) return;
            DeleteColumnsCore(col, count);
            Renumber();
            RaiseChanged();
        }

        private void DeleteColumnsCore(int col, int count)
        {
            AdjustMergesOnDelete(col, count, false);
            foreach (var r in rows)
            {
                for (int c = col; c < col + count; c++) if (r[c] != null) Detach(r[c]);
                r.RemoveRange(col, count);
            }
            colHeaders.RemoveRange(col, count);
            colCount -= count;
        }

        private void DetachRow(List<Cell> row) { foreach (var c in row) if (c != null) Detach(c); }

        private static void Detach(Cell c) { c.Body = null; c.Worksheet = null; }

        /// <summary>Shifts/shrinks merges for deleting [at, at+count) rows (or columns); moves a deleted top-left's data.</summary>
        private void AdjustMergesOnDelete(int at, int count, bool isRows)
        {
            int de = at + count - 1;
            for (int i = merges.Count - 1; i >= 0; i--)
            {
                var m = merges[i];
                int s = isRows ? m.Row : m.Col, len = isRows ? m.Rows : m.Cols, e = s + len - 1;
                if (e < at) continue;
                if (s > de) { merges[i] = isRows ? new RangePosition(s - count, m.Col, m.Rows, m.Cols) : new RangePosition(m.Row, s - count, m.Rows, m.Cols); continue; }
                int before = Math.Max(0, Math.Min(e, at - 1) - s + 1);
                int after = Math.Max(0, e - Math.Max(s, de + 1) + 1);
                int newLen = before + after;
                if (newLen == 0) { merges.RemoveAt(i); continue; }
                if (s >= at)
                {
                    // the top-left line is deleted: carry its data and style to the first surviving line
                    var oldTl = rows[m.Row][m.Col];
                    if (oldTl != null)
                    {
                        var nt = isRows ? CreateAndGetCell(de + 1, m.Col) : CreateAndGetCell(m.Row, de + 1);
                        nt.RawData = oldTl.RawData;
                        nt.Style = oldTl.Style;
                    }
                }
                int ns = s < at ? s : at;
                var nm = isRows ? new RangePosition(ns, m.Col, newLen, m.Cols) : new RangePosition(m.Row, ns, m.Rows, newLen);
                if (nm.IsSingleCell) merges.RemoveAt(i); else merges[i] = nm;
            }
        }
        #endregion

        #region Sizes and headers
        public ColumnHeaderCollection ColumnHeaders { get; }
        public RowHeaderCollection RowHeaders { get; }

        public ColumnHeader GetColumnHeader(int col) => colHeaders[col];
        public RowHeader GetRowHeader(int row) => rowHeaders[row];

        public ushort GetRowHeight(int row) => row >= 0 && row < rowHeaders.Count ? rowHeaders[row].height : (ushort)0;
        public ushort GetColumnWidth(int col) => col >= 0 && col < colHeaders.Count ? colHeaders[col].width : (ushort)0;

        /// <summary>Sets the heights and raises RowsHeightChanged once.</summary>
        public void SetRowsHeight(int row, int count, ushort height)
        {
            for (int r = Math.Max(0, row); r < Math.Min(rows.Count, row + count); r++) rowHeaders[r].height = height;
            OnRowsHeightChanged(row, count, height);
        }

        /// <summary>Sets the widths, raising ColumnsWidthChanged per column.</summary>
        public void SetColumnsWidth(int col, int count, ushort width)
        {
            for (int c = Math.Max(0, col); c < Math.Min(colCount, col + count); c++) colHeaders[c].Width = width;
        }
        #endregion

        #region Borders and styles
        public void SetRangeBorders(int row, int col, int rowCount, int colCount, BorderPositions pos, RangeBorderStyle style)
        {
            var r = Clip(new RangePosition(row, col, rowCount, colCount));
            if (r.IsEmpty) return;
            for (int i = r.Row; i <= r.EndRow; i++)
                for (int j = r.Col; j <= r.EndCol; j++)
                {
                    var c = CreateAndGetCell(i, j);
                    if ((pos & BorderPositions.Top) != 0 && i == r.Row) c.borderTop = style;
                    if ((pos & BorderPositions.Bottom) != 0 && i == r.EndRow) c.borderBottom = style;
                    if ((pos & BorderPositions.Left) != 0 && j == r.Col) c.borderLeft = style;
                    if ((pos & BorderPositions.Right) != 0 && j == r.EndCol) c.borderRight = style;
                    if ((pos & BorderPositions.InsideHorizontal) != 0)
                    {
                        if (i > r.Row) c.borderTop = style;
                        if (i < r.EndRow) c.borderBottom = style;
                    }
                    if ((pos & BorderPositions.InsideVertical) != 0)
                    {
                        if (j > r.Col) c.borderLeft = style;
                        if (j < r.EndCol) c.borderRight = style;
                    }
                }
            RaiseChanged();
        }

        /// <summary>The outer borders of a range (a shared edge counts from either side).</summary>
        public RangeBorderInfoSet GetRangeBorders(RangePosition range, BorderPositions pos = BorderPositions.All, bool onlyCheckFirstCell = true)
        {
            var set = new RangeBorderInfoSet();
            range = Clip(range);
            if (range.IsEmpty) return set;
            for (int j = range.Col; j <= range.EndCol; j++)
            {
                set.Top = Pick(set.Top, GetCell(range.Row, j)?.borderTop, GetCell(range.Row - 1, j)?.borderBottom);
                set.Bottom = Pick(set.Bottom, GetCell(range.EndRow, j)?.borderBottom, GetCell(range.EndRow + 1, j)?.borderTop);
            }
            for (int i = range.Row; i <= range.EndRow; i++)
            {
                set.Left = Pick(set.Left, GetCell(i, range.Col)?.borderLeft, GetCell(i, range.Col - 1)?.borderRight);
                set.Right = Pick(set.Right, GetCell(i, range.EndCol)?.borderRight, GetCell(i, range.EndCol + 1)?.borderLeft);
            }
            return set;
        }

        private static RangeBorderStyle Pick(RangeBorderStyle cur, RangeBorderStyle? a, RangeBorderStyle? b)
        {
            if (cur.Style != BorderLineStyle.None) return cur;
            if (a.HasValue && a.Value.Style != BorderLineStyle.None) return a.Value;
            if (b.HasValue && b.Value.Style != BorderLineStyle.None) return b.Value;
            return cur;
        }

        /// <summary>Style of the range's top-left cell.</summary>
        public WorksheetRangeStyle GetRangeStyles(RangePosition range)
        {
            var s = GetCell(range.Row, range.Col)?.Style;
            return new WorksheetRangeStyle
            {
                HAlign = s?.HAlign ?? ReoGridHorAlign.General,
                VAlign = s?.VAlign ?? ReoGridVerAlign.General,
                Bold = s?.Bold ?? false,
                FontName = s?.FontName ?? ReferenceCellStyle.DefaultFontName,
                FontSize = s?.FontSize ?? ReferenceCellStyle.DefaultFontSize,
            };
        }
        #endregion

        #region Collections
        /// <summary>Cells by position (created on access); enumerates the existing cells.</summary>
        public sealed class CellCollection : IEnumerable<Cell>
        {
            private readonly Worksheet sheet;
            internal CellCollection(Worksheet sheet) { this.sheet = sheet; }

            public Cell this[int row, int col] => sheet.CreateAndGetCell(row, col);
            public Cell this[CellPosition pos] => sheet.CreateAndGetCell(pos.Row, pos.Col);

            public IEnumerator<Cell> GetEnumerator()
            {
                var list = new List<Cell>();
                foreach (var r in sheet.rows) foreach (var c in r) if (c != null) list.Add(c);
                return list.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }

        /// <summary>Range references by position (clipped to the sheet).</summary>
        public sealed class RangeCollection
        {
            private readonly Worksheet sheet;
            internal RangeCollection(Worksheet sheet) { this.sheet = sheet; }

            public ReferenceRange this[RangePosition range] => new ReferenceRange(sheet, sheet.Clip(range));
        }

        public sealed class ColumnHeaderCollection : IEnumerable<ColumnHeader>
        {
            private readonly Worksheet sheet;
            internal ColumnHeaderCollection(Worksheet sheet) { this.sheet = sheet; }

            public ColumnHeader this[int index] => sheet.colHeaders[index];
            public IEnumerator<ColumnHeader> GetEnumerator() => new List<ColumnHeader>(sheet.colHeaders).GetEnumerator();
            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }

        public sealed class RowHeaderCollection : IEnumerable<RowHeader>
        {
            private readonly Worksheet sheet;
            internal RowHeaderCollection(Worksheet sheet) { this.sheet = sheet; }

            public RowHeader this[int index] => sheet.rowHeaders[index];
            public IEnumerator<RowHeader> GetEnumerator() => new List<RowHeader>(sheet.rowHeaders).GetEnumerator();
            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }
        #endregion
    }
}
