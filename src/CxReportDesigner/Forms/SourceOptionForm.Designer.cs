namespace CxReportDesigner.Forms
{
    partial class SourceOptionForm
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbOR = new System.Windows.Forms.RadioButton();
            this.rbAnd = new System.Windows.Forms.RadioButton();
            this.checkedListBox = new System.Windows.Forms.CheckedListBox();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.panelExpressionMode = new System.Windows.Forms.Panel();
            this.panelExpression = new System.Windows.Forms.Panel();
            this.textBoxCild = new System.Windows.Forms.TextBox();
            this.cbExpressionMode = new System.Windows.Forms.CheckBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.groupBox1.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.panelExpressionMode.SuspendLayout();
            this.panelExpression.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbOR);
            this.groupBox1.Controls.Add(this.rbAnd);
            this.groupBox1.Controls.Add(this.checkedListBox);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(274, 318);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Filters";
            // 
            // rbOR
            // 
            this.rbOR.AutoSize = true;
            this.rbOR.Location = new System.Drawing.Point(97, 0);
            this.rbOR.Name = "rbOR";
            this.rbOR.Size = new System.Drawing.Size(35, 16);
            this.rbOR.TabIndex = 2;
            this.rbOR.Text = "OR";
            this.rbOR.UseVisualStyleBackColor = true;
            this.rbOR.CheckedChanged += new System.EventHandler(this.radioButtonIsOr_CheckedChanged);
            // 
            // rbAnd
            // 
            this.rbAnd.AutoSize = true;
            this.rbAnd.Checked = true;
            this.rbAnd.Location = new System.Drawing.Point(56, 0);
            this.rbAnd.Name = "rbAnd";
            this.rbAnd.Size = new System.Drawing.Size(35, 16);
            this.rbAnd.TabIndex = 1;
            this.rbAnd.TabStop = true;
            this.rbAnd.Text = "AND";
            this.rbAnd.UseVisualStyleBackColor = true;
            this.rbAnd.CheckedChanged += new System.EventHandler(this.checkBoxIsAnd_CheckedChanged);
            // 
            // checkedListBox
            // 
            this.checkedListBox.CheckOnClick = true;
            this.checkedListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBox.FormattingEnabled = true;
            this.checkedListBox.Location = new System.Drawing.Point(3, 17);
            this.checkedListBox.Name = "checkedListBox";
            this.checkedListBox.Size = new System.Drawing.Size(268, 298);
            this.checkedListBox.TabIndex = 0;
            this.checkedListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBox_ItemCheck);
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.panelExpression);
            this.panelBottom.Controls.Add(this.panelExpressionMode);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 324);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(274, 253);
            this.panelBottom.TabIndex = 1;
            // 
            // panelExpressionMode
            // 
            this.panelExpressionMode.Controls.Add(this.cbExpressionMode);
            this.panelExpressionMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelExpressionMode.Location = new System.Drawing.Point(0, 0);
            this.panelExpressionMode.Name = "panelExpressionMode";
            this.panelExpressionMode.Size = new System.Drawing.Size(274, 32);
            this.panelExpressionMode.TabIndex = 0;
            // 
            // panelExpression
            // 
            this.panelExpression.Controls.Add(this.textBoxCild);
            this.panelExpression.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelExpression.Location = new System.Drawing.Point(0, 32);
            this.panelExpression.Name = "panelExpression";
            this.panelExpression.Size = new System.Drawing.Size(274, 221);
            this.panelExpression.TabIndex = 1;
            // 
            // textBoxCild
            // 
            this.textBoxCild.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxCild.Location = new System.Drawing.Point(0, 0);
            this.textBoxCild.Multiline = true;
            this.textBoxCild.Name = "textBoxCild";
            this.textBoxCild.Size = new System.Drawing.Size(274, 221);
            this.textBoxCild.TabIndex = 0;
            this.textBoxCild.TextChanged += new System.EventHandler(this.textBoxCild_TextChanged);
            // 
            // cbExpressionMode
            // 
            this.cbExpressionMode.AutoSize = true;
            this.cbExpressionMode.Location = new System.Drawing.Point(12, 10);
            this.cbExpressionMode.Name = "cbExpressionMode";
            this.cbExpressionMode.Size = new System.Drawing.Size(108, 16);
            this.cbExpressionMode.TabIndex = 0;
            this.cbExpressionMode.Text = "Expression Mode";
            this.cbExpressionMode.UseVisualStyleBackColor = true;
            this.cbExpressionMode.CheckedChanged += new System.EventHandler(this.cbExpressionMode_CheckedChanged);
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 318);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(274, 6);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // SourceOptionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(274, 577);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panelBottom);
            this.Name = "SourceOptionForm";
            this.Text = "Source Option";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.panelExpressionMode.ResumeLayout(false);
            this.panelExpressionMode.PerformLayout();
            this.panelExpression.ResumeLayout(false);
            this.panelExpression.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckedListBox checkedListBox;
        private System.Windows.Forms.RadioButton rbOR;
        private System.Windows.Forms.RadioButton rbAnd;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Panel panelExpression;
        private System.Windows.Forms.TextBox textBoxCild;
        private System.Windows.Forms.Panel panelExpressionMode;
        private System.Windows.Forms.CheckBox cbExpressionMode;
        private System.Windows.Forms.Splitter splitter1;
    }
}
