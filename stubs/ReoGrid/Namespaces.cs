// Small stand-in for the ReoGrid library, written for CxReportDesigner from its callers.
// Types of the secondary namespaces (events, cell bodies, actions, IO, data formats) and namespace markers.
using System;
using System.Drawing;
using System.Windows.Forms;
using unvell.ReoGrid.Interaction;

namespace unvell.ReoGrid.Events
{
    /// <summary>Mouse event on a cell; sender is the worksheet.</summary>
    public class CellMouseEventArgs : EventArgs
    {
        internal CellMouseEventArgs(Worksheet sheet, CellPosition pos, ReoGridMouseButtons buttons)
        {
            Worksheet = sheet; CellPosition = pos; Buttons = buttons;
        }

        public Worksheet Worksheet { get; }
        public CellPosition CellPosition { get; }
        public ReoGridMouseButtons Buttons { get; }
    }

    /// <summary>Raised per column whose width was set.</summary>
    public class ColumnsWidthChangedEventArgs : EventArgs
    {
        internal ColumnsWidthChangedEventArgs(int index, int width) { Index = index; Width = width; }

        public int Index { get; }
        public int Width { get; }
    }

    /// <summary>Raised after row heights were set or rows were added/removed.</summary>
    public class RowsHeightChangedEventArgs : EventArgs
    {
        internal RowsHeightChangedEventArgs(int row, int count, int height) { Row = row; Count = count; Height = height; }

        public int Row { get; }
        public int Count { get; }
        public int Height { get; }
    }

    /// <summary>Raised before in-place editing starts; set IsCancelled to block it.</summary>
    public class CellBeforeEditEventArgs : EventArgs
    {
        internal CellBeforeEditEventArgs(Cell cell) { Cell = cell; }

        public Cell Cell { get; }
        public bool IsCancelled { get; set; }
    }
}

namespace unvell.ReoGrid.Interaction
{
    public enum ReoGridMouseButtons { None, Left, Right, Middle }
}

namespace unvell.ReoGrid.CellTypes
{
    /// <summary>Plain cell body; installing a new one restores a plain cell.</summary>
    public class CellBody
    {
        public CellBody() { }

        /// <summary>The cell this body is installed in (null until installed).</summary>
        public Cell Cell { get; internal set; }

        public string Comment { get; set; }

        internal virtual void OnDetached() { }
    }

    /// <summary>A cell body showing <see cref="DropdownControl"/> under the cell.</summary>
    public class DropdownCell : CellBody
    {
        private ToolStripDropDown popup;
        private ToolStripControlHost host;
        private Control dropdownControl;

        public DropdownCell() { }

        /// <summary>True: a click anywhere on the cell opens the dropdown; false: only its button.</summary>
        public bool PullDownOnClick { get; set; } = true;

        public Control DropdownControl
        {
            get => dropdownControl;
            set { PullUp(); dropdownControl = value; host = null; popup = null; }
        }

        internal bool IsDroppedDown => popup != null && popup.Visible;

        /// <summary>Opens the dropdown under the cell's bounds (client coordinates of <paramref name="owner"/>).</summary>
        internal void PullDown(Control owner, Rectangle cellBounds)
        {
            if (dropdownControl == null || owner == null || !owner.IsHandleCreated) return;
            if (popup == null)
            {
                popup = new ToolStripDropDown { AutoClose = true, Padding = Padding.Empty, Margin = Padding.Empty };
                host = new ToolStripControlHost(dropdownControl) { AutoSize = false, Margin = Padding.Empty, Padding = Padding.Empty };
                popup.Items.Add(host);
            }
            int w = Math.Max(cellBounds.Width, dropdownControl.Width);
            int h = Math.Max(dropdownControl.Height, 120);
            host.Size = new Size(w, h);
            dropdownControl.Size = new Size(w, h);
            popup.Show(owner, new Point(cellBounds.Left, cellBounds.Bottom));
            dropdownControl.Focus();
        }

        /// <summary>Closes the dropdown.</summary>
        public void PullUp()
        {
            if (popup != null && popup.Visible) popup.Close();
        }

        internal override void OnDetached()
        {
            // a replaced dropdown is not reused: release its popup and control (undisposed
            // double-buffered controls can crash Mono's finalizer thread at exit)
            PullUp();
            popup?.Dispose();
            dropdownControl?.Dispose();
            popup = null; host = null; dropdownControl = null;
        }
    }
}

namespace unvell.ReoGrid.IO
{
    public enum FileFormat { ReoGridFormat }
}

namespace unvell.ReoGrid.DataFormat
{
    public enum CellDataFormatFlag { General, Number, Text, DateTime }

    /// <summary>Holder of the date/time format arguments.</summary>
    public class DateTimeDataFormatter
    {
        public class DateTimeFormatArgs
        {
            public string Format { get; set; }
        }
    }
}

namespace unvell.ReoGrid.Actions
{
    /// <summary>An action over a range, run by whoever sets <see cref="Worksheet"/> and calls Do().</summary>
    public abstract class WorksheetReusableAction
    {
        protected WorksheetReusableAction(RangePosition range) { Range = range; }

        public RangePosition Range { get; protected set; }

        /// <summary>Set by the runner before <see cref="Do"/>.</summary>
        public Worksheet Worksheet { get; set; }

        public abstract void Do();
        public abstract void Undo();
        public abstract string GetName();
        public abstract WorksheetReusableAction Clone(RangePosition range);
    }
}

// Namespaces the project only imports: one internal marker type each.
namespace unvell.ReoGrid.Data { internal static class ReoGridStandInDataNs { } }
namespace unvell.ReoGrid.Main { internal static class ReoGridStandInMainNs { } }
namespace unvell.ReoGrid.Utility { internal static class ReoGridStandInUtilityNs { } }
namespace unvell.ReoGrid.Rendering { internal static class ReoGridStandInRenderingNs { } }
namespace unvell.ReoGrid.PropertyPages { internal static class ReoGridStandInPropertyPagesNs { } }
namespace unvell.ReoGrid.Editor.LangRes { internal static class ReoGridStandInLangResNs { } }
