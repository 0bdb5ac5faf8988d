/*
 * Read-only, vertically scrolling text window that shows the string passed to its constructor,
 * centred on its parent.
 */
using System.Windows.Forms;

namespace CxReportDesigner.Forms
{
    /// <summary>
    /// 显示函数示例的只读窗体
    /// </summary>
    public class FuncContentForm : Form
    {
        public FuncContentForm(string content)
        {
            InitializeComponent();
            this.txtContent.Text = content;
        }

        private TextBox txtContent;

        private void InitializeComponent()
        {
            this.txtContent = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtContent
            // 
            this.txtContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtContent.Multiline = true;
            this.txtContent.Name = "txtContent";
            this.txtContent.ReadOnly = true;
            this.txtContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // FuncContentForm
            // 
            this.ClientSize = new System.Drawing.Size(400, 240);
            this.Controls.Add(this.txtContent);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FuncContentForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "函数示例";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
