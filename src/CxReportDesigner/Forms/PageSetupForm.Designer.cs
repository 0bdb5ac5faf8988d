using System.Windows.Forms;

namespace CxReportDesigner.Forms
{
	partial class PageSetupForm : Form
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
			this.paperSizeGroupBox = new System.Windows.Forms.GroupBox();
			this.cboPaperSize = new System.Windows.Forms.ComboBox();
			this.lblPaperSize = new System.Windows.Forms.Label();
			this.directionGroupBox = new System.Windows.Forms.GroupBox();
			this.picDirection = new System.Windows.Forms.PictureBox();
			this.rdoLandscape = new System.Windows.Forms.RadioButton();
			this.rdoPortrait = new System.Windows.Forms.RadioButton();
			this.bottomPanel = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.lblSeparator = new System.Windows.Forms.Label();
			this.paperSizeGroupBox.SuspendLayout();
			this.directionGroupBox.SuspendLayout();
			this.bottomPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picDirection)).BeginInit();
			this.SuspendLayout();
			// 
			// paperSizeGroupBox
			// 
			this.paperSizeGroupBox.Controls.Add(this.cboPaperSize);
			this.paperSizeGroupBox.Controls.Add(this.lblPaperSize);
			this.paperSizeGroupBox.Location = new System.Drawing.Point(30, 24);
			this.paperSizeGroupBox.Name = "paperSizeGroupBox";
			this.paperSizeGroupBox.Size = new System.Drawing.Size(200, 73);
			this.paperSizeGroupBox.TabIndex = 0;
			this.paperSizeGroupBox.TabStop = false;
			this.paperSizeGroupBox.Text = "纸打尺寸";
			// 
			// cboPaperSize
			// 
			this.cboPaperSize.FormattingEnabled = true;
			this.cboPaperSize.Items.AddRange(new object[] {
			"A4",
			"A3"});
			this.cboPaperSize.Location = new System.Drawing.Point(61, 30);
			this.cboPaperSize.Name = "cboPaperSize";
			this.cboPaperSize.Size = new System.Drawing.Size(121, 20);
			this.cboPaperSize.TabIndex = 1;
			this.cboPaperSize.Text = "A4";
			// 
			// lblPaperSize
			// 
			this.lblPaperSize.AutoSize = true;
			this.lblPaperSize.Location = new System.Drawing.Point(20, 33);
			this.lblPaperSize.Name = "lblPaperSize";
			this.lblPaperSize.Size = new System.Drawing.Size(35, 12);
			this.lblPaperSize.TabIndex = 0;
			this.lblPaperSize.Text = "纸打:";
			// 
			// directionGroupBox
			// 
			this.directionGroupBox.Controls.Add(this.picDirection);
			this.directionGroupBox.Controls.Add(this.rdoLandscape);
			this.directionGroupBox.Controls.Add(this.rdoPortrait);
			this.directionGroupBox.Location = new System.Drawing.Point(30, 121);
			this.directionGroupBox.Name = "directionGroupBox";
			this.directionGroupBox.Size = new System.Drawing.Size(200, 73);
			this.directionGroupBox.TabIndex = 2;
			this.directionGroupBox.TabStop = false;
			this.directionGroupBox.Text = "纸打方向";
			// 
			// picDirection
			// 
			this.picDirection.InitialImage = CxReportDesigner.Properties.Resources.PaperDirection;
			this.picDirection.Location = new System.Drawing.Point(139, 26);
			this.picDirection.Name = "picDirection";
			this.picDirection.Size = new System.Drawing.Size(48, 28);
			this.picDirection.TabIndex = 5;
			this.picDirection.TabStop = false;
			// 
			// rdoLandscape
			// 
			this.rdoLandscape.AutoSize = true;
			this.rdoLandscape.Location = new System.Drawing.Point(75, 32);
			this.rdoLandscape.Name = "rdoLandscape";
			this.rdoLandscape.Size = new System.Drawing.Size(47, 16);
			this.rdoLandscape.TabIndex = 4;
			this.rdoLandscape.TabStop = true;
			this.rdoLandscape.Text = "横向";
			this.rdoLandscape.UseVisualStyleBackColor = true;
			// 
			// rdoPortrait
			// 
			this.rdoPortrait.AutoSize = true;
			this.rdoPortrait.Location = new System.Drawing.Point(22, 32);
			this.rdoPortrait.Name = "rdoPortrait";
			this.rdoPortrait.Size = new System.Drawing.Size(47, 16);
			this.rdoPortrait.TabIndex = 3;
			this.rdoPortrait.TabStop = true;
			this.rdoPortrait.Text = "纵向";
			this.rdoPortrait.UseVisualStyleBackColor = true;
			// 
			// bottomPanel
			// 
			this.bottomPanel.Controls.Add(this.btnCancel);
			this.bottomPanel.Controls.Add(this.btnOK);
			this.bottomPanel.Controls.Add(this.lblSeparator);
			this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottomPanel.Location = new System.Drawing.Point(0, 221);
			this.bottomPanel.Name = "bottomPanel";
			this.bottomPanel.Size = new System.Drawing.Size(262, 42);
			this.bottomPanel.TabIndex = 3;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(133, 10);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "取消";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(52, 10);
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
			this.lblSeparator.Size = new System.Drawing.Size(262, 2);
			this.lblSeparator.TabIndex = 3;
			// 
			// PageSetupForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(262, 263);
			this.Controls.Add(this.bottomPanel);
			this.Controls.Add(this.directionGroupBox);
			this.Controls.Add(this.paperSizeGroupBox);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PageSetupForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "纸打设置";
			this.paperSizeGroupBox.ResumeLayout(false);
			this.paperSizeGroupBox.PerformLayout();
			this.directionGroupBox.ResumeLayout(false);
			this.directionGroupBox.PerformLayout();
			this.bottomPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picDirection)).EndInit();
			this.ResumeLayout(false);
		}
		
		private System.Windows.Forms.GroupBox paperSizeGroupBox;
		private System.Windows.Forms.ComboBox cboPaperSize;
		private System.Windows.Forms.Label lblPaperSize;
		private System.Windows.Forms.GroupBox directionGroupBox;
		private System.Windows.Forms.RadioButton rdoLandscape;
		private System.Windows.Forms.RadioButton rdoPortrait;
		private System.Windows.Forms.Panel bottomPanel;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label lblSeparator;
		private System.Windows.Forms.PictureBox picDirection;
	}
}
