/*
 * A WinForms dialog that edits one report zone's category flags, row features and data source. The
 * caller sets myReportDesignerData, ZoneOperate and CurrentZoneRow, then calls Init, which either
 * copies an existing zone's settings into the controls or records a parent source for a child
 * insert. The "..." button toggles a SourceForm popup that receives the same designer data, mode
 * and parent source name, and SetSource takes a chosen name and view data. On OK the control
 * values are written to the existing zone or to a new one, the source and any parent relation are
 * updated through helper classes, and new zones are exposed via NewZone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CxModel;
using unvell.ReoGrid;
using CxReportDesigner.Business;
using CxReportDesigner.Forms;
using CxModel.Model;
using CxModel.Enum;


namespace CxReportDesigner.Forms
{
    public class RangeForm : Form
    {
        public ReportDesignerData myReportDesignerData = null;
        /// <summary>
        /// True while the popup is open, so a second click on "..." closes it instead of reopening
        /// it; closeSourceForm resets it.
        /// </summary>
        private bool SourceFormIsShowing = false;
        public string SourceID { get; set; }
        public ZoneOperate ZoneOperate { get; set; }
        public ZoneRow CurrentZoneRow { get; set; }
        public Zone NewZone { get; set; }
        public ViewDataSource viewDataSource { get; set; }

        public RangeForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Cached popup; closeSourceForm disposes it after each use, so getSourceForm builds a new
        /// one whenever it is null or disposed.
        /// </summary>
        SourceForm sourceForm = null;
        #region Public 方法
        private SourceForm getSourceForm()
        {

            if (sourceForm == null || sourceForm.IsDisposed)
                sourceForm = new SourceForm();
            return sourceForm;
        }
        /// <summary>
        /// 显示
        /// </summary>
        public void Init()
        {
            // Modes other than Current and InsChildNode leave every control at its designer
            // default.
            if (this.ZoneOperate == ZoneOperate.Current)
            {
                this.txtSourceName.Text = CurrentZoneRow.Zone.SourceName;
                this.viewDataSource = CurrentZoneRow.Zone.ViewDataSource;
                var Zone = CurrentZoneRow.Zone;
                // These four flags are only ever set to true here, so a false flag relies on the
                // box starting unchecked.
                if (Zone.IsHeadRow) this.chkHeadRow.Checked = true;
                if (Zone.IsFootRow) this.chkFootRow.Checked = true;
                if (Zone.IsPageRow) this.chkPageRow.Checked = true;
                if (Zone.IsTableRow) this.chkTableRow.Checked = true;
                this.chkAutoExpand.Checked = Zone.自动扩大;
                this.chkStartNewPage.Checked = Zone.从新页开始;
                this.chkAllowPageBreak.Checked = Zone.允许跨页断行;
                this.chkChildDetailEmpty.Checked = Zone.子项明细为空;
                this.chkHideDataArea.Checked = Zone.数据区不显示;
                this.chkTitleEveryPage.Checked = Zone.标题每页显示;
                this.chkShowTitleWhenSourceEmpty.Checked = Zone.数据源为空标题显示;
                this.chkFootEveryPage.Checked = Zone.脚注每页显示;
                // An empty option falls back to "显示为空", the first item in the combo's list.
                if (string.IsNullOrEmpty(Zone.数据区不显示选项))
                    this.cboHideDataAreaOption.Text = "显示为空";
                else
                    this.cboHideDataAreaOption.Text = Zone.数据区不显示选项;
                // Matches chkHideDataArea_CheckedChanged: the option only applies when the
                // hide-data-area flag is on.
                this.cboHideDataAreaOption.Enabled = Zone.数据区不显示;
                // A zone linked by a relation keeps its recorded parent source, which is later
                // handed to the popup.
                if (this.CurrentZoneRow.Zone.RelationID != Guid.Empty)
                {
                    this.ParentSourceName = this.CurrentZoneRow.Zone.ParentRelationSource;
                }

            }
            else if (this.ZoneOperate == ZoneOperate.InsChildNode)
            {
                // For a child insert the current zone's source becomes the parent of the relation
                // created on OK.
                this.ParentSourceName = this.CurrentZoneRow.Zone.SourceName;
            }
        }


        private void btnSelectSource_Click(object sender, EventArgs e)
        {
            // getSourceForm never returns null, so the toggle depends only on SourceFormIsShowing.
            if (getSourceForm() != null && SourceFormIsShowing == true)
            {
                closeSourceForm();
                return;
            }
            Button btn = (Button)sender;
            // Puts the popup directly below the button, 180 pixels left of its left edge, in
            // screen coordinates; StartPosition is set to Manual so this Location is honoured.
            getSourceForm().Location = btn.PointToScreen(new Point(-180, btn.Height));
            // Uses the field directly because getSourceForm on the previous line has just ensured
            // it exists.
            this.sourceForm.myReportDesignerData = this.myReportDesignerData;
            this.sourceForm.ZoneOperate = this.ZoneOperate;
            this.sourceForm.ParentSourceName = this.ParentSourceName;
            getSourceForm().StartPosition = FormStartPosition.Manual;
            getSourceForm().Init();
            SourceFormIsShowing = true;
            // Show with an owner keeps the popup non-modal but owned by this form.
            getSourceForm().Show(this);
        }
        public void SetSource(string name, CxModel.ViewDataSource viewdata)
        {
            this.txtSourceName.Text = name;
            this.viewDataSource = viewdata;
        }
        /// <summary>
        /// A mouse press on the form's own surface, not on a child control, dismisses the popup.
        /// </summary>
        private void ControlSourceForm_MouseDown(object sender, MouseEventArgs e)
        {
            closeSourceForm();
        }
        private void closeSourceForm()
        {
            SourceFormIsShowing = false;
            this.getSourceForm().Close();
            this.getSourceForm().Dispose();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A blank name returns without setting DialogResult, so the dialog stays open.
            if (string.IsNullOrWhiteSpace(this.txtSourceName.Text)) return;
            string sourceName = this.txtSourceName.Text.Trim();
            Zone zone;
            // Current edits the zone in place; every other mode fills a fresh Zone.
            if (this.ZoneOperate == ZoneOperate.Current)
            {
                zone = this.CurrentZoneRow.Zone;
            }
            else
            {
                zone = new Zone();

            }
            zone.IsHeadRow = this.chkHeadRow.Checked;
            zone.IsFootRow = this.chkFootRow.Checked;
            zone.IsPageRow = this.chkPageRow.Checked;
            zone.IsTableRow = this.chkTableRow.Checked;
            zone.自动扩大 = this.chkAutoExpand.Checked;
            zone.从新页开始 = this.chkStartNewPage.Checked;
            zone.允许跨页断行 = this.chkAllowPageBreak.Checked;
            zone.子项明细为空 = this.chkChildDetailEmpty.Checked;
            zone.数据区不显示 = this.chkHideDataArea.Checked;
            zone.标题每页显示 = this.chkTitleEveryPage.Checked;
            zone.数据源为空标题显示 = this.chkShowTitleWhenSourceEmpty.Checked;
            zone.脚注每页显示 = this.chkFootEveryPage.Checked;
            zone.数据区不显示选项 = this.cboHideDataAreaOption.Text;

            // The source is rewritten through ZoneHelper only when the trimmed name differs from
            // the zone's current SourceName.
            if (zone.SourceName != sourceName)
            {
                var zonehp = new ZoneHelper();
                zonehp.myReportDesignerData = this.myReportDesignerData;
                zonehp.UpdZoneSource(zone, sourceName, this.viewDataSource);
            }
            // The relation's parent is the ParentSourceName captured in Init or passed from an
            // existing zone; its ID and parent are stored on the zone.
            if (this.ZoneOperate == ZoneOperate.InsChildNode)
            {
                var h = new ZoneRelationHelper();
                h.myReportDesignerData = this.myReportDesignerData;
                Relation r = h.AddRelation(this.ParentSourceName, sourceName, this.viewDataSource);
                zone.RelationID = r.ID;
                zone.ParentRelationSource = this.ParentSourceName;
            }

            // In Current mode the caller already holds the edited zone, so NewZone is set only for
            // added zones.
            if (this.ZoneOperate != ZoneOperate.Current)
                this.NewZone = zone;

            // Setting DialogResult on a form shown with ShowDialog closes it and returns OK.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Closing a modal form without a result makes ShowDialog return Cancel; the zone is left
        /// untouched.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        private void chkHideDataArea_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkHideDataArea.Checked) this.cboHideDataAreaOption.Enabled = true;
            else
                this.cboHideDataAreaOption.Enabled = false;
        }

        private string SourceName { get; set; }
        /// <summary>
        /// Set in Init, passed to SourceForm and used as the parent when a child relation is added.
        /// </summary>
        private string ParentSourceName { get; set; }
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// chkTableRow and chkPageRow are hidden, yet Init and btnOK_Click still read and write
        /// their values.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpCategory = new System.Windows.Forms.GroupBox();
            this.chkTableRow = new System.Windows.Forms.CheckBox();
            this.chkPageRow = new System.Windows.Forms.CheckBox();
            this.chkFootRow = new System.Windows.Forms.CheckBox();
            this.chkHeadRow = new System.Windows.Forms.CheckBox();
            this.grpSource = new System.Windows.Forms.GroupBox();
            this.btnSelectSource = new System.Windows.Forms.Button();
            this.txtSourceName = new System.Windows.Forms.TextBox();
            this.lblSource = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grpRowFeatures = new System.Windows.Forms.GroupBox();
            this.chkShowTitleWhenSourceEmpty = new System.Windows.Forms.CheckBox();
            this.chkTitleEveryPage = new System.Windows.Forms.CheckBox();
            this.chkHideDataArea = new System.Windows.Forms.CheckBox();
            this.chkChildDetailEmpty = new System.Windows.Forms.CheckBox();
            this.chkAllowPageBreak = new System.Windows.Forms.CheckBox();
            this.chkAutoExpand = new System.Windows.Forms.CheckBox();
            this.chkStartNewPage = new System.Windows.Forms.CheckBox();
            this.chkFootEveryPage = new System.Windows.Forms.CheckBox();
            this.cboHideDataAreaOption = new System.Windows.Forms.ComboBox();
            this.grpCategory.SuspendLayout();
            this.grpSource.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.grpRowFeatures.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpCategory
            // 
            this.grpCategory.Controls.Add(this.chkTableRow);
            this.grpCategory.Controls.Add(this.chkPageRow);
            this.grpCategory.Controls.Add(this.chkFootRow);
            this.grpCategory.Controls.Add(this.chkHeadRow);
            this.grpCategory.Location = new System.Drawing.Point(21, 12);
            this.grpCategory.Name = "grpCategory";
            this.grpCategory.Size = new System.Drawing.Size(305, 52);
            this.grpCategory.TabIndex = 0;
            this.grpCategory.TabStop = false;
            this.grpCategory.Text = "类别";
            // 
            // chkTableRow
            // 
            this.chkTableRow.AutoSize = true;
            this.chkTableRow.Location = new System.Drawing.Point(233, 25);
            this.chkTableRow.Name = "chkTableRow";
            this.chkTableRow.Size = new System.Drawing.Size(60, 16);
            this.chkTableRow.TabIndex = 3;
            this.chkTableRow.Text = "表头行";
            this.chkTableRow.UseVisualStyleBackColor = true;
            this.chkTableRow.Visible = false;
            // 
            // chkPageRow
            // 
            this.chkPageRow.AutoSize = true;
            this.chkPageRow.Location = new System.Drawing.Point(158, 25);
            this.chkPageRow.Name = "chkPageRow";
            this.chkPageRow.Size = new System.Drawing.Size(60, 16);
            this.chkPageRow.TabIndex = 2;
            this.chkPageRow.Text = "页保存";
            this.chkPageRow.UseVisualStyleBackColor = true;
            this.chkPageRow.Visible = false;
            // 
            // chkFootRow
            // 
            this.chkFootRow.AutoSize = true;
            this.chkFootRow.Location = new System.Drawing.Point(90, 25);
            this.chkFootRow.Name = "chkFootRow";
            this.chkFootRow.Size = new System.Drawing.Size(48, 16);
            this.chkFootRow.TabIndex = 1;
            this.chkFootRow.Text = "脚注";
            this.chkFootRow.UseVisualStyleBackColor = true;
            // 
            // chkHeadRow
            // 
            this.chkHeadRow.AutoSize = true;
            this.chkHeadRow.Location = new System.Drawing.Point(19, 25);
            this.chkHeadRow.Name = "chkHeadRow";
            this.chkHeadRow.Size = new System.Drawing.Size(48, 16);
            this.chkHeadRow.TabIndex = 0;
            this.chkHeadRow.Text = "标题";
            this.chkHeadRow.UseVisualStyleBackColor = true;
            // 
            // grpSource
            // 
            this.grpSource.Controls.Add(this.btnSelectSource);
            this.grpSource.Controls.Add(this.txtSourceName);
            this.grpSource.Controls.Add(this.lblSource);
            this.grpSource.Location = new System.Drawing.Point(21, 70);
            this.grpSource.Name = "grpSource";
            this.grpSource.Size = new System.Drawing.Size(305, 55);
            this.grpSource.TabIndex = 1;
            this.grpSource.TabStop = false;
            this.grpSource.Text = "数据源";
            // 
            // btnSelectSource
            // 
            this.btnSelectSource.Location = new System.Drawing.Point(251, 20);
            this.btnSelectSource.Name = "btnSelectSource";
            this.btnSelectSource.Size = new System.Drawing.Size(42, 23);
            this.btnSelectSource.TabIndex = 2;
            this.btnSelectSource.Text = "...";
            this.btnSelectSource.UseVisualStyleBackColor = true;
            this.btnSelectSource.Click += new System.EventHandler(this.btnSelectSource_Click);
            // 
            // txtSourceName
            // 
            this.txtSourceName.Location = new System.Drawing.Point(69, 20);
            this.txtSourceName.Name = "txtSourceName";
            this.txtSourceName.Size = new System.Drawing.Size(175, 21);
            this.txtSourceName.TabIndex = 1;
            // 
            // lblSource
            // 
            this.lblSource.AutoSize = true;
            this.lblSource.Location = new System.Drawing.Point(16, 26);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(47, 12);
            this.lblSource.TabIndex = 0;
            this.lblSource.Text = "数据源:";
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 398);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(350, 52);
            this.pnlButtons.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(175, 17);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(84, 17);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // grpRowFeatures
            // 
            this.grpRowFeatures.Controls.Add(this.cboHideDataAreaOption);
            this.grpRowFeatures.Controls.Add(this.chkFootEveryPage);
            this.grpRowFeatures.Controls.Add(this.chkShowTitleWhenSourceEmpty);
            this.grpRowFeatures.Controls.Add(this.chkTitleEveryPage);
            this.grpRowFeatures.Controls.Add(this.chkHideDataArea);
            this.grpRowFeatures.Controls.Add(this.chkChildDetailEmpty);
            this.grpRowFeatures.Controls.Add(this.chkAllowPageBreak);
            this.grpRowFeatures.Controls.Add(this.chkAutoExpand);
            this.grpRowFeatures.Controls.Add(this.chkStartNewPage);
            this.grpRowFeatures.Location = new System.Drawing.Point(21, 137);
            this.grpRowFeatures.Name = "grpRowFeatures";
            this.grpRowFeatures.Size = new System.Drawing.Size(305, 163);
            this.grpRowFeatures.TabIndex = 3;
            this.grpRowFeatures.TabStop = false;
            this.grpRowFeatures.Text = "行特征";
            // 
            // chkShowTitleWhenSourceEmpty
            // 
            this.chkShowTitleWhenSourceEmpty.AutoSize = true;
            this.chkShowTitleWhenSourceEmpty.Location = new System.Drawing.Point(121, 122);
            this.chkShowTitleWhenSourceEmpty.Name = "chkShowTitleWhenSourceEmpty";
            this.chkShowTitleWhenSourceEmpty.Size = new System.Drawing.Size(132, 16);
            this.chkShowTitleWhenSourceEmpty.TabIndex = 7;
            this.chkShowTitleWhenSourceEmpty.Text = "数据源为空标题显示";
            this.chkShowTitleWhenSourceEmpty.UseVisualStyleBackColor = true;
            // 
            // chkTitleEveryPage
            // 
            this.chkTitleEveryPage.AutoSize = true;
            this.chkTitleEveryPage.Location = new System.Drawing.Point(18, 91);
            this.chkTitleEveryPage.Name = "chkTitleEveryPage";
            this.chkTitleEveryPage.Size = new System.Drawing.Size(96, 16);
            this.chkTitleEveryPage.TabIndex = 6;
            this.chkTitleEveryPage.Text = "标题每页显示";
            this.chkTitleEveryPage.UseVisualStyleBackColor = true;
            // 
            // chkHideDataArea
            // 
            this.chkHideDataArea.AutoSize = true;
            this.chkHideDataArea.Location = new System.Drawing.Point(18, 60);
            this.chkHideDataArea.Name = "chkHideDataArea";
            this.chkHideDataArea.Size = new System.Drawing.Size(96, 16);
            this.chkHideDataArea.TabIndex = 5;
            this.chkHideDataArea.Text = "数据区不显示";
            this.chkHideDataArea.UseVisualStyleBackColor = true;
            this.chkHideDataArea.CheckedChanged += new System.EventHandler(this.chkHideDataArea_CheckedChanged);
            // 
            // chkChildDetailEmpty
            // 
            this.chkChildDetailEmpty.AutoSize = true;
            this.chkChildDetailEmpty.Location = new System.Drawing.Point(19, 122);
            this.chkChildDetailEmpty.Name = "chkChildDetailEmpty";
            this.chkChildDetailEmpty.Size = new System.Drawing.Size(96, 16);
            this.chkChildDetailEmpty.TabIndex = 4;
            this.chkChildDetailEmpty.Text = "子项明细为空";
            this.chkChildDetailEmpty.UseVisualStyleBackColor = true;
            // 
            // chkAllowPageBreak
            // 
            this.chkAllowPageBreak.AutoSize = true;
            this.chkAllowPageBreak.Location = new System.Drawing.Point(195, 29);
            this.chkAllowPageBreak.Name = "chkAllowPageBreak";
            this.chkAllowPageBreak.Size = new System.Drawing.Size(96, 16);
            this.chkAllowPageBreak.TabIndex = 2;
            this.chkAllowPageBreak.Text = "允许跨页断行";
            this.chkAllowPageBreak.UseVisualStyleBackColor = true;
            // 
            // chkAutoExpand
            // 
            this.chkAutoExpand.AutoSize = true;
            this.chkAutoExpand.Location = new System.Drawing.Point(117, 29);
            this.chkAutoExpand.Name = "chkAutoExpand";
            this.chkAutoExpand.Size = new System.Drawing.Size(72, 16);
            this.chkAutoExpand.TabIndex = 1;
            this.chkAutoExpand.Text = "自动扩大";
            this.chkAutoExpand.UseVisualStyleBackColor = true;
            // 
            // chkStartNewPage
            // 
            this.chkStartNewPage.AutoSize = true;
            this.chkStartNewPage.Location = new System.Drawing.Point(18, 29);
            this.chkStartNewPage.Name = "chkStartNewPage";
            this.chkStartNewPage.Size = new System.Drawing.Size(84, 16);
            this.chkStartNewPage.TabIndex = 0;
            this.chkStartNewPage.Text = "从新页开始";
            this.chkStartNewPage.UseVisualStyleBackColor = true;
            // 
            // chkFootEveryPage
            // 
            this.chkFootEveryPage.AutoSize = true;
            this.chkFootEveryPage.Location = new System.Drawing.Point(121, 91);
            this.chkFootEveryPage.Name = "chkFootEveryPage";
            this.chkFootEveryPage.Size = new System.Drawing.Size(96, 16);
            this.chkFootEveryPage.TabIndex = 8;
            this.chkFootEveryPage.Text = "脚注每页显示";
            this.chkFootEveryPage.UseVisualStyleBackColor = true;
            // 
            // cboHideDataAreaOption
            // 
            this.cboHideDataAreaOption.FormattingEnabled = true;
            this.cboHideDataAreaOption.Items.AddRange(new object[] {
            "显示为空",
            "不显示该行合并至列同级父行"});
            this.cboHideDataAreaOption.Location = new System.Drawing.Point(117, 58);
            this.cboHideDataAreaOption.Name = "cboHideDataAreaOption";
            this.cboHideDataAreaOption.Size = new System.Drawing.Size(161, 20);
            this.cboHideDataAreaOption.TabIndex = 9;
            // 
            // RangeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(350, 450);
            this.Controls.Add(this.grpRowFeatures);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.grpSource);
            this.Controls.Add(this.grpCategory);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RangeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "区域特征";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ControlSourceForm_MouseDown);
            this.grpCategory.ResumeLayout(false);
            this.grpCategory.PerformLayout();
            this.grpSource.ResumeLayout(false);
            this.grpSource.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.grpRowFeatures.ResumeLayout(false);
            this.grpRowFeatures.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox grpCategory;
        private System.Windows.Forms.CheckBox chkTableRow;
        private System.Windows.Forms.CheckBox chkPageRow;
        private System.Windows.Forms.CheckBox chkFootRow;
        private System.Windows.Forms.CheckBox chkHeadRow;
        private System.Windows.Forms.GroupBox grpSource;
        private System.Windows.Forms.Button btnSelectSource;
        private System.Windows.Forms.TextBox txtSourceName;
        private System.Windows.Forms.Label lblSource;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox grpRowFeatures;
        private System.Windows.Forms.CheckBox chkStartNewPage;
        private System.Windows.Forms.CheckBox chkAutoExpand;
        private System.Windows.Forms.CheckBox chkAllowPageBreak;
        private System.Windows.Forms.CheckBox chkChildDetailEmpty;
        private System.Windows.Forms.CheckBox chkHideDataArea;
        private System.Windows.Forms.CheckBox chkTitleEveryPage;
        private System.Windows.Forms.CheckBox chkShowTitleWhenSourceEmpty;
        private System.Windows.Forms.ComboBox cboHideDataAreaOption;
        private System.Windows.Forms.CheckBox chkFootEveryPage;
    }
}
