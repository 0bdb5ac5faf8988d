// Small stand-in for the ReoGrid library, written for CxReportDesigner from its callers.
// Workbook interface, the worksheet list and the XML file format used by Save/Load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using unvell.ReoGrid.DataFormat;
using unvell.ReoGrid.IO;

namespace unvell.ReoGrid
{
    /// <summary>A set of worksheets that can be saved to and loaded from a file.</summary>
    public interface IWorkbook
    {
        WorksheetCollection Worksheets { get; }

        /// <summary>Writes every worksheet to <paramref name="path"/> (the extension does not matter).</summary>
        void Save(string path, FileFormat format);

        /// <summary>Reads a file written by <see cref="Save"/>; refills the existing worksheets in place.</summary>
        void Load(string path);
    }

    /// <summary>The worksheets of a workbook (shared with any control showing it).</summary>
    public sealed class WorksheetCollection : IEnumerable<Worksheet>
    {
        private readonly List<Worksheet> list = new List<Worksheet>();

        internal event EventHandler Changed;

        public int Count => list.Count;

        public Worksheet this[int index]
        {
            get => list[index];
            set
            {
                if (value == null) throw new ArgumentNullException(nameof(value));
                if (ReferenceEquals(list[index], value)) return;
                list[index] = value;
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        internal void Add(Worksheet sheet) { list.Add(sheet); Changed?.Invoke(this, EventArgs.Empty); }

        public IEnumerator<Worksheet> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Control-less workbook (see <see cref="ReoGridControl.CreateMemoryWorkbook"/>).</summary>
    internal sealed class MemoryWorkbook : IWorkbook
    {
        public MemoryWorkbook() { Worksheets.Add(new Worksheet()); }

        public WorksheetCollection Worksheets { get; } = new WorksheetCollection();

        /// <summary>
        /// The format argument is ignored. This stub always writes its own XML, while ReoGrid
        /// writes the format asked for, such as an Excel 2007 workbook.
        /// </summary>
        public void Save(string path, FileFormat format) => WorkbookFile.Save(this, path);

        /// <summary>
        /// This stub reads back only its own XML. ReoGrid itself also loads its native format and
        /// Excel workbooks.
        /// </summary>
        public void Load(string path) => WorkbookFile.Load(this, path);
    }

    /// <summary>The XML file format.</summary>
    internal static class WorkbookFile
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public static void Save(IWorkbook wb, string path)
        {
            var root = new XElement("reogrid-standin", new XAttribute("version", 1));
            foreach (var ws in wb.Worksheets) root.Add(SaveSheet(ws));
            new XDocument(root).Save(path);
        }

        private static XElement SaveSheet(Worksheet ws)
        {
            var x = new XElement("worksheet",
                new XAttribute("rows", ws.RowCount), new XAttribute("cols", ws.ColumnCount),
                new XAttribute("rowHeaderWidth", ws.RowHeaderWidth));
            for (int r = 0; r < ws.RowCount; r++)
            {
                var h = ws.GetRowHeader(r);
                var e = new XElement("row", new XAttribute("i", r), new XAttribute("h", h.Height));
                if (h.Text != null) e.Add(new XAttribute("text", h.Text));
                x.Add(e);
            }
            for (int c = 0; c < ws.ColumnCount; c++)
            {
                var h = ws.GetColumnHeader(c);
                var e = new XElement("col", new XAttribute("i", c), new XAttribute("w", h.Width));
                if (h.Text != null) e.Add(new XAttribute("text", h.Text));
                x.Add(e);
            }
            foreach (var m in ws.merges)
                x.Add(new XElement("merge", new XAttribute("r", m.Row), new XAttribute("c", m.Col),
                    new XAttribute("rows", m.Rows), new XAttribute("cols", m.Cols)));
            foreach (var cell in ws.Cells) x.Add(SaveCell(cell));
            return x;
        }

        private static XElement SaveCell(Cell c)
        {
            var s = c.Style;
            var x = new XElement("cell", new XAttribute("r", c.Row), new XAttribute("c", c.Column),
                new XAttribute("font", s.FontName), new XAttribute("size", s.FontSize.ToString("R", Inv)),
                new XAttribute("bold", s.Bold), new XAttribute("italic", s.Italic), new XAttribute("underline", s.Underline),
                new XAttribute("halign", s.HAlign), new XAttribute("valign", s.VAlign),
                new XAttribute("indent", s.Indent), new XAttribute("wrap", s.TextWrap),
                new XAttribute("bt", Border(c.borderTop)), new XAttribute("bb", Border(c.borderBottom)),
                new XAttribute("bl", Border(c.borderLeft)), new XAttribute("br", Border(c.borderRight)),
                new XAttribute("customPadding", c.CustomPadding),
                new XAttribute("padding", F(c.TopPadding) + " " + F(c.LeftPadding) + " " + F(c.RightPadding) + " " + F(c.BottomPadding)),
                new XAttribute("customMargin", c.CustomMargin),
                new XAttribute("margin", F(c.TopMargin) + " " + F(c.LeftMargin) + " " + F(c.RightMargin) + " " + F(c.BottomMargin)),
                new XAttribute("forbidToGrow", c.ForbidToGrow), new XAttribute("forbidToGrowBottom", c.ForbidToGrowBottom),
                new XAttribute("autoFillTotalPages", c.AutoFillTotalPages),
                new XAttribute("format", c.DataFormat));
            if (c.Json != null) x.Add(new XAttribute("json", c.Json));
            if (c.DataFormatArgs is DateTimeDataFormatter.DateTimeFormatArgs dfa && dfa.Format != null)
                x.Add(new XAttribute("formatArgs", dfa.Format));
            var d = c.RawData;
            if (d != null)
            {
                string type, text;
                switch (d)
                {
                    case string v: type = "s"; text = v; break;
                    case int v: type = "i"; text = v.ToString(Inv); break;
                    case long v: type = "l"; text = v.ToString(Inv); break;
                    case double v: type = "d"; text = v.ToString("R", Inv); break;
                    case float v: type = "f"; text = v.ToString("R", Inv); break;
                    case decimal v: type = "m"; text = v.ToString(Inv); break;
                    case bool v: type = "b"; text = v.ToString(); break;
                    case DateTime v: type = "t"; text = v.ToString("o", Inv); break;
                    default: type = "s"; text = d.ToString(); break;
                }
                x.Add(new XAttribute("type", type), new XAttribute("data", text));
            }
            return x;
        }

        private static string F(float f) => f.ToString("R", Inv);

        private static string Border(RangeBorderStyle b) => b.Style == BorderLineStyle.None ? "" : ((int)b.Style) + ":" + b.Color.ToArgb().ToString(Inv);

        public static void Load(IWorkbook wb, string path)
        {
            var root = XDocument.Load(path).Root;
            var sheets = root.Elements("worksheet").ToList();
            for (int i = 0; i < sheets.Count; i++)
            {
                if (i >= wb.Worksheets.Count) wb.Worksheets.Add(new Worksheet());
                LoadSheet(wb.Worksheets[i], sheets[i]);
            }
        }

        private static void LoadSheet(Worksheet ws, XElement x)
        {
            ws.suspendEvents = true;
            try
            {
                ws.Reset();
                ws.RowCount = I(x, "rows", Worksheet.DefaultRows);
                ws.ColumnCount = I(x, "cols", Worksheet.DefaultCols);
                ws.RowHeaderWidth = I(x, "rowHeaderWidth", 30);
                foreach (var e in x.Elements("row"))
                {
                    var h = ws.GetRowHeader(I(e, "i", 0));
                    h.Height = (ushort)I(e, "h", RowHeader.DefaultHeight);
                    h.Text = (string)e.Attribute("text");
                }
                foreach (var e in x.Elements("col"))
                {
                    var h = ws.GetColumnHeader(I(e, "i", 0));
                    h.Width = (ushort)I(e, "w", ColumnHeader.DefaultWidth);
                    h.Text = (string)e.Attribute("text");
                }
                foreach (var e in x.Elements("merge"))
                    ws.merges.Add(new RangePosition(I(e, "r", 0), I(e, "c", 0), I(e, "rows", 1), I(e, "cols", 1)));
                foreach (var e in x.Elements("cell")) LoadCell(ws.CreateAndGetCell(I(e, "r", 0), I(e, "c", 0)), e);
            }
            finally { ws.suspendEvents = false; }
            ws.OnRowsHeightChanged(0, ws.RowCount, RowHeader.DefaultHeight);
        }

        private static void LoadCell(Cell c, XElement e)
        {
            var s = c.Style;
            s.FontName = (string)e.Attribute("font");
            s.FontSize = float.Parse((string)e.Attribute("size") ?? "9", Inv);
            s.Bold = B(e, "bold"); s.Italic = B(e, "italic"); s.Underline = B(e, "underline");
            s.HAlign = En<ReoGridHorAlign>(e, "halign"); s.VAlign = En<ReoGridVerAlign>(e, "valign");
            s.Indent = (ushort)I(e, "indent", 0); s.TextWrap = En<TextWrapMode>(e, "wrap");
            c.borderTop = Border(e, "bt"); c.borderBottom = Border(e, "bb");
            c.borderLeft = Border(e, "bl"); c.borderRight = Border(e, "br");
            c.CustomPadding = B(e, "customPadding");
            var p = Floats(e, "padding");
            c.TopPadding = p[0]; c.LeftPadding = p[1]; c.RightPadding = p[2]; c.BottomPadding = p[3];
            c.CustomMargin = B(e, "customMargin");
            var m = Floats(e, "margin");
            c.TopMargin = m[0]; c.LeftMargin = m[1]; c.RightMargin = m[2]; c.BottomMargin = m[3];
            c.ForbidToGrow = B(e, "forbidToGrow"); c.ForbidToGrowBottom = B(e, "forbidToGrowBottom");
            c.AutoFillTotalPages = B(e, "autoFillTotalPages");
            c.Json = (string)e.Attribute("json");
            c.DataFormat = En<CellDataFormatFlag>(e, "format");
            var fa = (string)e.Attribute("formatArgs");
            if (fa != null) c.DataFormatArgs = new DateTimeDataFormatter.DateTimeFormatArgs { Format = fa };
            var text = (string)e.Attribute("data");
            if (text != null)
            {
                switch ((string)e.Attribute("type"))
                {
                    case "i": c.RawData = int.Parse(text, Inv); break;
                    case "l": c.RawData = long.Parse(text, Inv); break;
                    case "d": c.RawData = double.Parse(text, Inv); break;
                    case "f": c.RawData = float.Parse(text, Inv); break;
                    case "m": c.RawData = decimal.Parse(text, Inv); break;
                    case "b": c.RawData = bool.Parse(text); break;
                    case "t": c.RawData = DateTime.Parse(text, Inv, DateTimeStyles.RoundtripKind); break;
                    default: c.RawData = text; break;
                }
            }
        }

        private static int I(XElement e, string name, int def) =>
            int.TryParse((string)e.Attribute(name), NumberStyles.Integer, Inv, out var v) ? v : def;

        private static bool B(XElement e, string name) => bool.TryParse((string)e.Attribute(name), out var v) && v;

        private static T En<T>(XElement e, string name) where T : struct =>
            Enum.TryParse((string)e.Attribute(name), out T v) ? v : default;

        private static float[] Floats(XElement e, string name)
        {
            var r = new float[4];
            var parts = ((string)e.Attribute(name) ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < 4 && i < parts.Length; i++) float.TryParse(parts[i], NumberStyles.Float, Inv, out r[i]);
            return r;
        }

        private static RangeBorderStyle Border(XElement e, string name)
        {
            var v = (string)e.Attribute(name);
            if (string.IsNullOrEmpty(v)) return default;
            var parts = v.Split(':');
            return new RangeBorderStyle(System.Drawing.Color.FromArgb(int.Parse(parts[1], Inv)), (BorderLineStyle)int.Parse(parts[0], Inv));
        }
    }
}
