/*
 * Shows one OtherPage property page in a fixed dialog for a grid. The constructor docks the page,
 * gives it the grid, sets its UI language and loads it. OK asks the page for an update action and
 * runs it on the grid's current worksheet, while Cancel closes with no change.
 */
using System;
using System.Windows.Forms;
using PropertyPages;
using unvell.ReoGrid.Actions;
using unvell.ReoGrid.Editor.PropertyPages;

namespace unvell.ReoGrid.PropertyPages
{
	/// <summary>
	/// 单元格属性窗体，承载起始行对象设置页
	/// </summary>
	public class PropertyForm : Form
	{
		private readonly ReoGridControl grid;
		private readonly IPropertyPage page;

		public PropertyForm(ReoGridControl grid)
		{
			this.grid = grid;
			InitializeComponent();
			OtherPage otherPage = new OtherPage();
			otherPage.Dock = DockStyle.Fill;
			this.Controls.Add(otherPage);
			otherPage.BringToFront();
			this.page = otherPage;
			this.page.Grid = grid;
			this.page.SetupUILanguage();
			this.page.LoadPage();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			WorksheetReusableAction action = this.page.CreateUpdateAction();
			if (action != null)
			{
				// The action has to be given its worksheet before Do runs it. When the page
				// returns no action, the dialog still closes with OK.
				action.Worksheet = this.grid.CurrentWorksheet;
				action.Do();
				this.grid.Invalidate();
			}
			this.DialogResult = DialogResult.OK;
		}

		private Panel pnlButtons;
		private Button btnOK;
		private Button btnCancel;

		private void InitializeComponent()
		{
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btnOK);
			this.pnlButtons.Controls.Add(this.btnCancel);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Size = new System.Drawing.Size(460, 40);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(460, 8);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 25);
			this.btnOK.Text = "确定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(545, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 25);
			this.btnCancel.Text = "取消";
			// 
			// PropertyForm
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(640, 430);
			this.Controls.Add(this.pnlButtons);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PropertyForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "单元格属性";
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
