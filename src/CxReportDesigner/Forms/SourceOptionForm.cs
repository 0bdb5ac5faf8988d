/*
 * Edits the data filter of the zone behind a main row: the AND/OR choice, which filter keys are
 * checked, and an optional expression that replaces the key list when expression mode is on.
 * ActionSourceOption must run before the form is used. It stores the zone, rebuilds the zone's
 * filter list from the designer data's filter set with the same source name, and loads the
 * controls. After that, each control's event handler writes its change straight into the zone's
 * dataFilter. LayoutChildren enables either the list controls or the expression box, and with no
 * zone loaded the edits are not stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CxModel;
using CxModel.Model;

namespace CxReportDesigner.Forms
{
    public partial class SourceOptionForm : Form
    {
        public Views.DesignerForm _DesignerForm;
        /// <summary>
        /// The zone being edited. It is reset to null at the start of each ActionSourceOption call
        /// and stays null unless a main row is given.
        /// </summary>
        Zone _Zone;
        /// <summary>
        /// Must be set before ActionSourceOption loads a main row, because its DataFilters supply
        /// the filter keys and values.
        /// </summary>
        public CxModel.ReportDesignerData myReportDesignerData;
        public SourceOptionForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// void : 開啟此Form前，需要呼叫的設定function
        /// </summary>
        /// <param name="zoneRow">ZoneRow</param>
        public void ActionSourceOption(ZoneRow zoneRow)
        {
            // These handlers are detached while controls are reset and loaded, so those
            // assignments are not written back into a zone. The finally block reattaches them even
            // after an early return or an exception.
            this.cbExpressionMode.CheckedChanged -= new System.EventHandler(this.cbExpressionMode_CheckedChanged);
            this.textBoxCild.TextChanged -= new System.EventHandler(this.textBoxCild_TextChanged);

            try
            {
                this._Zone = null;
                this.checkedListBox.Items.Clear();
                this.cbExpressionMode.Checked = false;
                this.textBoxCild.Text = "";
                LayoutChildren();

                // Any row other than a main row leaves the form cleared with _Zone null.
                if ((zoneRow == null) || zoneRow.ZoneType != ZoneType.MainRow)
                    return;

                this._Zone = zoneRow.Zone;

                // The AND/OR handlers stay attached, so checking a radio button here writes back
                // the same FilterIsAnd value just read.
                if (this._Zone.dataFilter.FilterIsAnd)
                    this.rbAnd.Checked = true;
                else
                    this.rbOR.Checked = true;

                List<Filter> tmpviewcheck = new List<Filter>();
                bool ischeck = false;
                // The designer-wide filter set whose Name matches the zone's SourceName defines
                // which keys the zone may have.
                DataFilter dataFilters = myReportDesignerData.DataFilters
                    .Where(b => b.Name == this._Zone.SourceName)
                    .FirstOrDefault();
                if (dataFilters != null)
                {
                    // Each key keeps the IsChecked the zone already had for it, or false if it is
                    // new, and takes its value from the designer's filter. For example, if the
                    // zone had A checked and C, and the set has A and B, the result is A checked,
                    // B unchecked, and C dropped.
                    foreach (var filter in dataFilters.Filters)
                    {
                        ischeck = false;
                        var a = this._Zone.dataFilter.Filters
                            .Where(p => p.Key == filter.Key)
                            .FirstOrDefault();
                        if(a!=null)
                        {
                            ischeck = a.IsChecked;
                        }
                        this.checkedListBox.Items.Add(filter.Key,ischeck);

                        Filter tmp = new Filter();
                        tmp.Key= filter.Key;
                        tmp.Value = filter.Value;
                        tmp.IsChecked = ischeck;
                        tmpviewcheck.Add(tmp);                        
                    }

                    // The list is replaced in place rather than reassigned, so the zone keeps the
                    // same Filters collection object.
                    this._Zone.dataFilter.Filters.Clear();
                    foreach (var item in tmpviewcheck)
                    {
                        this._Zone.dataFilter.Filters.Add(item);
                    }
                    
                }
                else
                {
                    // With no matching filter set, the zone ends with no filters and the list
                    // stays empty.
                    this._Zone.dataFilter.Filters.Clear();
                }

                if (this._Zone != null)
                {
                    // These are set while the handlers are detached, so LayoutChildren has to be
                    // called explicitly to apply the mode.
                    this.cbExpressionMode.Checked = this._Zone.dataFilter.UseExpresstionMode;
                    this.textBoxCild.Text = this._Zone.dataFilter.Expresstion;
                    LayoutChildren();
                }
            }
            finally
            {
                this.cbExpressionMode.CheckedChanged += new System.EventHandler(this.cbExpressionMode_CheckedChanged);
                this.textBoxCild.TextChanged += new System.EventHandler(this.textBoxCild_TextChanged);
            }
        }

        /// <summary>
        /// void: 依據CheckBox參數，設定子Object Enable屬性
        /// </summary>
        private void LayoutChildren()
        {
            // Exactly one of the two inputs is enabled: the key list with its AND/OR buttons, or
            // the expression box.
            if (this.cbExpressionMode.Checked)
            {
                this.groupBox1.Enabled = false;
                this.rbAnd.Enabled = false;
                this.rbOR.Enabled = false;
                this.checkedListBox.Enabled = false;
                this.textBoxCild.Enabled = true;
            }
            else
            {
                this.groupBox1.Enabled = true;
                this.rbAnd.Enabled = true;
                this.rbOR.Enabled = true;
                this.checkedListBox.Enabled = true;
                this.textBoxCild.Enabled = false;
            }
        }

        /// <summary>
        /// ItemCheck事件觸發.對ZonedataFilter.Filter的IsChecked進行反向操作
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">ItemCheckEventArgs"</param>
        private void checkedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the checkbox changes, so GetItemChecked still returns the old
            // state and its negation is the new one. Items exist only after a zone was loaded.
            string val = this.checkedListBox.Items[e.Index].ToString();
            bool IsCheck = checkedListBox.GetItemChecked(e.Index);

            // The key is matched by the item text. A key with no Filter entry is shown, but its
            // check state is not stored.
            Filter filter = this._Zone.dataFilter.Filters
                .Where(p => p.Key == val)
                .FirstOrDefault();
            if(filter != null)
            {
                filter.IsChecked = !IsCheck;
            }                                    
        }

        /// <summary>
        /// CheckedChanged事件觸發.設定Zone.ZonedataFilter.FilterIsAnd的內容. 如果Zone.ZonedataFilter == null, 則回傳
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs"</param>
        private void checkBoxIsAnd_CheckedChanged(object sender, EventArgs e)
        {
            if ((this._Zone == null) || (this._Zone.dataFilter == null))
                return;
            // Both radio handlers read rbAnd, so a change on either button stores true only when
            // AND is selected.
            this._Zone.dataFilter.FilterIsAnd = this.rbAnd.Checked;
        }

        /// <summary>
        /// CheckedChanged事件觸發.設定Zone.ZonedataFilter.FilterIsAnd的內容. 如果Zone.ZonedataFilter == null, 則回傳
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs"</param>
        private void radioButtonIsOr_CheckedChanged(object sender, EventArgs e)
        {
            if ((this._Zone == null) || (this._Zone.dataFilter == null))
                return;
            // Either button's change fires a handler, and both store the same value.
            this._Zone.dataFilter.FilterIsAnd = this.rbAnd.Checked;
        }

        /// <summary>
        /// CheckedChanged事件觸發.設定Zone.ZonedataFilter.UseExpresstionMode的內容.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs"</param>
        private void cbExpressionMode_CheckedChanged(object sender, EventArgs e)
        {
            if (this._Zone == null)
                return;
            // The mode is stored first, and then the controls are re-enabled to match it.
            this._Zone.dataFilter.UseExpresstionMode = this.cbExpressionMode.Checked;
            LayoutChildren();
        }

        /// <summary>
        /// TextChanged事件觸發.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs"</param>
        private void textBoxCild_TextChanged(object sender, EventArgs e)
        {
            if (this._Zone == null)
                return;
            // Every edit of the text overwrites the zone's expression.
            this._Zone.dataFilter.Expresstion = this.textBoxCild.Text;
        }
    }
}
