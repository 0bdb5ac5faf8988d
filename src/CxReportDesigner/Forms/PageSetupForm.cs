/*
 * Edits paper size and orientation for the report in a modal dialog. Init loads the paper list
 * through PaperHelper and copies IsA3 and Landscape into the controls. The OK handler writes them
 * back and looks up the matching paper entry to set ReportWidth. Init must run before OK is
 * clicked, because the lookup uses the list Init loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CxReportDesigner.Business;
using CxReportDesigner.Util;
using CxModel.Model;

namespace CxReportDesigner.Forms
{
    public partial class PageSetupForm : Form
    {
        public CxModel.ReportDesignerData myReportDesignerData;
        /// <summary>
        /// Paper entries matched by ItemName and Direction; this is null until Init runs.
        /// </summary>
        private List<PaperItem> myPaperList;

        public PageSetupForm()
        {
            InitializeComponent();
        }

        public void Init()
        {
            PaperHelper ph = new PaperHelper();
            myPaperList = ph.LoadConfigData();

            this.cboPaperSize.Text = this.myReportDesignerData.IsA3 ? "A3" : "A4";
            if (this.myReportDesignerData.Landscape)
            {
                rdoLandscape.Checked = true;
            }
            else
            {
                rdoPortrait.Checked = true;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Direction stays empty if neither radio button is checked, and then no paper entry
            // matches.
            string Direction = string.Empty;
            if (this.rdoLandscape.Checked)
            {
                Direction = "横向";
            }
            else if (this.rdoPortrait.Checked)
            {
                Direction = "纵向";
            }
            // Any combo text other than exactly "A4" is stored as A3.
            if (this.cboPaperSize.Text == "A4")
            {
                this.myReportDesignerData.IsA3 = false;
            }
            else
            {
                this.myReportDesignerData.IsA3 = true;
            }
            this.myReportDesignerData.Landscape = this.rdoLandscape.Checked;
            // When no entry matches both size and direction, ReportWidth keeps its previous value.
            var pi = myPaperList.FirstOrDefault(p => p.ItemName == cboPaperSize.Text && p.Direction == Direction);
            if (pi != null)
            {
                // Width is stored as text in the paper entry and is parsed to a double here.
                this.myReportDesignerData.ReportWidth = double.Parse(pi.Width);
            }
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
