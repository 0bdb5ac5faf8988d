/*
 * Fixed dialog that asks how many rows and columns to insert. OK reads both boxes into SetRowNum
 * and SetColNum. Cancel closes with DialogResult.Cancel.
 */
using System;
using System.Windows.Forms;

namespace CxReportDesigner.Forms
{
    /// <summary>
    /// 插入多行或多列
    /// </summary>
    public class InsertRowOrCol : Form
    {
        /// <summary>
        /// 插入的行数
        /// </summary>
        public int SetRowNum { get; set; }

        /// <summary>
        /// 插入的列数
        /// </summary>
        public int SetColNum { get; set; }

        public InsertRowOrCol()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.SetRowNum = TypedValue(this.numRow);
            this.SetColNum = TypedValue(this.numCol);
            // Setting DialogResult closes a modally shown dialog and returns OK to the caller.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 框中的数：Mono 下只键入的文字不一定已进入 Value，按文字取（不是数时取 Value），限制在框的范围内
        /// </summary>
        private static int TypedValue(NumericUpDown box)
        {
            decimal value;
            if (!decimal.TryParse(box.Text, out value)) value = box.Value;
            // Both boxes keep the NumericUpDown default range of 0 to 100. Typed text "250" gives
            // 100, "-3" gives 0, and "2.7" is truncated by the cast to 2.
            return (int)Math.Max(box.Minimum, Math.Min(box.Maximum, value));
        }

        private Label lblRow;
        private Label lblCol;
        private NumericUpDown numRow;
        private NumericUpDown numCol;
        private Button btnOK;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.lblRow = new System.Windows.Forms.Label();
            this.lblCol = new System.Windows.Forms.Label();
            this.numRow = new System.Windows.Forms.NumericUpDown();
            this.numCol = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblRow
            // 
            this.lblRow.Location = new System.Drawing.Point(20, 22);
            this.lblRow.Size = new System.Drawing.Size(70, 20);
            this.lblRow.Text = "插入行数：";
            // 
            // numRow
            // 
            this.numRow.Location = new System.Drawing.Point(100, 20);
            this.numRow.Name = "numRow";
            this.numRow.Size = new System.Drawing.Size(100, 21);
            // 
            // lblCol
            // 
            this.lblCol.Location = new System.Drawing.Point(20, 56);
            this.lblCol.Size = new System.Drawing.Size(70, 20);
            this.lblCol.Text = "插入列数：";
            // 
            // numCol
            // 
            this.numCol.Location = new System.Drawing.Point(100, 54);
            this.numCol.Name = "numCol";
            this.numCol.Size = new System.Drawing.Size(100, 21);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(40, 94);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(125, 94);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.Text = "取消";
            // 
            // InsertRowOrCol
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(230, 135);
            this.Controls.Add(this.lblRow);
            this.Controls.Add(this.numRow);
            this.Controls.Add(this.lblCol);
            this.Controls.Add(this.numCol);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InsertRowOrCol";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "插入行或列";
            this.ResumeLayout(false);
        }
    }
}
