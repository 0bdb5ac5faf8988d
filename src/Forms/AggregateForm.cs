/*
 * A dialog for editing one jAggregate against the report design data: the caller sets Aggregate,
 * jReportDesignerData, CurrentAction and, when editing, OldName before showing it. When the form
 * is shown, jUI_Shown fills the grouping and print-position combo boxes from the main zone rows,
 * with row names read from column 0 of the first worksheet. It then copies the aggregate's values
 * into the controls. On OK, ValidateInput checks each field and the name's uniqueness, SetData
 * writes the controls back into the same aggregate object, and DialogResult closes the dialog.
 * Reset regenerates or restores the name depending on CurrentAction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using CxModel;
using CxModel.Model;

using CxReportDesigner.Models.DataModels;
using CxReportDesigner.Models.OtherModels;

namespace CxReportDesigner.Forms
{
    /// <summary>
    /// 汇总窗口
    /// </summary>
    public class AggregateForm : Form
    {
        #region 字段

        /// <summary>
        /// The object being edited; SetData writes into it directly, so the caller sees the changes
        /// through the reference it passed in.
        /// </summary>
        private jAggregate aggregate;
        private ReportDesignerData reportDesignerData;

        /// <summary>
        /// Compared against the literals "新增" and "修改"; any other value turns off both the
        /// duplicate-name check and the Reset button's behaviour.
        /// </summary>
        private string currentAction;
        /// <summary>
        /// The name to restore when Reset is pressed in "修改" mode.
        /// </summary>
        private string oldName;

        /// <summary>
        /// Built in jUI_Shown in the same order as the combo box items, so an index found in these
        /// lists is also a valid SelectedIndex for the matching combo box.
        /// </summary>
        List<PrintOnItem> printOnItems;
        List<EvaluatorItem> evaluatorItems;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox grpMain;
        private System.Windows.Forms.Button btnSure;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblExpression;
        private System.Windows.Forms.ComboBox cmbTotalType;
        private System.Windows.Forms.Label lblTotalType;
        private System.Windows.Forms.TextBox txtEvaluateCondition;
        private System.Windows.Forms.Label lblEvaluateCondition;
        private System.Windows.Forms.ComboBox cmbEvaluator;
        private System.Windows.Forms.Label lblEvaluator;
        private System.Windows.Forms.TextBox txtExpression;
        private System.Windows.Forms.ComboBox cmbPrintOn;
        private System.Windows.Forms.Label lblPrintOn;

        #endregion

        #region 属性

        /// <summary>
        /// 当前的全局数据
        /// </summary>
        public jAggregate Aggregate
        {
            get
            {
                return this.aggregate;
            }
            set
            {
                this.aggregate = value;
            }
        }

        /// <summary>
        /// 报报表设计数据
        /// </summary>
        public ReportDesignerData jReportDesignerData
        {
            get
            {
                return this.reportDesignerData;
            }
            set
            {
                this.reportDesignerData = value;
            }
        }

        public string CurrentAction
        {
            get
            {
                return this.currentAction;
            }
            set
            {
                this.currentAction = value;
            }
        }

        public string OldName
        {
            get
            {
                return this.oldName;
            }
            set
            {
                this.oldName = value;
            }
        }

        #endregion

        #region 构造

        public AggregateForm()
        {
            InitializeComponent();


        }

        #endregion

        #region 实现

        /// <summary>
        /// 确定按钮的事件响应
        /// </summary>
        private void btnSure_Click(object sender, EventArgs e)
        {
            // A failed check has already shown its message, so returning here leaves the dialog
            // open for correction.
            if (!ValidateInput())
            {
                return;
            }

            // Runs only after validation, so both combo boxes have a selection and the casts in
            // SetData succeed.
            SetData();

            // Setting DialogResult closes a dialog shown with ShowDialog and reports OK to the
            // caller.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 将数据设置到对应的属性
        /// </summary>
        private void SetData()
        {
            this.Aggregate.Name = this.txtName.Text;
            this.Aggregate.TotalType = GetTotalType();
            this.Aggregate.Expression = this.txtExpression.Text;
            // SelectedItem holds the EvaluatorItem objects added in LoadEvaluate, so the stored
            // value is the "ZoneRow…" key, not the displayed text.
            this.Aggregate.Evaluator = ((EvaluatorItem)this.cmbEvaluator.SelectedItem).Value;
            this.Aggregate.EvaluateCondition = this.txtEvaluateCondition.Text;
            this.Aggregate.PrintOn = ((PrintOnItem)this.cmbPrintOn.SelectedItem).Value;
        }

        private string GetTotalType()
        {
            string totalType = "";
            return totalType;
        }

        /// <summary>
        /// 校验输入数据
        /// </summary>
        private bool ValidateInput()
        {
            bool result = true;

            // The checks run in a fixed order, and only the first failure is reported.
            if (string.IsNullOrEmpty(this.txtName.Text))
            {
                MessageBox.Show("请输入名称", "错误", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            if (IsRepeatName())
            {
                MessageBox.Show("名称不能重复", "错误", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            if (string.IsNullOrEmpty(this.txtExpression.Text))
            {
                MessageBox.Show("请输入表达式", "错误", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            // With DropDownList style, Text is empty only when nothing is selected; this is what
            // guarantees non-null SelectedItem casts in SetData.
            if (string.IsNullOrEmpty(this.cmbEvaluator.Text))
            {
                MessageBox.Show("请选择分组", "错误", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            if (string.IsNullOrEmpty(this.cmbPrintOn.Text))
            {
                MessageBox.Show("请选择打印位置", "错误", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            return result;
        }

        /// <summary>
        /// 判断是否存在重复名称
        /// </summary>
        private bool IsRepeatName()
        {
            bool result = false;

            // Names are compared after trimming both sides, so "A " clashes with "A". When adding,
            // any existing aggregate clashes; when editing, the aggregate's own entry is skipped
            // by id, so keeping its current name is allowed. If there is no design data, or
            // CurrentAction is neither literal, nothing counts as a duplicate.
            if (this.jReportDesignerData != null)
            {
                if (this.CurrentAction == "新增")//新增修改
                {
                    //判断是否存在重复名称，如果存在的话需要给出提示
                    jAggregate aggreateCb = this.jReportDesignerData.Aggregates.FirstOrDefault(b => b.Name.Trim() == this.txtName.Text.Trim());
                    if (aggreateCb != null)
                    {
                        result = true;
                    }
                }
                else if (this.CurrentAction == "修改")
                {
                    //判断是否存在重复名称，如果存在的话需要给出提示
                    jAggregate aggreateCb = this.jReportDesignerData.Aggregates.FirstOrDefault(b => b.id != this.Aggregate.id && b.Name.Trim() == this.txtName.Text.Trim());
                    if (aggreateCb != null)
                    {
                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 取消按钮的事件响应
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 名称的重置按钮事件响应
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            ResetName();
        }

        /// <summary>
        /// 重置名称
        /// </summary>
        private void ResetName()
        {
            // In add mode a fresh default name is generated; in edit mode the name the aggregate
            // had when the dialog opened is restored.
            if (this.CurrentAction == "新增")
            {
                if (this.Aggregate != null)
                {
                    string defaultName = GetDefaultName();
                    this.Aggregate.ResetName(defaultName);
                    // Reads the name back from the aggregate after ResetName, so the box shows
                    // what the aggregate stored. The aggregate itself is changed even if the
                    // dialog is later cancelled.
                    this.txtName.Text = this.Aggregate.Name;
                }
            }
            else if (this.CurrentAction == "修改")
            {
                this.txtName.Text = this.OldName;
            }
        }

        /// <summary>
        /// 获取默认名称
        /// </summary>
        private string GetDefaultName()
        {
            string defaultName = "";

            if (this.jReportDesignerData != null)
            {
                // Takes the largest numeric suffix among the existing aggregates and adds one. For
                // example, digit parts "3", "12" and "x" parse as 3, 12 and 0, which gives
                // "汇总项13".
                long maxIndex = 0;

                foreach (jAggregate tempItem in this.jReportDesignerData.Aggregates)
                {
                    string dimitName = tempItem.GetDigitPartOfName();

                    long temp;
                    // A failed parse leaves temp at 0, so names without digits never raise the
                    // maximum.
                    long.TryParse(dimitName, out temp);

                    if (temp > maxIndex)
                    {
                        maxIndex = temp;
                    }
                }

                defaultName = string.Format("汇总项{0}", maxIndex + 1);
            }

            // Reached only when there is no design data. The first 8 bytes of a new Guid are read
            // as a long, which can be negative.
            if (string.IsNullOrEmpty(defaultName))
            {
                defaultName = string.Format("汇总项{0}", BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0).ToString());
            }

            return defaultName;
        }

        /// <summary>
        /// 页面加载的方法
        /// </summary>
        private void jUI_Shown(object sender, EventArgs e)
        {
            // The lists must be loaded before the indices below are looked up, because the
            // selections are found by position in them.
            LoadEvaluate();
            LoadPintOn();

            if (this.Aggregate != null)
            {
                this.txtName.Text = this.Aggregate.Name;
                this.txtExpression.Text = this.Aggregate.Expression;
                // The selection is found by matching the stored Value. If nothing matches, the
                // combo box stays unselected and ValidateInput will then refuse OK.
                int evaluatorIndex = -1;
                if (!string.IsNullOrEmpty(this.Aggregate.Evaluator) && this.evaluatorItems.Count > 0)
                {
                    EvaluatorItem temp = evaluatorItems.FirstOrDefault(b => b.Value == this.Aggregate.Evaluator);
                    if (temp != null)
                    {
                        evaluatorIndex = this.evaluatorItems.IndexOf(temp);
                    }
                }

                if (evaluatorIndex >= 0)
                {
                    this.cmbEvaluator.SelectedIndex = evaluatorIndex;
                }

                this.txtEvaluateCondition.Text = this.Aggregate.EvaluateCondition;

                int tempIndex = -1;
                if (!string.IsNullOrEmpty(this.Aggregate.PrintOn) && this.printOnItems.Count > 0)
                {
                    PrintOnItem temp = this.printOnItems.FirstOrDefault(b => b.Value == this.Aggregate.PrintOn);
                    if (temp != null)
                    {
                        tempIndex = this.printOnItems.IndexOf(temp);
                    }
                }

                if (tempIndex >= 0)
                {
                    this.cmbPrintOn.SelectedIndex = tempIndex;
                }

            }
        }

        /// <summary>
        /// 加载打印位置
        /// </summary>
        private void LoadPintOn()
        {
            // Only main rows whose zone is a foot row become print positions. Their value is
            // "FootRow" plus the zone's DistintID, and rows with an empty name are skipped.
            this.printOnItems = new List<PrintOnItem>();

            if (this.jReportDesignerData != null)
            {
                foreach (ZoneRow item in this.jReportDesignerData.ZoneRows)
                {
                    if (item.ZoneType == ZoneType.MainRow && item.Zone != null && item.Zone.IsFootRow)
                    {
                        string name = GetZoneRowName(this.jReportDesignerData, item.ID);
                        if (!string.IsNullOrEmpty(name))
                        {
                            PrintOnItem temp = new PrintOnItem();
                            temp.Display = name + "打印";
                            temp.Value = "FootRow" + item.Zone.DistintID;
                            printOnItems.Add(temp);
                        }
                    }
                }
            }

            // The two page-based positions are always appended after the foot rows, so the list
            // never has fewer than two items.
            PrintOnItem pageNext = new PrintOnItem();
            pageNext.Display = "下一页打印";
            pageNext.Value = "NextPage";
            printOnItems.Add(pageNext);

            PrintOnItem lastPage = new PrintOnItem();
            lastPage.Display = "最后一页打印";
            lastPage.Value = "LastPage";
            printOnItems.Add(lastPage);

            // Items are appended to the combo box, which starts empty, so positions match
            // printOnItems.
            this.cmbPrintOn.Items.AddRange(printOnItems.ToArray());
            this.cmbPrintOn.DisplayMember = "Display";
            this.cmbPrintOn.ValueMember = "Value";

        }

        /// <summary>
        /// 加载分组
        /// </summary>
        private void LoadEvaluate()
        {
            this.evaluatorItems = new List<EvaluatorItem>();

            if (this.jReportDesignerData != null)
            {
                foreach (ZoneRow item in this.jReportDesignerData.ZoneRows)
                {
                    // Every named main row is offered as a grouping. The value is built from the
                    // row's own DistintID, unlike the print positions, which use the zone's.
                    if (item.ZoneType == ZoneType.MainRow)
                    {
                        string name = GetZoneRowName(this.jReportDesignerData, item.ID);
                        if (!string.IsNullOrEmpty(name))
                        {
                            EvaluatorItem temp = new EvaluatorItem();
                            temp.Display = "当[" + name + "]变化时";
                            temp.Value = "ZoneRow" + item.DistintID;
                            evaluatorItems.Add(temp);
                        }
                    }
                }
            }

            this.cmbEvaluator.Items.AddRange(evaluatorItems.ToArray());
            this.cmbEvaluator.DisplayMember = "Display";
            this.cmbEvaluator.ValueMember = "Value";
        }

        /// <summary>
        /// 获取行名称
        /// </summary>
        private string GetZoneRowName(ReportDesignerData DesignerData, int zoneRowID)
        {
            string result = "";

            if (DesignerData != null)
            {
                // zoneRowID is used directly as a row index into the first worksheet, and the name
                // is the text in column 0 of that row.
                unvell.ReoGrid.Worksheet sheet = DesignerData.MainWorkbook.Worksheets[0];
                if (sheet != null)
                {
                    // IDs outside 0..Rows-1 yield an empty name, which makes the callers skip that
                    // row.
                    if (zoneRowID >= 0 && zoneRowID <= sheet.Rows - 1)
                    {
                        // An empty cell becomes "" rather than null.
                        result = (sheet.GetCellData(zoneRowID, 0) ?? "").ToString();
                    }
                }
            }

            return result;
        }

        #endregion

        #region 界面

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this wires Shown to jUI_Shown and the three buttons to their handlers.
        /// Both list combo boxes use DropDownList style and start with no items.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpMain = new System.Windows.Forms.GroupBox();
            this.cmbPrintOn = new System.Windows.Forms.ComboBox();
            this.lblPrintOn = new System.Windows.Forms.Label();
            this.txtExpression = new System.Windows.Forms.TextBox();
            this.txtEvaluateCondition = new System.Windows.Forms.TextBox();
            this.lblEvaluateCondition = new System.Windows.Forms.Label();
            this.cmbEvaluator = new System.Windows.Forms.ComboBox();
            this.lblEvaluator = new System.Windows.Forms.Label();
            this.lblExpression = new System.Windows.Forms.Label();
            this.cmbTotalType = new System.Windows.Forms.ComboBox();
            this.lblTotalType = new System.Windows.Forms.Label();
            this.btnReset = new System.Windows.Forms.Button();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.btnSure = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpMain
            // 
            this.grpMain.Controls.Add(this.cmbPrintOn);
            this.grpMain.Controls.Add(this.lblPrintOn);
            this.grpMain.Controls.Add(this.txtExpression);
            this.grpMain.Controls.Add(this.txtEvaluateCondition);
            this.grpMain.Controls.Add(this.lblEvaluateCondition);
            this.grpMain.Controls.Add(this.cmbEvaluator);
            this.grpMain.Controls.Add(this.lblEvaluator);
            this.grpMain.Controls.Add(this.lblExpression);
            this.grpMain.Controls.Add(this.cmbTotalType);
            this.grpMain.Controls.Add(this.lblTotalType);
            this.grpMain.Controls.Add(this.btnReset);
            this.grpMain.Controls.Add(this.txtName);
            this.grpMain.Controls.Add(this.lblName);
            this.grpMain.Location = new System.Drawing.Point(12, 12);
            this.grpMain.Name = "grpMain";
            this.grpMain.Size = new System.Drawing.Size(345, 187);
            this.grpMain.TabIndex = 0;
            this.grpMain.TabStop = false;
            this.grpMain.Text = "设置";
            // 
            // cmbPrintOn
            // 
            this.cmbPrintOn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintOn.FormattingEnabled = true;
            this.cmbPrintOn.Location = new System.Drawing.Point(79, 155);
            this.cmbPrintOn.Name = "cmbPrintOn";
            this.cmbPrintOn.Size = new System.Drawing.Size(211, 20);
            this.cmbPrintOn.TabIndex = 12;
            // 
            // lblPrintOn
            // 
            this.lblPrintOn.AutoSize = true;
            this.lblPrintOn.Location = new System.Drawing.Point(18, 158);
            this.lblPrintOn.Name = "lblPrintOn";
            this.lblPrintOn.Size = new System.Drawing.Size(65, 12);
            this.lblPrintOn.TabIndex = 13;
            this.lblPrintOn.Text = "打印位置：";
            // 
            // txtExpression
            // 
            this.txtExpression.Location = new System.Drawing.Point(79, 75);
            this.txtExpression.Name = "txtExpression";
            this.txtExpression.Size = new System.Drawing.Size(211, 21);
            this.txtExpression.TabIndex = 11;
            // 
            // txtEvaluateCondition
            // 
            this.txtEvaluateCondition.Location = new System.Drawing.Point(79, 128);
            this.txtEvaluateCondition.Name = "txtEvaluateCondition";
            this.txtEvaluateCondition.Size = new System.Drawing.Size(211, 21);
            this.txtEvaluateCondition.TabIndex = 10;
            // 
            // lblEvaluateCondition
            // 
            this.lblEvaluateCondition.AutoSize = true;
            this.lblEvaluateCondition.Location = new System.Drawing.Point(18, 131);
            this.lblEvaluateCondition.Name = "lblEvaluateCondition";
            this.lblEvaluateCondition.Size = new System.Drawing.Size(65, 12);
            this.lblEvaluateCondition.TabIndex = 9;
            this.lblEvaluateCondition.Text = "求值条件：";
            // 
            // cmbEvaluator
            // 
            this.cmbEvaluator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEvaluator.FormattingEnabled = true;
            this.cmbEvaluator.Location = new System.Drawing.Point(79, 102);
            this.cmbEvaluator.Name = "cmbEvaluator";
            this.cmbEvaluator.Size = new System.Drawing.Size(211, 20);
            this.cmbEvaluator.TabIndex = 8;
            // 
            // lblEvaluator
            // 
            this.lblEvaluator.AutoSize = true;
            this.lblEvaluator.Location = new System.Drawing.Point(18, 105);
            this.lblEvaluator.Name = "lblEvaluator";
            this.lblEvaluator.Size = new System.Drawing.Size(41, 12);
            this.lblEvaluator.TabIndex = 7;
            this.lblEvaluator.Text = "分组：";
            // 
            // lblExpression
            // 
            this.lblExpression.AutoSize = true;
            this.lblExpression.Location = new System.Drawing.Point(18, 79);
            this.lblExpression.Name = "lblExpression";
            this.lblExpression.Size = new System.Drawing.Size(53, 12);
            this.lblExpression.TabIndex = 5;
            this.lblExpression.Text = "表达式：";
            // 
            // cmbTotalType
            // 
            this.cmbTotalType.FormattingEnabled = true;
            this.cmbTotalType.Location = new System.Drawing.Point(79, 50);
            this.cmbTotalType.Name = "cmbTotalType";
            this.cmbTotalType.Size = new System.Drawing.Size(211, 20);
            this.cmbTotalType.TabIndex = 4;
            this.cmbTotalType.Text = "Sum";
            // 
            // lblTotalType
            // 
            this.lblTotalType.AutoSize = true;
            this.lblTotalType.Location = new System.Drawing.Point(18, 53);
            this.lblTotalType.Name = "lblTotalType";
            this.lblTotalType.Size = new System.Drawing.Size(41, 12);
            this.lblTotalType.TabIndex = 3;
            this.lblTotalType.Text = "类型：";
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(294, 21);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(41, 23);
            this.btnReset.TabIndex = 2;
            this.btnReset.Text = "重置";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(79, 23);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(211, 21);
            this.txtName.TabIndex = 1;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(18, 26);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(41, 12);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "名称：";
            // 
            // btnSure
            // 
            this.btnSure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSure.Location = new System.Drawing.Point(179, 205);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(75, 23);
            this.btnSure.TabIndex = 1;
            this.btnSure.Text = "确定";
            this.btnSure.UseVisualStyleBackColor = true;
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(260, 205);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // AggregateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(369, 239);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSure);
            this.Controls.Add(this.grpMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AggregateForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "汇总";
            this.Shown += new System.EventHandler(this.jUI_Shown);
            this.grpMain.ResumeLayout(false);
            this.grpMain.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
