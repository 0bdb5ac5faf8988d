/*
 * Docked panel that lists the report's public parameter names. Double-clicking a name writes it,
 * wrapped in # marks, into the last clicked cell through the designer. The owner sets
 * _DesignerForm and myReportDesignerData and calls Init, and ActiveCell records each clicked cell.
 */
using System;
using System.Windows.Forms;
using CxModel;
using unvell.ReoGrid;
using unvell.ReoGrid.Events;

namespace CxReportDesigner.Forms
{
    /// <summary>
    /// 公共参数面板：把参数写入点击的单元格
    /// </summary>
    public class PublicFieldsForm : Form
    {
        /// <summary>
        /// 设计器实例
        /// </summary>
        public Views.DesignerForm _DesignerForm;

        /// <summary>
        /// 报表设计数据
        /// </summary>
        public ReportDesignerData myReportDesignerData;

        /// <summary>
        /// 点击的单元格
        /// </summary>
        private CellPosition activePosition;

        public PublicFieldsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 列出公共参数
        /// </summary>
        public void Init()
        {
            // A default CellPosition is row 0, column 0, so a double-click before any cell is
            // clicked writes into that cell.
            this.activePosition = new CellPosition();
            this.lstParameters.Items.Clear();
            // Only names are listed; the double-click handler turns the selected item back into
            // text.
            foreach (Parameter parameter in this.myReportDesignerData.Parameters)
            {
                this.lstParameters.Items.Add(parameter.Name);
            }
        }

        /// <summary>
        /// 记住点击的单元格
        /// </summary>
        public void ActiveCell(CellMouseEventArgs e)
        {
            this.activePosition = e.CellPosition;
        }

        private void lstParameters_DoubleClick(object sender, EventArgs e)
        {
            if (this.lstParameters.SelectedItem == null) return;
            // A parameter named Total becomes the cell text #Total#; a double-click on empty space
            // selects nothing and is ignored.
            this._DesignerForm.EditActiveCell(this.activePosition, string.Format("#{0}#", this.lstParameters.SelectedItem));
        }

        private ListBox lstParameters;

        private void InitializeComponent()
        {
            this.lstParameters = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // lstParameters
            // 
            this.lstParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstParameters.Name = "lstParameters";
            this.lstParameters.DoubleClick += new System.EventHandler(this.lstParameters_DoubleClick);
            // 
            // PublicFieldsForm
            // 
            this.ClientSize = new System.Drawing.Size(220, 300);
            this.Controls.Add(this.lstParameters);
            this.Name = "PublicFieldsForm";
            this.Text = "公共参数";
            this.ResumeLayout(false);
        }
    }
}
