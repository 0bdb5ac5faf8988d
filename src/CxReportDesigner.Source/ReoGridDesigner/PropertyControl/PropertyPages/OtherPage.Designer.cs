using unvell.ReoGrid.Editor.LangRes;

namespace unvell.ReoGrid.Editor.PropertyPages
{
	partial class OtherPage
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.chkForbidToGrowBottom = new System.Windows.Forms.CheckBox();
			this.chkForbidToGrow = new System.Windows.Forms.CheckBox();
			this.grpPadding = new System.Windows.Forms.GroupBox();
			this.chkCustomPadding = new System.Windows.Forms.CheckBox();
			this.txtPaddingBottom = new System.Windows.Forms.TextBox();
			this.txtPaddingRight = new System.Windows.Forms.TextBox();
			this.txtPaddingLeft = new System.Windows.Forms.TextBox();
			this.txtPaddingTop = new System.Windows.Forms.TextBox();
			this.lblPaddingBottom = new System.Windows.Forms.Label();
			this.lblPaddingRight = new System.Windows.Forms.Label();
			this.lblPaddingLeft = new System.Windows.Forms.Label();
			this.lblPaddingTop = new System.Windows.Forms.Label();
			this.grpMargin = new System.Windows.Forms.GroupBox();
			this.lblMarginNote = new System.Windows.Forms.Label();
			this.chkCustomMargin = new System.Windows.Forms.CheckBox();
			this.txtMarginBottom = new System.Windows.Forms.TextBox();
			this.txtMarginRight = new System.Windows.Forms.TextBox();
			this.txtMarginLeft = new System.Windows.Forms.TextBox();
			this.txtMarginTop = new System.Windows.Forms.TextBox();
			this.lblMarginBottom = new System.Windows.Forms.Label();
			this.lblMarginRight = new System.Windows.Forms.Label();
			this.lblMarginLeft = new System.Windows.Forms.Label();
			this.lblMarginTop = new System.Windows.Forms.Label();
			this.chkAutoFillTotalPages = new System.Windows.Forms.CheckBox();
			this.lblJson = new System.Windows.Forms.Label();
			this.txtJson = new System.Windows.Forms.TextBox();
			this.lblJsonNote = new System.Windows.Forms.Label();
			this.grpPadding.SuspendLayout();
			this.grpMargin.SuspendLayout();
			this.SuspendLayout();
			// 
			// chkForbidToGrowBottom
			// 
			this.chkForbidToGrowBottom.AutoSize = true;
			this.chkForbidToGrowBottom.Location = new System.Drawing.Point(18, 14);
			this.chkForbidToGrowBottom.Name = "chkForbidToGrowBottom";
			this.chkForbidToGrowBottom.Size = new System.Drawing.Size(96, 16);
			this.chkForbidToGrowBottom.TabIndex = 1;
			this.chkForbidToGrowBottom.Text = "Shrink to fit row";
			this.chkForbidToGrowBottom.UseVisualStyleBackColor = true;
			// 
			// chkForbidToGrow
			// 
			this.chkForbidToGrow.AutoSize = true;
			this.chkForbidToGrow.Location = new System.Drawing.Point(18, 36);
			this.chkForbidToGrow.Name = "chkForbidToGrow";
			this.chkForbidToGrow.Size = new System.Drawing.Size(84, 16);
			this.chkForbidToGrow.TabIndex = 2;
			this.chkForbidToGrow.Text = Resources.Str_OtherForbidToGrowWord;
			this.chkForbidToGrow.UseVisualStyleBackColor = true;
			// 
			// grpPadding
			// 
			this.grpPadding.Controls.Add(this.chkCustomPadding);
			this.grpPadding.Controls.Add(this.txtPaddingBottom);
			this.grpPadding.Controls.Add(this.txtPaddingRight);
			this.grpPadding.Controls.Add(this.txtPaddingLeft);
			this.grpPadding.Controls.Add(this.txtPaddingTop);
			this.grpPadding.Controls.Add(this.lblPaddingBottom);
			this.grpPadding.Controls.Add(this.lblPaddingRight);
			this.grpPadding.Controls.Add(this.lblPaddingLeft);
			this.grpPadding.Controls.Add(this.lblPaddingTop);
			this.grpPadding.Location = new System.Drawing.Point(18, 80);
			this.grpPadding.Name = "grpPadding";
			this.grpPadding.Size = new System.Drawing.Size(261, 190);
			this.grpPadding.TabIndex = 3;
			this.grpPadding.TabStop = false;
			this.grpPadding.Text = "grpPadding";
			// 
			// chkCustomPadding
			// 
			this.chkCustomPadding.AutoSize = true;
			this.chkCustomPadding.Location = new System.Drawing.Point(36, 20);
			this.chkCustomPadding.Name = "chkCustomPadding";
			this.chkCustomPadding.Size = new System.Drawing.Size(84, 16);
			this.chkCustomPadding.TabIndex = 8;
			this.chkCustomPadding.Text = "Custom";
			this.chkCustomPadding.UseVisualStyleBackColor = true;
			this.chkCustomPadding.CheckedChanged += new System.EventHandler(this.chkCustomPadding_CheckedChanged);
			// 
			// txtPaddingBottom
			// 
			this.txtPaddingBottom.Enabled = false;
			this.txtPaddingBottom.Location = new System.Drawing.Point(100, 132);
			this.txtPaddingBottom.Name = "txtPaddingBottom";
			this.txtPaddingBottom.Size = new System.Drawing.Size(100, 21);
			this.txtPaddingBottom.TabIndex = 7;
			// 
			// txtPaddingRight
			// 
			this.txtPaddingRight.Enabled = false;
			this.txtPaddingRight.Location = new System.Drawing.Point(100, 105);
			this.txtPaddingRight.Name = "txtPaddingRight";
			this.txtPaddingRight.Size = new System.Drawing.Size(100, 21);
			this.txtPaddingRight.TabIndex = 6;
			// 
			// txtPaddingLeft
			// 
			this.txtPaddingLeft.Enabled = false;
			this.txtPaddingLeft.Location = new System.Drawing.Point(100, 78);
			this.txtPaddingLeft.Name = "txtPaddingLeft";
			this.txtPaddingLeft.Size = new System.Drawing.Size(100, 21);
			this.txtPaddingLeft.TabIndex = 5;
			// 
			// txtPaddingTop
			// 
			this.txtPaddingTop.Enabled = false;
			this.txtPaddingTop.Location = new System.Drawing.Point(100, 51);
			this.txtPaddingTop.Name = "txtPaddingTop";
			this.txtPaddingTop.Size = new System.Drawing.Size(100, 21);
			this.txtPaddingTop.TabIndex = 4;
			// 
			// lblPaddingBottom
			// 
			this.lblPaddingBottom.AutoSize = true;
			this.lblPaddingBottom.Enabled = false;
			this.lblPaddingBottom.Location = new System.Drawing.Point(36, 135);
			this.lblPaddingBottom.Name = "lblPaddingBottom";
			this.lblPaddingBottom.Size = new System.Drawing.Size(29, 12);
			this.lblPaddingBottom.TabIndex = 3;
			this.lblPaddingBottom.Text = "Bottom";
			// 
			// lblPaddingRight
			// 
			this.lblPaddingRight.AutoSize = true;
			this.lblPaddingRight.Enabled = false;
			this.lblPaddingRight.Location = new System.Drawing.Point(36, 108);
			this.lblPaddingRight.Name = "lblPaddingRight";
			this.lblPaddingRight.Size = new System.Drawing.Size(29, 12);
			this.lblPaddingRight.TabIndex = 2;
			this.lblPaddingRight.Text = "Right";
			// 
			// lblPaddingLeft
			// 
			this.lblPaddingLeft.AutoSize = true;
			this.lblPaddingLeft.Enabled = false;
			this.lblPaddingLeft.Location = new System.Drawing.Point(36, 81);
			this.lblPaddingLeft.Name = "lblPaddingLeft";
			this.lblPaddingLeft.Size = new System.Drawing.Size(29, 12);
			this.lblPaddingLeft.TabIndex = 1;
			this.lblPaddingLeft.Text = "Left";
			// 
			// lblPaddingTop
			// 
			this.lblPaddingTop.AutoSize = true;
			this.lblPaddingTop.Enabled = false;
			this.lblPaddingTop.Location = new System.Drawing.Point(36, 54);
			this.lblPaddingTop.Name = "lblPaddingTop";
			this.lblPaddingTop.Size = new System.Drawing.Size(29, 12);
			this.lblPaddingTop.TabIndex = 0;
			this.lblPaddingTop.Text = "Top";
			// 
			// grpMargin
			// 
			this.grpMargin.Controls.Add(this.lblMarginNote);
			this.grpMargin.Controls.Add(this.chkCustomMargin);
			this.grpMargin.Controls.Add(this.txtMarginBottom);
			this.grpMargin.Controls.Add(this.txtMarginRight);
			this.grpMargin.Controls.Add(this.txtMarginLeft);
			this.grpMargin.Controls.Add(this.txtMarginTop);
			this.grpMargin.Controls.Add(this.lblMarginBottom);
			this.grpMargin.Controls.Add(this.lblMarginRight);
			this.grpMargin.Controls.Add(this.lblMarginLeft);
			this.grpMargin.Controls.Add(this.lblMarginTop);
			this.grpMargin.Location = new System.Drawing.Point(285, 80);
			this.grpMargin.Name = "grpMargin";
			this.grpMargin.Size = new System.Drawing.Size(261, 190);
			this.grpMargin.TabIndex = 9;
			this.grpMargin.TabStop = false;
			this.grpMargin.Text = "Margin";
			// 
			// lblMarginNote
			// 
			this.lblMarginNote.AutoSize = true;
			this.lblMarginNote.Location = new System.Drawing.Point(22, 166);
			this.lblMarginNote.Name = "lblMarginNote";
			this.lblMarginNote.Size = new System.Drawing.Size(221, 12);
			this.lblMarginNote.TabIndex = 9;
			this.lblMarginNote.Text = "Margin note";
			// 
			// chkCustomMargin
			// 
			this.chkCustomMargin.AutoSize = true;
			this.chkCustomMargin.Location = new System.Drawing.Point(36, 20);
			this.chkCustomMargin.Name = "chkCustomMargin";
			this.chkCustomMargin.Size = new System.Drawing.Size(84, 16);
			this.chkCustomMargin.TabIndex = 8;
			this.chkCustomMargin.Text = "Custom";
			this.chkCustomMargin.UseVisualStyleBackColor = true;
			this.chkCustomMargin.CheckedChanged += new System.EventHandler(this.chkCustomMargin_CheckedChanged);
			// 
			// txtMarginBottom
			// 
			this.txtMarginBottom.Enabled = false;
			this.txtMarginBottom.Location = new System.Drawing.Point(100, 132);
			this.txtMarginBottom.Name = "txtMarginBottom";
			this.txtMarginBottom.Size = new System.Drawing.Size(100, 21);
			this.txtMarginBottom.TabIndex = 7;
			// 
			// txtMarginRight
			// 
			this.txtMarginRight.Enabled = false;
			this.txtMarginRight.Location = new System.Drawing.Point(100, 105);
			this.txtMarginRight.Name = "txtMarginRight";
			this.txtMarginRight.Size = new System.Drawing.Size(100, 21);
			this.txtMarginRight.TabIndex = 6;
			// 
			// txtMarginLeft
			// 
			this.txtMarginLeft.Enabled = false;
			this.txtMarginLeft.Location = new System.Drawing.Point(100, 78);
			this.txtMarginLeft.Name = "txtMarginLeft";
			this.txtMarginLeft.Size = new System.Drawing.Size(100, 21);
			this.txtMarginLeft.TabIndex = 5;
			// 
			// txtMarginTop
			// 
			this.txtMarginTop.Enabled = false;
			this.txtMarginTop.Location = new System.Drawing.Point(100, 51);
			this.txtMarginTop.Name = "txtMarginTop";
			this.txtMarginTop.Size = new System.Drawing.Size(100, 21);
			this.txtMarginTop.TabIndex = 4;
			// 
			// lblMarginBottom
			// 
			this.lblMarginBottom.AutoSize = true;
			this.lblMarginBottom.Enabled = false;
			this.lblMarginBottom.Location = new System.Drawing.Point(36, 135);
			this.lblMarginBottom.Name = "lblMarginBottom";
			this.lblMarginBottom.Size = new System.Drawing.Size(29, 12);
			this.lblMarginBottom.TabIndex = 3;
			this.lblMarginBottom.Text = "Bottom";
			// 
			// lblMarginRight
			// 
			this.lblMarginRight.AutoSize = true;
			this.lblMarginRight.Enabled = false;
			this.lblMarginRight.Location = new System.Drawing.Point(36, 108);
			this.lblMarginRight.Name = "lblMarginRight";
			this.lblMarginRight.Size = new System.Drawing.Size(29, 12);
			this.lblMarginRight.TabIndex = 2;
			this.lblMarginRight.Text = "Right";
			// 
			// lblMarginLeft
			// 
			this.lblMarginLeft.AutoSize = true;
			this.lblMarginLeft.Enabled = false;
			this.lblMarginLeft.Location = new System.Drawing.Point(36, 81);
			this.lblMarginLeft.Name = "lblMarginLeft";
			this.lblMarginLeft.Size = new System.Drawing.Size(29, 12);
			this.lblMarginLeft.TabIndex = 1;
			this.lblMarginLeft.Text = "Left";
			// 
			// lblMarginTop
			// 
			this.lblMarginTop.AutoSize = true;
			this.lblMarginTop.Enabled = false;
			this.lblMarginTop.Location = new System.Drawing.Point(36, 54);
			this.lblMarginTop.Name = "lblMarginTop";
			this.lblMarginTop.Size = new System.Drawing.Size(29, 12);
			this.lblMarginTop.TabIndex = 0;
			this.lblMarginTop.Text = "Top";
			// 
			// chkAutoFillTotalPages
			// 
			this.chkAutoFillTotalPages.AutoSize = true;
			this.chkAutoFillTotalPages.Location = new System.Drawing.Point(18, 58);
			this.chkAutoFillTotalPages.Name = "chkAutoFillTotalPages";
			this.chkAutoFillTotalPages.Size = new System.Drawing.Size(108, 16);
			this.chkAutoFillTotalPages.TabIndex = 10;
			this.chkAutoFillTotalPages.Text = "Auto fill total pages";
			this.chkAutoFillTotalPages.UseVisualStyleBackColor = true;
			// 
			// lblJson
			// 
			this.lblJson.AutoSize = true;
			this.lblJson.Location = new System.Drawing.Point(16, 279);
			this.lblJson.Name = "lblJson";
			this.lblJson.Size = new System.Drawing.Size(65, 12);
			this.lblJson.TabIndex = 11;
			this.lblJson.Text = "Json";
			// 
			// txtJson
			// 
			this.txtJson.Location = new System.Drawing.Point(87, 276);
			this.txtJson.Name = "txtJson";
			this.txtJson.Size = new System.Drawing.Size(459, 21);
			this.txtJson.TabIndex = 12;
			// 
			// lblJsonNote
			// 
			this.lblJsonNote.AutoSize = true;
			this.lblJsonNote.Location = new System.Drawing.Point(85, 300);
			this.lblJsonNote.Name = "lblJsonNote";
			this.lblJsonNote.Size = new System.Drawing.Size(227, 12);
			this.lblJsonNote.TabIndex = 13;
			this.lblJsonNote.Text = "Json note";
			// 
			// OtherPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblJsonNote);
			this.Controls.Add(this.txtJson);
			this.Controls.Add(this.lblJson);
			this.Controls.Add(this.chkAutoFillTotalPages);
			this.Controls.Add(this.grpMargin);
			this.Controls.Add(this.grpPadding);
			this.Controls.Add(this.chkForbidToGrow);
			this.Controls.Add(this.chkForbidToGrowBottom);
			this.Name = "OtherPage";
			this.Size = new System.Drawing.Size(564, 346);
			this.grpPadding.ResumeLayout(false);
			this.grpPadding.PerformLayout();
			this.grpMargin.ResumeLayout(false);
			this.grpMargin.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.CheckBox chkForbidToGrowBottom;
		private System.Windows.Forms.CheckBox chkForbidToGrow;
		private System.Windows.Forms.GroupBox grpPadding;
		private System.Windows.Forms.TextBox txtPaddingBottom;
		private System.Windows.Forms.TextBox txtPaddingRight;
		private System.Windows.Forms.TextBox txtPaddingLeft;
		private System.Windows.Forms.TextBox txtPaddingTop;
		private System.Windows.Forms.Label lblPaddingBottom;
		private System.Windows.Forms.Label lblPaddingRight;
		private System.Windows.Forms.Label lblPaddingLeft;
		private System.Windows.Forms.Label lblPaddingTop;
		private System.Windows.Forms.CheckBox chkCustomPadding;
		private System.Windows.Forms.GroupBox grpMargin;
		private System.Windows.Forms.CheckBox chkCustomMargin;
		private System.Windows.Forms.TextBox txtMarginBottom;
		private System.Windows.Forms.TextBox txtMarginRight;
		private System.Windows.Forms.TextBox txtMarginLeft;
		private System.Windows.Forms.TextBox txtMarginTop;
		private System.Windows.Forms.Label lblMarginBottom;
		private System.Windows.Forms.Label lblMarginRight;
		private System.Windows.Forms.Label lblMarginLeft;
		private System.Windows.Forms.Label lblMarginTop;
		private System.Windows.Forms.Label lblMarginNote;
		private System.Windows.Forms.CheckBox chkAutoFillTotalPages;
		private System.Windows.Forms.Label lblJson;
		private System.Windows.Forms.TextBox txtJson;
		private System.Windows.Forms.Label lblJsonNote;
	}
}
