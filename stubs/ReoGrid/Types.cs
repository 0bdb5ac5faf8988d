// Small stand-in for the ReoGrid library, written for CxReportDesigner from its callers.
// Value types, enums, styles, borders, headers and range references.
using System;
using System.Drawing;

namespace unvell.ReoGrid
{
    /// <summary>A cell address (mutable struct).</summary>
    public struct CellPosition : IEquatable<CellPosition>
    {
        private int row, col;

        public CellPosition(int row, int col) { this.row = row; this.col = col; }

        public int Row { get => row; set => row = value; }
        public int Col { get => col; set => col = value; }

        public bool Equals(CellPosition other) => row == other.row && col == other.col;
        public override bool Equals(object obj) => obj is CellPosition p && Equals(p);
        public override int GetHashCode() => (row * 397) ^ col;
        public static bool operator ==(CellPosition a, CellPosition b) => a.Equals(b);
        public static bool operator !=(CellPosition a, CellPosition b) => !a.Equals(b);
        public override string ToString() => $"({row},{col})";
    }

    /// <summary>A rectangular range: start row/column and size.</summary>
    public struct RangePosition
    {
        private readonly int row, col, rows, cols;

        public RangePosition(int row, int col, int rows, int cols)
        {
            this.row = row; this.col = col;
            this.rows = Math.Max(0, rows); this.cols = Math.Max(0, cols);
        }

        /// <summary>Range spanning two corner positions (any order).</summary>
        public static RangePosition FromCellPosition(int startRow, int startCol, int endRow, int endCol)
        {
            int r = Math.Min(startRow, endRow), c = Math.Min(startCol, endCol);
            return new RangePosition(r, c, Math.Abs(endRow - startRow) + 1, Math.Abs(endCol - startCol) + 1);
        }

        public int Row => row;
        public int Col => col;
        public int Rows => rows;
        public int Cols => cols;
        public int EndRow => row + rows - 1;
        public int EndCol => col + cols - 1;
        public CellPosition StartPos => new CellPosition(row, col);
        public CellPosition EndPos => new CellPosition(EndRow, EndCol);

        public bool Contains(CellPosition pos) => Contains(pos.Row, pos.Col);

        internal bool Contains(int r, int c) => r >= row && r <= EndRow && c >= col && c <= EndCol;
        internal bool IsEmpty => rows <= 0 || cols <= 0;
        internal bool IsSingleCell => rows == 1 && cols == 1;

        internal bool IntersectsWith(RangePosition o) =>
            !IsEmpty && !o.IsEmpty && o.row <= EndRow && o.EndRow >= row && o.col <= EndCol && o.EndCol >= col;

        internal bool ContainsRange(RangePosition o) =>
            o.row >= row && o.EndRow <= EndRow && o.col >= col && o.EndCol <= EndCol;

        internal RangePosition Union(RangePosition o)
        {
            if (IsEmpty) return o;
            if (o.IsEmpty) return this;
            return FromCellPosition(Math.Min(row, o.row), Math.Min(col, o.col), Math.Max(EndRow, o.EndRow), Math.Max(EndCol, o.EndCol));
        }

        public override string ToString() => $"({row},{col} {rows}x{cols})";
    }

    public enum ReoGridHorAlign { General, Left, Center, Right }

    public enum ReoGridVerAlign { General, Top, Middle, Bottom }

    /// <summary>Which sides of a range a border call applies to.</summary>
    [Flags]
    public enum BorderPositions
    {
        None = 0,
        Top = 1,
        Bottom = 2,
        Left = 4,
        Right = 8,
        InsideHorizontal = 16,
        InsideVertical = 32,
        Slash = 64,
        Backslash = 128,
        LeftRight = Left | Right,
        TopBottom = Top | Bottom,
        Outside = Top | Bottom | Left | Right,
        InsideAll = InsideHorizontal | InsideVertical,
        All = Outside | InsideAll,
    }

    /// <summary>
    /// This stub has only None and Solid, so no other line style can be set or saved. ReoGrid's own
    /// enum also has dashed, dotted, double and thicker lines.
    /// </summary>
    public enum BorderLineStyle { None = 0, Solid = 1 }

    public enum TextWrapMode { NoWrap, WordBreak, BreakAll }

    public enum EndEditReason { NormalFinish, Cancel }

    [Flags]
    public enum WorkbookSettings { None = 0, View_ShowSheetTabControl = 1 }

    [Flags]
    public enum WorksheetSettings { None = 0, View_ShowHeaders = 1, Edit_Readonly = 2 }

    /// <summary>One border line; the default value means "no border".</summary>
    public struct RangeBorderStyle
    {
        public RangeBorderStyle(Color color, BorderLineStyle style) { Color = color; Style = style; }

        public Color Color { get; set; }
        public BorderLineStyle Style { get; set; }
    }

    /// <summary>The outer borders of a range.</summary>
    public class RangeBorderInfoSet
    {
        public RangeBorderStyle Left { get; internal set; }
        public RangeBorderStyle Right { get; internal set; }
        public RangeBorderStyle Top { get; internal set; }
        public RangeBorderStyle Bottom { get; internal set; }
    }

    /// <summary>The four border sides of a cell (read only).</summary>
    public class CellBorderProperty
    {
        private readonly Cell cell;
        internal CellBorderProperty(Cell cell) { this.cell = cell; }

        public RangeBorderStyle Top => cell.borderTop;
        public RangeBorderStyle Bottom => cell.borderBottom;
        public RangeBorderStyle Left => cell.borderLeft;
        public RangeBorderStyle Right => cell.borderRight;
    }

    /// <summary>A cell's style; changes apply to the cell at once.</summary>
    public class ReferenceCellStyle
    {
        internal const string DefaultFontName = "宋体";
        internal const float DefaultFontSize = 9f;

        private string fontName = DefaultFontName;
        private float fontSize = DefaultFontSize;
        private bool bold, italic, underline;
        private ReoGridHorAlign hAlign;
        private ReoGridVerAlign vAlign;
        private ushort indent;
        private TextWrapMode textWrap;
        internal Cell owner;

        internal ReferenceCellStyle(Cell owner) { this.owner = owner; }

        public string FontName { get => fontName; set { fontName = string.IsNullOrEmpty(value) ? DefaultFontName : value; Changed(); } }
        public float FontSize { get => fontSize; set { fontSize = value > 0 ? value : DefaultFontSize; Changed(); } }
        public bool Bold { get => bold; set { bold = value; Changed(); } }
        public bool Italic { get => italic; set { italic = value; Changed(); } }
        public bool Underline { get => underline; set { underline = value; Changed(); } }
        public ReoGridHorAlign HAlign { get => hAlign; set { hAlign = value; Changed(); } }
        public ReoGridVerAlign VAlign { get => vAlign; set { vAlign = value; Changed(); } }
        public ushort Indent { get => indent; set { indent = value; Changed(); } }

        internal TextWrapMode TextWrap { get => textWrap; set { textWrap = value; Changed(); } }

        internal void CopyFrom(ReferenceCellStyle s)
        {
            if (s == null) s = new ReferenceCellStyle(null);
            fontName = s.fontName; fontSize = s.fontSize; bold = s.bold; italic = s.italic; underline = s.underline;
            hAlign = s.hAlign; vAlign = s.vAlign; indent = s.indent; textWrap = s.textWrap;
            Changed();
        }

        private void Changed() => owner?.Worksheet?.RaiseChanged();
    }

    /// <summary>A snapshot of a range's style (taken from its top-left cell).</summary>
    public class WorksheetRangeStyle
    {
        public ReoGridHorAlign HAlign { get; set; }
        public ReoGridVerAlign VAlign { get; set; }
        public bool Bold { get; set; }
        public string FontName { get; set; }
        public float FontSize { get; set; }
    }

    /// <summary>A range of a worksheet, as returned by <c>Worksheet.Ranges[...]</c>.</summary>
    public class ReferenceRange
    {
        private readonly Worksheet sheet;
        private readonly RangePosition range;

        internal ReferenceRange(Worksheet sheet, RangePosition range)
        {
            this.sheet = sheet; this.range = range;
            Style = new ReferenceRangeStyle(this);
        }

        internal RangePosition Position => range;

        /// <summary>Style applied to every cell of the range.</summary>
        public ReferenceRangeStyle Style { get; }

        /// <summary>Merges the range; merges it touches are dropped first.</summary>
        public void Merge() => sheet.MergeRange(range);

        internal Worksheet Sheet => sheet;
    }

    /// <summary>Style setter for a whole range.</summary>
    public class ReferenceRangeStyle
    {
        private readonly ReferenceRange owner;
        internal ReferenceRangeStyle(ReferenceRange owner) { this.owner = owner; }

        public TextWrapMode TextWrap
        {
            set
            {
                var r = owner.Position;
                for (int i = r.Row; i <= r.EndRow; i++)
                    for (int j = r.Col; j <= r.EndCol; j++)
                        owner.Sheet.CreateAndGetCell(i, j).Style.TextWrap = value;
            }
        }
    }

    /// <summary>A column's header: width and index.</summary>
    public class ColumnHeader
    {
        internal const ushort DefaultWidth = 70;
        private readonly Worksheet sheet;
        internal ushort width = DefaultWidth;

        internal ColumnHeader(Worksheet sheet) { this.sheet = sheet; }

        public int Index { get; internal set; }

        /// <summary>Setting it raises <c>Worksheet.ColumnsWidthChanged</c>.</summary>
        public ushort Width
        {
            get => width;
            set { width = value; sheet.OnColumnWidthChanged(Index, value); }
        }

        public bool IsAutoWidth { get; set; } = true;
        public string Text { get; set; }
    }

    /// <summary>A row's header: height and text.</summary>
    public class RowHeader
    {
        internal const ushort DefaultHeight = 20;
        private readonly Worksheet sheet;
        internal ushort height = DefaultHeight;

        internal RowHeader(Worksheet sheet) { this.sheet = sheet; }

        internal int Row { get; set; }

        /// <summary>Setting it raises <c>Worksheet.RowsHeightChanged</c>, even when unchanged.</summary>
        public ushort Height
        {
            get => height;
            set { height = value; sheet.OnRowsHeightChanged(Row, 1, value); }
        }

        public bool IsAutoHeight { get; set; } = true;
        public string Text { get; set; }
    }
}
