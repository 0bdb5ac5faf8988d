// Small stand-in for the ReoGrid library, written for CxReportDesigner from its callers.
// A worksheet cell: data, tag, style, borders, body, merge info and the project's print properties.
using System.Globalization;
using unvell.ReoGrid.CellTypes;
using unvell.ReoGrid.DataFormat;

namespace unvell.ReoGrid
{
    /// <summary>A cell of a worksheet. Cell objects move with their row/column on insert and delete.</summary>
    public class Cell
    {
        private object data;
        private CellBody body;
        internal RangeBorderStyle borderTop, borderBottom, borderLeft, borderRight;
        private readonly ReferenceCellStyle style;

        internal Cell(Worksheet sheet, int row, int col)
        {
            Worksheet = sheet; Row = row; Column = col;
            style = new ReferenceCellStyle(this);
            Border = new CellBorderProperty(this);
        }

        public Worksheet Worksheet { get; internal set; }
        public int Row { get; internal set; }
        public int Column { get; internal set; }
        public CellPosition Position => new CellPosition(Row, Column);

        /// <summary>The cell's value; covered cells of a merge read null and ignore writes.</summary>
        public object Data
        {
            get => IsValidCell ? data : null;
            set { if (IsValidCell) { data = value; Worksheet?.RaiseChanged(); } }
        }

        internal object RawData { get => data; set => data = value; }

        public object Tag { get; set; }

        /// <summary>Text shown for the data; never null (a leading apostrophe is hidden).</summary>
        public string DisplayText
        {
            get
            {
                var d = Data;
                if (d == null) return "";
                string s = d is System.IFormattable f ? f.ToString(null, CultureInfo.CurrentCulture) : d.ToString();
                if (s == null) return "";
                return d is string && s.StartsWith("'") ? s.Substring(1) : s;
            }
        }

        /// <summary>Live style; assigning copies the values.</summary>
        public ReferenceCellStyle Style
        {
            get => style;
            set => style.CopyFrom(value);
        }

        public CellBorderProperty Border { get; }

        public CellBody Body
        {
            get => body;
            internal set
            {
                if (body == value) return;
                if (body != null) { body.OnDetached(); body.Cell = null; }
                body = value;
                if (body != null) body.Cell = this;
                Worksheet?.RaiseChanged();
            }
        }

        public string Comment { get; set; }

        public CellDataFormatFlag DataFormat { get; internal set; }
        public object DataFormatArgs { get; internal set; }

        /// <summary>The merge this cell belongs to, if any.</summary>
        internal RangePosition? MergeRange => Worksheet?.FindMerge(Row, Column);

        /// <summary>The merged range if this is a merge's top-left cell, else the cell itself.</summary>
        public RangePosition PositionAsRange
        {
            get
            {
                var m = MergeRange;
                return m.HasValue && m.Value.Row == Row && m.Value.Col == Column ? m.Value : new RangePosition(Row, Column, 1, 1);
            }
        }

        /// <summary>True for every cell of a merge, the top-left one included.</summary>
        public bool InsideMergedRange => MergeRange.HasValue;

        /// <summary>True only for a merge's top-left cell.</summary>
        public bool IsMergedCell
        {
            get { var m = MergeRange; return m.HasValue && m.Value.Row == Row && m.Value.Col == Column; }
        }

        /// <summary>False only for cells covered by a merge (not its top-left).</summary>
        public bool IsValidCell
        {
            get { var m = MergeRange; return !m.HasValue || (m.Value.Row == Row && m.Value.Col == Column); }
        }

        /// <summary>Width in columns of the merge starting here (1 otherwise).</summary>
        public int GetColspan() => IsMergedCell ? MergeRange.Value.Cols : 1;

        // Project-specific print properties (saved with the workbook).
        public bool CustomPadding { get; set; }
        public float TopPadding { get; set; }
        public float LeftPadding { get; set; }
        public float RightPadding { get; set; }
        public float BottomPadding { get; set; }
        public bool CustomMargin { get; set; }
        public float TopMargin { get; set; }
        public float LeftMargin { get; set; }
        public float RightMargin { get; set; }
        public float BottomMargin { get; set; }
        public bool ForbidToGrow { get; set; }
        public bool ForbidToGrowBottom { get; set; }
        public bool AutoFillTotalPages { get; set; }
        public string Json { get; set; }

        /// <summary>FRX <c>Padding</c> attribute: "left, top, right, bottom".</summary>
        public string GetCellPadding() => string.Format(CultureInfo.InvariantCulture, "{0}, {1}, {2}, {3}",
            LeftPadding, TopPadding, RightPadding, BottomPadding);

        public override string ToString() => $"Cell{Position}: {DisplayText}";
    }
}
