using System.Windows.Forms;

namespace CxReportDesigner.Forms
{
	partial class OptionForm : Form
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要修改
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.optionGroupBox = new System.Windows.Forms.GroupBox();
			this.chkNoShowPageTop = new System.Windows.Forms.CheckBox();
			this.txtFillRowHeight = new System.Windows.Forms.TextBox();
			this.lblFillRowHeight = new System.Windows.Forms.Label();
			this.chkRowFill = new System.Windows.Forms.CheckBox();
			this.chkHideZeros = new System.Windows.Forms.CheckBox();
			this.bottomPanel = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.lblSeparator = new System.Windows.Forms.Label();
			this.lblTitleShow = new System.Windows.Forms.Label();
			this.cboTitleShowCondition = new System.Windows.Forms.ComboBox();
			this.optionGroupBox.SuspendLayout();
			this.bottomPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// optionGroupBox
			// 
			this.optionGroupBox.Controls.Add(this.cboTitleShowCondition);
			this.optionGroupBox.Controls.Add(this.lblTitleShow);
			this.optionGroupBox.Controls.Add(this.chkNoShowPageTop);
			this.optionGroupBox.Controls.Add(this.txtFillRowHeight);
			this.optionGroupBox.Controls.Add(this.lblFillRowHeight);
			this.optionGroupBox.Controls.Add(this.chkRowFill);
			this.optionGroupBox.Controls.Add(this.chkHideZeros);
			this.optionGroupBox.Location = new System.Drawing.Point(30, 24);
			this.optionGroupBox.Name = "optionGroupBox";
			this.optionGroupBox.Size = new System.Drawing.Size(178, 221);
			this.optionGroupBox.TabIndex = 0;
			this.optionGroupBox.TabStop = false;
			this.optionGroupBox.Text = "选项";
			// 
			// chkNoShowPageTop
			// 
			this.chkNoShowPageTop.AutoSize = true;
			this.chkNoShowPageTop.Location = new System.Drawing.Point(22, 135);
			this.chkNoShowPageTop.Name = "chkNoShowPageTop";
			this.chkNoShowPageTop.Size = new System.Drawing.Size(84, 16);
			this.chkNoShowPageTop.TabIndex = 5;
			this.chkNoShowPageTop.Text = "首页非顶行";
			this.chkNoShowPageTop.UseVisualStyleBackColor = true;
			// 
			// txtFillRowHeight
			// 
			this.txtFillRowHeight.Location = new System.Drawing.Point(102, 80);
			this.txtFillRowHeight.Name = "txtFillRowHeight";
			this.txtFillRowHeight.Size = new System.Drawing.Size(43, 21);
			this.txtFillRowHeight.TabIndex = 3;
			// 
			// lblFillRowHeight
			// 
			this.lblFillRowHeight.AutoSize = true;
			this.lblFillRowHeight.Location = new System.Drawing.Point(20, 84);
			this.lblFillRowHeight.Name = "lblFillRowHeight";
			this.lblFillRowHeight.Size = new System.Drawing.Size(77, 12);
			this.lblFillRowHeight.TabIndex = 2;
			this.lblFillRowHeight.Text = "框线范围高度:";
			// 
			// chkRowFill
			// 
			this.chkRowFill.AutoSize = true;
			this.chkRowFill.Location = new System.Drawing.Point(22, 54);
			this.chkRowFill.Name = "chkRowFill";
			this.chkRowFill.Size = new System.Drawing.Size(132, 16);
			this.chkRowFill.TabIndex = 1;
			this.chkRowFill.Text = "填充数据的框线范围";
			this.chkRowFill.UseVisualStyleBackColor = true;
			this.chkRowFill.CheckedChanged += new System.EventHandler(this.chkRowFill_CheckedChanged);
			// 
			// chkHideZeros
			// 
			this.chkHideZeros.AutoSize = true;
			this.chkHideZeros.Location = new System.Drawing.Point(22, 29);
			this.chkHideZeros.Name = "chkHideZeros";
			this.chkHideZeros.Size = new System.Drawing.Size(114, 16);
			this.chkHideZeros.TabIndex = 0;
			this.chkHideZeros.Text = "空值（0）不显示";
			this.chkHideZeros.UseVisualStyleBackColor = true;
			// 
			// bottomPanel
			// 
			this.bottomPanel.Controls.Add(this.btnCancel);
			this.bottomPanel.Controls.Add(this.btnOK);
			this.bottomPanel.Controls.Add(this.lblSeparator);
			this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottomPanel.Location = new System.Drawing.Point(0, 265);
			this.bottomPanel.Name = "bottomPanel";
			this.bottomPanel.Size = new System.Drawing.Size(241, 42);
			this.bottomPanel.TabIndex = 3;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(124, 10);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "取消";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(43, 10);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "确定";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// lblSeparator
			// 
			this.lblSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblSeparator.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblSeparator.Location = new System.Drawing.Point(0, 0);
			this.lblSeparator.Name = "lblSeparator";
			this.lblSeparator.Size = new System.Drawing.Size(241, 2);
			this.lblSeparator.TabIndex = 3;
			// 
			// lblTitleShow
			// 
			this.lblTitleShow.AutoSize = true;
			this.lblTitleShow.Location = new System.Drawing.Point(21, 112);
			this.lblTitleShow.Name = "lblTitleShow";
			this.lblTitleShow.Size = new System.Drawing.Size(29, 12);
			this.lblTitleShow.TabIndex = 6;
			this.lblTitleShow.Text = "首页";
			// 
			// cboTitleShowCondition
			// 
			this.cboTitleShowCondition.FormattingEnabled = true;
			this.cboTitleShowCondition.Items.AddRange(new object[] {
			"第一页",
			"始终",
			"永不"});
			this.cboTitleShowCondition.Location = new System.Drawing.Point(53, 109);
			this.cboTitleShowCondition.Name = "cboTitleShowCondition";
			this.cboTitleShowCondition.Size = new System.Drawing.Size(71, 20);
			this.cboTitleShowCondition.TabIndex = 7;
			// 
			// OptionForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(241, 307);
			this.Controls.Add(this.bottomPanel);
			this.Controls.Add(this.optionGroupBox);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptionForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "系统选项";
			this.optionGroupBox.ResumeLayout(false);
			this.optionGroupBox.PerformLayout();
			this.bottomPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		private System.Windows.Forms.GroupBox optionGroupBox;
		private System.Windows.Forms.Panel bottomPanel;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label lblSeparator;
		private System.Windows.Forms.CheckBox chkHideZeros;
		private System.Windows.Forms.CheckBox chkRowFill;
		private System.Windows.Forms.TextBox txtFillRowHeight;
		private System.Windows.Forms.Label lblFillRowHeight;
		private System.Windows.Forms.CheckBox chkNoShowPageTop;
		private System.Windows.Forms.ComboBox cboTitleShowCondition;
		private System.Windows.Forms.Label lblTitleShow;
	}
}
