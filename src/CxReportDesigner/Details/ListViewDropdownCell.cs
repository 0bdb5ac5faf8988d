/*
 * Provides a ReoGrid dropdown cell whose list shows one entry per column of a zone's view data
 * source, each written as "[Caption] (Name)". Clicking an entry splits its text on spaces and
 * passes the parts to InsertWithDataBase. That method reads the marker text in column 0 of the
 * cell's row to decide where the first part (the bracketed caption) and the last part (the
 * parenthesised name) are written: the clicked cell, a following row, or the zone's head row. The
 * zone given to the constructor is shared by list setup and insertion.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using unvell.ReoGrid;
using unvell.ReoGrid.Utility;
using unvell.ReoGrid.CellTypes;
using CxModel.Model;

namespace CxReportDesigner.Details
{
    public class ListViewDropdownCell : DropdownCell
    {
        /// <summary>
        /// Created in the constructor and handed to the base class as its DropdownControl; read on
        /// click for the selected entry.
        /// </summary>
        ListView _ListView;
        /// <summary>
        /// Supplies the list's header and entries, and IsHeadRow. It stays null with the
        /// parameterless constructor, and InitializeColumns then leaves the list empty.
        /// </summary>
        Zone _Zone;
        /// <summary>
        /// 初使化：指定ListView
        /// </summary>
        public ListViewDropdownCell()
        {

            _ListView = new ListView
            {
                BorderStyle = BorderStyle.FixedSingle,
                View = View.Details,
                FullRowSelect = false
            };
            // Turns off opening the list on a plain click of the cell.
            PullDownOnClick = false;
            _ListView.Click += new System.EventHandler(this.ListView_Click);
            DropdownControl = _ListView;
            InitializeColumns(_ListView);
        }

        /// <summary>
        /// 初使化：指定ListView及對應在資料庫中查詢欄位的資料
        /// </summary>
        /// <param name="zone">Zone</param>
        public ListViewDropdownCell(Zone zone)
        {
            _Zone = zone;

            _ListView = new ListView
            {
                BorderStyle = BorderStyle.FixedSingle,
                View = View.Details,
                FullRowSelect = false
            };
            PullDownOnClick = false;
            _ListView.Click += new System.EventHandler(this.ListView_Click);
            DropdownControl = _ListView;
            // Runs after _Zone is stored, because InitializeColumns reads it to fill the list.
            InitializeColumns(_ListView);
        }

        /// <summary>
        /// _ListView的Click事件觸發,由事件將選定的資料開始分析，再插入的所選的欄位（Cell）
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs"</param>
        private void ListView_Click(object sender, EventArgs e)
        {
            // Only the first selected entry is used. A click that selects nothing leaves the cell
            // unchanged and the list open.
            if (_ListView.SelectedItems.Count > 0)
            {
                // For an entry "[Qty] (Qty)" the split gives ["[Qty]", "(Qty)"]. A caption
                // containing spaces gives more parts, but only the first and last are read.
                InsertWithDataBase(Cell, _ListView.SelectedItems[0].Text.Split(' '));
                PullUp();
            }
        }

        /// <summary>
        /// void : 開始分析來自ListView所選的值，再插入的所選的欄位（Cell）
        /// </summary>
        /// <param name="cell">Worksheet 被選取的欄位</param>
        /// <param name="rawData"> 來自ListView的資料</param>
        private void InsertWithDataBase(Cell cell, string[] rawData)
        {
            // A single part means the entry text had no space, so nothing is written.
            if (rawData.Count() < 2)
                return;
            var row = cell.Row;
            // The trimmed column-0 text of the clicked row is the marker that chooses one of the
            // branches below.
            var checkData = cell.Worksheet.GetCell(row, 0).DisplayText
                .Trim();
            // A marker with "#" but none of "#N", "#C", "#P" puts the caption into the clicked
            // cell and the name into the same column of the first row below whose column-0 text
            // has no "#".
            if (checkData.Contains("#") && !(checkData.Contains("#N") || checkData.Contains("#C") || checkData.Contains("#P")))
            {
                cell.Data = rawData.FirstOrDefault();
                string checkDataNext;
                // The scan starts at the next row, so the clicked row is never the target even
                // though its marker contains "#".
                while (true)
                {
                    row++;
                    checkDataNext = cell.Worksheet.Cells[row, 0].DisplayText;
                    if (!checkDataNext.Contains("#"))
                    {                        
                        break;
                    }
                }
                string cellString = rawData.LastOrDefault();
                // "?tbl" is replaced with the target row's untrimmed column-0 text plus "." For
                // column-0 text "T1", "x?tbly" becomes "xT1.y".
                if (cellString.Contains("?tbl"))
                {
                    cellString = cellString.Replace("?tbl", checkDataNext + ".");
                }
                cell.Worksheet[row, cell.Column] = cellString;
                return;
            }

            //檢查是否含有算式or函數
            string cellString1 = rawData.LastOrDefault();
            // In the remaining branches the placeholder uses the clicked row's own trimmed marker
            // instead.
            if (cellString1.Contains("?tbl"))
            {
                cellString1 = cellString1.Replace("?tbl", checkData + ".");
            }

            // Markers containing "#N", "#C" or "#P" store the name with a leading apostrophe and
            // skip the head-row step.
            if (checkData.Contains("#N") || checkData.Contains("#C") || checkData.Contains("#P"))
            {
                cell.Data = $"'{cellString1}";
                return;
            }
            else
            {
                cell.Data = cellString1; 
            }

            // For head-row zones only, the caption is also copied upward into the zone's head row,
            // in the same column.
            if (_Zone.IsHeadRow)
            {
                var worksheet = cell.Worksheet;

                ZoneRow zoneRow;
                // Walks up from the clicked row until the column-0 Tag is a ZoneRow of type
                // HeadRow. The clicked row itself is checked first.
                while (true)
                {
                    zoneRow = worksheet.Cells[row, 0].Tag as ZoneRow;
                    if (zoneRow.ZoneType == ZoneType.HeadRow)
                        break;
                    row--;
                }

                Cell rangeCell = worksheet.Cells[row, 0];
                // If column 0 of the head row is merged, the caption goes to the top row of that
                // merged range instead.
                if (rangeCell.InsideMergedRange)
                {
                    Cell mergedCell = worksheet.GetMergedCellOfRange(worksheet.Cells[row, 0]);

                    worksheet[mergedCell.PositionAsRange.StartPos.Row,
                        cell.Column] = rawData.FirstOrDefault();
                }
                else
                {
                    worksheet[row, cell.Column] = rawData.FirstOrDefault();
                }
                return;
            }
        }

        /// <summary>
        /// void : 設定_ListView的Header
        /// </summary>
        /// <param name="listView">listView</param>
        private void InitializeColumns(ListView listView)
        {
            // With no zone or no view data source, the list gets no column and no items.
            if (_Zone == null || _Zone.ViewDataSource == null)
                return;

            listView.Columns.Add(_Zone.ViewDataSource.Name, 170);
            string caption = string.Empty;
            foreach (var viewColumn in _Zone.ViewDataSource.ViewColumns)
            {
                // This is the entry text format that ListView_Click later splits on spaces.
                caption = $"[{viewColumn.Caption}] ({viewColumn.Name})";
                ListViewItem listViewItem = new ListViewItem(caption);
                listView.Items.Add(listViewItem);
            }
        }
    }
}
