/*
 * Shows the report's display options in a modal dialog and writes the user's choices back into the
 * shared ReportDesignerData. The caller must assign myReportDesignerData and call Init before
 * showing the form. Init copies stored values into the controls. The OK handler validates the fill
 * height and copies the controls back. The row-fill checkbox handler keeps the height box enabled
 * only while row fill is on.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using unvell.ReoGrid;
using unvell.ReoGrid.IO;
using unvell.ReoGrid.Data;
using unvell.ReoGrid.Main;
using unvell.ReoGrid.CellTypes;
using CxReportDesigner.Util;
using CxReportDesigner.Dialogs;
using CxModel.Model;
using CxReportDesigner.Business;
using System.Text.RegularExpressions;

namespace CxReportDesigner.Forms
{
    public partial class OptionForm : Form
    {
        /// <summary>
        /// Shared report settings object, read by Init and chkRowFill_CheckedChanged and written by
        /// btnOK_Click; it must be set before either runs.
        /// </summary>
        public CxModel.ReportDesignerData myReportDesignerData;
        public OptionForm()
        {
            InitializeComponent();
            
        }

        public void Init()
        {
            this.chkHideZeros.Checked = this.myReportDesignerData.HideZeros;
            this.chkRowFill.Checked = this.myReportDesignerData.IsRowFill;
            if (this.myReportDesignerData.IsRowFill)
            {
                txtFillRowHeight.Enabled = true;
                txtFillRowHeight.Text = myReportDesignerData.FillRowHeight.ToString();
            }
            else
            {
                txtFillRowHeight.Enabled = false;
            }
            this.chkNoShowPageTop.Checked = myReportDesignerData.NoShowPageTop;
            // A stored condition that is null or empty shows as "始终" rather than a blank combo
            // box.
            if(string.IsNullOrEmpty(this.myReportDesignerData.TitleShowCondition))
            {
                cboTitleShowCondition.Text = "始终";
            }else
            {
                cboTitleShowCondition.Text = this.myReportDesignerData.TitleShowCondition;
            }
        }

        /// <summary>
        /// Checkbox values are written to the data before the height is validated, so they remain
        /// written even when validation fails and the dialog stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.myReportDesignerData.HideZeros = chkHideZeros.Checked;
            this.myReportDesignerData.IsRowFill = chkRowFill.Checked;
            this.myReportDesignerData.NoShowPageTop = this.chkNoShowPageTop.Checked;
            if(chkRowFill.Checked)
            {
                // Accepts only positive integers with no leading zero: "12" passes, while "0",
                // "012", "-3" and "1.5" fail.
                Regex os = new Regex("^[1-9]\\d*$");
                if(os.IsMatch(txtFillRowHeight.Text))
                {
                    myReportDesignerData.FillRowHeight = int.Parse(txtFillRowHeight.Text);
                }
                else
                {
                    MessageBox.Show("数据的框线范围高度必须是整数，请重新输入！");
                    return;
                }
            }
            this.myReportDesignerData.TitleShowCondition = cboTitleShowCondition.Text;
            // Setting DialogResult on a modal form closes it and returns OK to the caller.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void chkRowFill_CheckedChanged(object sender, EventArgs e)
        {
            if (chkRowFill.Checked)
            {
                txtFillRowHeight.Enabled = true;
                // Prefills only an empty box and only when zone rows exist, using the height of
                // sheet row ZoneRows.Count - 1 in the first worksheet; with 3 zone rows that is
                // row 2.
                if(string.IsNullOrEmpty(txtFillRowHeight.Text) ==true && myReportDesignerData.ZoneRows.Any() == true)
                {
                    txtFillRowHeight.Text = myReportDesignerData.MainWorkbook.Worksheets[0].GetRowHeight(myReportDesignerData.ZoneRows.Count - 1).ToString();
                }
            }
            else
            {
                txtFillRowHeight.Enabled = false;
            }
        }
    }
}
