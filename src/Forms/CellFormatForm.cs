/*
 * A modal cell-format dialog whose three tab pages are built in InitializeComponent, with every
 * caption, name and font family looked up by number from StringResources.StringTable. The tab
 * strip is owner-drawn, so DrawTabBackground paints each header's text in a colour read from the
 * same table. The buttons end the dialog: OK and clear-format both set DialogResult to OK, and
 * clear-format first unchecks the three style boxes, while cancel just closes. After ShowDialog
 * returns, callers read IsBold, IsItalic and IsUnderline, which reflect the check boxes at that
 * moment.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Startup;

namespace CxReportDesigner.Forms
{
    /// <summary>
    /// 单元格格式对话框
    /// </summary>
    public class CellFormatForm : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CellFormatForm()
        {
            // Runs before InitializeComponent, so it happens before any control is created and
            // before this form looks up any string-table entry.
            StartupHook.Initialize();
            InitializeComponent();
        }

        /// <summary>
        /// 绘制选项卡文本
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawTabBackground(object sender, DrawItemEventArgs e)
        {
            var converter = new ColorConverter();
            // The colour comes from a string-table entry parsed by ColorConverter, and text that
            // cannot be parsed as a colour makes the conversion throw before any tab text is
            // drawn.
            Color tabColor = (Color)converter.ConvertFromString(StringResources.StringTable.Get(31000));
            SolidBrush brush = new SolidBrush(tabColor);

            // Each DrawItem call paints all three headers regardless of e.Index, and GetTabRect
            // throws if the control has fewer than three tabs.
            Rectangle rect0 = this.tabControl.GetTabRect(0);
            Rectangle rect1 = this.tabControl.GetTabRect(1);
            Rectangle rect2 = this.tabControl.GetTabRect(2);

            // 文本居中格式
            StringFormat format = new StringFormat();
            // Centring on both axes places the text in the middle of each tab rectangle.
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;

            // 绘制选项卡文本
            Font tabFont = new Font(StringResources.StringTable.Get(19284), 9f);

            // These three entry numbers are the same ones assigned to the pages' Text, so the
            // painted labels match the page captions.
            e.Graphics.DrawString(StringResources.StringTable.Get(31018), tabFont, brush, rect0, format);
            e.Graphics.DrawString(StringResources.StringTable.Get(31026), tabFont, brush, rect1, format);
            e.Graphics.DrawString(StringResources.StringTable.Get(31034), tabFont, brush, rect2, format);
            // The font, format and brush are created anew on every paint, so they are released
            // here to avoid leaking GDI handles.
            tabFont.Dispose();
            format.Dispose();
            brush.Dispose();
        }

        /// <summary>
        /// 粗体
        /// </summary>
        public bool IsBold => this.boldCheckBox.Checked;

        /// <summary>
        /// 斜体
        /// </summary>
        public bool IsItalic => this.italicCheckBox.Checked;

        /// <summary>
        /// 下划线
        /// </summary>
        public bool IsUnderline => this.underlineCheckBox.Checked;

        /// <summary>
        /// 确定：关闭并应用所选格式
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OkButton_Click(object sender, System.EventArgs e)
        {
            // Setting DialogResult on a form shown with ShowDialog hides it and makes ShowDialog
            // return OK.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 清除所有格式：取消粗体、斜体、下划线，关闭并应用
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearFormatButton_Click(object sender, System.EventArgs e)
        {
            // Clearing happens before DialogResult is set, so a caller reading IsBold, IsItalic
            // and IsUnderline after the dialog closes gets false for all three.
            this.boldCheckBox.Checked = false;
            this.italicCheckBox.Checked = false;
            this.underlineCheckBox.Checked = false;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 取消：关闭，不做更改
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CancelButton_Click(object sender, System.EventArgs e)
        {
            // No DialogResult is set here, and closing a modal form this way makes ShowDialog
            // return Cancel.
            this.Close();
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // base.Dispose still runs when components is null, releasing the form and its child
            // controls.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Windows Form Designer generated code
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.tabControl = new TabControl();
            this.formatTabPage = new TabPage();
            this.protectionTabPage = new TabPage();
            this.otherTabPage = new TabPage();
            this.clearFormatButton = new Button();
            this.numberFormatLabel = new Label();
            this.numberFormatComboBox = new ComboBox();
            this.charSpacingLabel = new Label();
            this.fontStyleLabel = new Label();
            this.fontColorLabel = new Label();
            this.backColorLabel = new Label();
            this.charSpacingComboBox = new ComboBox();
            this.boldCheckBox = new CheckBox();
            this.italicCheckBox = new CheckBox();
            this.underlineCheckBox = new CheckBox();
            this.fontColorComboBox = new ComboBox();
            this.backColorComboBox = new ComboBox();
            this.previewGroupBox = new GroupBox();
            this.previewTextBox = new TextBox();
            this.separatorLabel = new Label();
            this.buttonPanel = new Panel();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.lockGroupBox = new GroupBox();
            this.lockedLabel = new Label();
            this.lockedComboBox = new ComboBox();
            this.lockTypeComboBox = new ComboBox();
            this.lockTypeLabel = new Label();
            this.passwordGroupBox = new GroupBox();
            this.setPasswordCheckBox = new CheckBox();
            this.passwordTextBox = new TextBox();
            this.passwordHintLabel = new Label();
            this.confirmCheckBox = new CheckBox();
            this.editTypeLabel = new Label();
            this.editTypeComboBox = new ComboBox();
            this.borderGroupBox = new GroupBox();
            this.borderLabel2 = new Label();
            this.borderComboBox1 = new ComboBox();
            this.borderLabel1 = new Label();
            this.borderComboBox2 = new ComboBox();
            this.borderComboBox4 = new ComboBox();
            this.borderLabel4 = new Label();
            this.borderComboBox3 = new ComboBox();
            this.borderLabel3 = new Label();
            this.fillGroupBox = new GroupBox();
            this.fillTypeComboBox = new ComboBox();
            this.fillTypeLabel = new Label();
            this.fillColorComboBox = new ComboBox();
            this.fillColorLabel = new Label();
            this.tabControl.SuspendLayout();
            this.formatTabPage.SuspendLayout();
            this.protectionTabPage.SuspendLayout();
            this.otherTabPage.SuspendLayout();
            this.previewGroupBox.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.lockGroupBox.SuspendLayout();
            this.passwordGroupBox.SuspendLayout();
            this.borderGroupBox.SuspendLayout();
            this.fillGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.formatTabPage);
            this.tabControl.Controls.Add(this.protectionTabPage);
            this.tabControl.Controls.Add(this.otherTabPage);
            this.tabControl.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.tabControl.Location = new System.Drawing.Point(12, 12);
            this.tabControl.Name = StringResources.StringTable.Get(31042);
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(338, 225);
            this.tabControl.TabIndex = 0;
            this.tabControl.DrawItem += this.DrawTabBackground;
            // 
            // formatTabPage
            // 
            this.formatTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.formatTabPage.Controls.Add(this.backColorComboBox);
            this.formatTabPage.Controls.Add(this.fontColorComboBox);
            this.formatTabPage.Controls.Add(this.underlineCheckBox);
            this.formatTabPage.Controls.Add(this.italicCheckBox);
            this.formatTabPage.Controls.Add(this.boldCheckBox);
            this.formatTabPage.Controls.Add(this.charSpacingComboBox);
            this.formatTabPage.Controls.Add(this.backColorLabel);
            this.formatTabPage.Controls.Add(this.fontColorLabel);
            this.formatTabPage.Controls.Add(this.fontStyleLabel);
            this.formatTabPage.Controls.Add(this.charSpacingLabel);
            this.formatTabPage.Controls.Add(this.numberFormatComboBox);
            this.formatTabPage.Controls.Add(this.numberFormatLabel);
            this.formatTabPage.Location = new System.Drawing.Point(4, 22);
            this.formatTabPage.Name = StringResources.StringTable.Get(31062);
            this.formatTabPage.Padding = new Padding(3);
            this.formatTabPage.Size = new System.Drawing.Size(330, 199);
            this.formatTabPage.TabIndex = 0;
            this.formatTabPage.Text = StringResources.StringTable.Get(31018);
            // 
            // protectionTabPage
            // 
            this.protectionTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.protectionTabPage.Controls.Add(this.passwordGroupBox);
            this.protectionTabPage.Controls.Add(this.lockGroupBox);
            this.protectionTabPage.Location = new System.Drawing.Point(4, 22);
            this.protectionTabPage.Name = StringResources.StringTable.Get(31078);
            this.protectionTabPage.Padding = new Padding(3);
            this.protectionTabPage.Size = new System.Drawing.Size(330, 199);
            this.protectionTabPage.TabIndex = 1;
            this.protectionTabPage.Text = StringResources.StringTable.Get(31026);
            // 
            // otherTabPage
            // 
            this.otherTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.otherTabPage.Controls.Add(this.fillGroupBox);
            this.otherTabPage.Controls.Add(this.borderGroupBox);
            this.otherTabPage.Location = new System.Drawing.Point(4, 22);
            this.otherTabPage.Name = StringResources.StringTable.Get(31098);
            this.otherTabPage.Size = new System.Drawing.Size(330, 199);
            this.otherTabPage.TabIndex = 2;
            this.otherTabPage.Text = StringResources.StringTable.Get(31034);
            // 
            // clearFormatButton
            // 
            this.clearFormatButton.Location = new System.Drawing.Point(16, 15);
            this.clearFormatButton.Name = StringResources.StringTable.Get(31114);
            this.clearFormatButton.Size = new System.Drawing.Size(85, 26);
            this.clearFormatButton.TabIndex = 0;
            this.clearFormatButton.Text = StringResources.StringTable.Get(31134);
            this.clearFormatButton.UseVisualStyleBackColor = true;
            this.clearFormatButton.Click += this.ClearFormatButton_Click;
            // 
            // numberFormatLabel
            // 
            this.numberFormatLabel.AutoSize = true;
            this.numberFormatLabel.Font = new System.Drawing.Font(StringResources.StringTable.Get(19284), 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.numberFormatLabel.Location = new System.Drawing.Point(18, 22);
            this.numberFormatLabel.Name = StringResources.StringTable.Get(2924);
            this.numberFormatLabel.Size = new System.Drawing.Size(53, 12);
            this.numberFormatLabel.TabIndex = 0;
            this.numberFormatLabel.Text = StringResources.StringTable.Get(31150);
            // 
            // numberFormatComboBox
            // 
            this.numberFormatComboBox.FormattingEnabled = true;
            this.numberFormatComboBox.Location = new System.Drawing.Point(74, 18);
            this.numberFormatComboBox.Name = StringResources.StringTable.Get(31168);
            this.numberFormatComboBox.Size = new System.Drawing.Size(237, 20);
            this.numberFormatComboBox.TabIndex = 1;
            // 
            // charSpacingLabel
            // 
            this.charSpacingLabel.AutoSize = true;
            this.charSpacingLabel.Font = new System.Drawing.Font(StringResources.StringTable.Get(19284), 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.charSpacingLabel.Location = new System.Drawing.Point(18, 54);
            this.charSpacingLabel.Name = StringResources.StringTable.Get(5316);
            this.charSpacingLabel.Size = new System.Drawing.Size(53, 12);
            this.charSpacingLabel.TabIndex = 2;
            this.charSpacingLabel.Text = StringResources.StringTable.Get(31190);
            // 
            // fontStyleLabel
            // 
            this.fontStyleLabel.AutoSize = true;
            this.fontStyleLabel.Font = new System.Drawing.Font(StringResources.StringTable.Get(19284), 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.fontStyleLabel.Location = new System.Drawing.Point(18, 87);
            this.fontStyleLabel.Name = StringResources.StringTable.Get(5368);
            this.fontStyleLabel.Size = new System.Drawing.Size(53, 12);
            this.fontStyleLabel.TabIndex = 3;
            this.fontStyleLabel.Text = StringResources.StringTable.Get(31208);
            // 
            // fontColorLabel
            // 
            this.fontColorLabel.AutoSize = true;
            this.fontColorLabel.Font = new System.Drawing.Font(StringResources.StringTable.Get(19284), 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.fontColorLabel.Location = new System.Drawing.Point(18, 121);
            this.fontColorLabel.Name = StringResources.StringTable.Get(30796);
            this.fontColorLabel.Size = new System.Drawing.Size(53, 12);
            this.fontColorLabel.TabIndex = 4;
            this.fontColorLabel.Text = StringResources.StringTable.Get(31226);
            // 
            // backColorLabel
            // 
            this.backColorLabel.AutoSize = true;
            this.backColorLabel.Font = new System.Drawing.Font(StringResources.StringTable.Get(19284), 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.backColorLabel.Location = new System.Drawing.Point(18, 154);
            this.backColorLabel.Name = StringResources.StringTable.Get(30742);
            this.backColorLabel.Size = new System.Drawing.Size(53, 12);
            this.backColorLabel.TabIndex = 5;
            this.backColorLabel.Text = StringResources.StringTable.Get(31244);
            // 
            // charSpacingComboBox
            // 
            this.charSpacingComboBox.FormattingEnabled = true;
            this.charSpacingComboBox.Location = new System.Drawing.Point(74, 51);
            this.charSpacingComboBox.Name = StringResources.StringTable.Get(31262);
            this.charSpacingComboBox.Size = new System.Drawing.Size(61, 20);
            this.charSpacingComboBox.TabIndex = 6;
            // 
            // boldCheckBox
            // 
            this.boldCheckBox.AutoSize = true;
            this.boldCheckBox.Location = new System.Drawing.Point(74, 87);
            this.boldCheckBox.Name = StringResources.StringTable.Get(31284);
            this.boldCheckBox.Size = new System.Drawing.Size(48, 16);
            this.boldCheckBox.TabIndex = 7;
            this.boldCheckBox.Text = StringResources.StringTable.Get(22670);
            this.boldCheckBox.UseVisualStyleBackColor = true;
            // 
            // italicCheckBox
            // 
            this.italicCheckBox.AutoSize = true;
            this.italicCheckBox.Location = new System.Drawing.Point(153, 87);
            this.italicCheckBox.Name = StringResources.StringTable.Get(31306);
            this.italicCheckBox.Size = new System.Drawing.Size(48, 16);
            this.italicCheckBox.TabIndex = 8;
            this.italicCheckBox.Text = StringResources.StringTable.Get(31328);
            this.italicCheckBox.UseVisualStyleBackColor = true;
            // 
            // underlineCheckBox
            // 
            this.underlineCheckBox.AutoSize = true;
            this.underlineCheckBox.Location = new System.Drawing.Point(232, 87);
            this.underlineCheckBox.Name = StringResources.StringTable.Get(31336);
            this.underlineCheckBox.Size = new System.Drawing.Size(60, 16);
            this.underlineCheckBox.TabIndex = 9;
            this.underlineCheckBox.Text = StringResources.StringTable.Get(22784);
            this.underlineCheckBox.UseVisualStyleBackColor = true;
            // 
            // fontColorComboBox
            // 
            this.fontColorComboBox.FormattingEnabled = true;
            this.fontColorComboBox.Location = new System.Drawing.Point(74, 118);
            this.fontColorComboBox.Name = StringResources.StringTable.Get(31358);
            this.fontColorComboBox.Size = new System.Drawing.Size(237, 20);
            this.fontColorComboBox.TabIndex = 10;
            // 
            // backColorComboBox
            // 
            this.backColorComboBox.FormattingEnabled = true;
            this.backColorComboBox.Location = new System.Drawing.Point(74, 151);
            this.backColorComboBox.Name = StringResources.StringTable.Get(31380);
            this.backColorComboBox.Size = new System.Drawing.Size(237, 20);
            this.backColorComboBox.TabIndex = 11;
            // 
            // previewGroupBox
            // 
            this.previewGroupBox.BackgroundImageLayout = ImageLayout.None;
            this.previewGroupBox.Controls.Add(this.previewTextBox);
            this.previewGroupBox.Location = new System.Drawing.Point(12, 252);
            this.previewGroupBox.Name = StringResources.StringTable.Get(4896);
            this.previewGroupBox.Size = new System.Drawing.Size(338, 61);
            this.previewGroupBox.TabIndex = 1;
            this.previewGroupBox.TabStop = false;
            this.previewGroupBox.Text = StringResources.StringTable.Get(22182);
            // 
            // previewTextBox
            // 
            this.previewTextBox.BackColor = Color.White;
            this.previewTextBox.Font = new Font(StringResources.StringTable.Get(19284), 11f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.previewTextBox.Location = new System.Drawing.Point(24, 20);
            this.previewTextBox.Multiline = true;
            this.previewTextBox.Name = StringResources.StringTable.Get(31402);
            this.previewTextBox.ReadOnly = true;
            this.previewTextBox.Size = new System.Drawing.Size(291, 28);
            this.previewTextBox.TabIndex = 0;
            this.previewTextBox.Text = StringResources.StringTable.Get(31422);
            this.previewTextBox.TextAlign = HorizontalAlignment.Center;
            // 
            // separatorLabel
            // 
            this.separatorLabel.BorderStyle = BorderStyle.Fixed3D;
            this.separatorLabel.Dock = DockStyle.Top;
            this.separatorLabel.Location = new System.Drawing.Point(0, 0);
            this.separatorLabel.Name = StringResources.StringTable.Get(30646);
            this.separatorLabel.Size = new System.Drawing.Size(363, 2);
            this.separatorLabel.TabIndex = 2;
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.buttonPanel.Controls.Add(this.okButton);
            this.buttonPanel.Controls.Add(this.separatorLabel);
            this.buttonPanel.Controls.Add(this.clearFormatButton);
            this.buttonPanel.Dock = DockStyle.Bottom;
            this.buttonPanel.Location = new System.Drawing.Point(0, 329);
            this.buttonPanel.Name = StringResources.StringTable.Get(3336);
            this.buttonPanel.Size = new System.Drawing.Size(363, 54);
            this.buttonPanel.TabIndex = 3;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(184, 16);
            this.okButton.Name = StringResources.StringTable.Get(31432);
            this.okButton.Size = new System.Drawing.Size(80, 25);
            this.okButton.TabIndex = 3;
            this.okButton.Text = StringResources.StringTable.Get(2852);
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += this.OkButton_Click;
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(270, 16);
            this.cancelButton.Name = StringResources.StringTable.Get(3284);
            this.cancelButton.Size = new System.Drawing.Size(80, 26);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = StringResources.StringTable.Get(26256);
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += this.CancelButton_Click;
            // 
            // lockGroupBox
            // 
            this.lockGroupBox.Controls.Add(this.lockTypeComboBox);
            this.lockGroupBox.Controls.Add(this.lockTypeLabel);
            this.lockGroupBox.Controls.Add(this.lockedComboBox);
            this.lockGroupBox.Controls.Add(this.lockedLabel);
            this.lockGroupBox.Location = new System.Drawing.Point(16, 11);
            this.lockGroupBox.Name = StringResources.StringTable.Get(31450);
            this.lockGroupBox.Size = new System.Drawing.Size(300, 61);
            this.lockGroupBox.TabIndex = 0;
            this.lockGroupBox.TabStop = false;
            this.lockGroupBox.Text = StringResources.StringTable.Get(31472);
            // 
            // lockedLabel
            // 
            this.lockedLabel.AutoSize = true;
            this.lockedLabel.Location = new System.Drawing.Point(11, 28);
            this.lockedLabel.Name = StringResources.StringTable.Get(31484);
            this.lockedLabel.Size = new System.Drawing.Size(53, 12);
            this.lockedLabel.TabIndex = 0;
            this.lockedLabel.Text = StringResources.StringTable.Get(31500);
            // 
            // lockedComboBox
            // 
            this.lockedComboBox.FormattingEnabled = true;
            this.lockedComboBox.Items.AddRange(new object[] { StringResources.StringTable.Get(31518), StringResources.StringTable.Get(31526), StringResources.StringTable.Get(31534) });
            this.lockedComboBox.Location = new System.Drawing.Point(69, 24);
            this.lockedComboBox.Name = StringResources.StringTable.Get(31542);
            this.lockedComboBox.Size = new System.Drawing.Size(68, 20);
            this.lockedComboBox.TabIndex = 1;
            this.lockedComboBox.Text = StringResources.StringTable.Get(31564);
            // 
            // lockTypeComboBox
            // 
            this.lockTypeComboBox.FormattingEnabled = true;
            this.lockTypeComboBox.Items.AddRange(new object[] { StringResources.StringTable.Get(31572), StringResources.StringTable.Get(31580), StringResources.StringTable.Get(31534) });
            this.lockTypeComboBox.Location = new System.Drawing.Point(219, 23);
            this.lockTypeComboBox.Name = StringResources.StringTable.Get(31588);
            this.lockTypeComboBox.Size = new System.Drawing.Size(68, 20);
            this.lockTypeComboBox.TabIndex = 3;
            this.lockTypeComboBox.Text = StringResources.StringTable.Get(31564);
            // 
            // lockTypeLabel
            // 
            this.lockTypeLabel.AutoSize = true;
            this.lockTypeLabel.Location = new System.Drawing.Point(161, 27);
            this.lockTypeLabel.Name = StringResources.StringTable.Get(31610);
            this.lockTypeLabel.Size = new System.Drawing.Size(53, 12);
            this.lockTypeLabel.TabIndex = 2;
            this.lockTypeLabel.Text = StringResources.StringTable.Get(31626);
            // 
            // passwordGroupBox
            // 
            this.passwordGroupBox.Controls.Add(this.editTypeComboBox);
            this.passwordGroupBox.Controls.Add(this.editTypeLabel);
            this.passwordGroupBox.Controls.Add(this.confirmCheckBox);
            this.passwordGroupBox.Controls.Add(this.passwordHintLabel);
            this.passwordGroupBox.Controls.Add(this.passwordTextBox);
            this.passwordGroupBox.Controls.Add(this.setPasswordCheckBox);
            this.passwordGroupBox.Location = new System.Drawing.Point(16, 89);
            this.passwordGroupBox.Name = StringResources.StringTable.Get(31644);
            this.passwordGroupBox.Size = new System.Drawing.Size(300, 91);
            this.passwordGroupBox.TabIndex = 4;
            this.passwordGroupBox.TabStop = false;
            this.passwordGroupBox.Text = StringResources.StringTable.Get(31666);
            // 
            // setPasswordCheckBox
            // 
            this.setPasswordCheckBox.AutoSize = true;
            this.setPasswordCheckBox.Location = new System.Drawing.Point(15, 29);
            this.setPasswordCheckBox.Name = StringResources.StringTable.Get(31684);
            this.setPasswordCheckBox.Size = new System.Drawing.Size(66, 16);
            this.setPasswordCheckBox.TabIndex = 0;
            this.setPasswordCheckBox.Text = StringResources.StringTable.Get(31706);
            this.setPasswordCheckBox.UseVisualStyleBackColor = true;
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Location = new System.Drawing.Point(82, 26);
            this.passwordTextBox.Name = StringResources.StringTable.Get(31718);
            this.passwordTextBox.Size = new System.Drawing.Size(73, 21);
            this.passwordTextBox.TabIndex = 1;
            // 
            // passwordHintLabel
            // 
            this.passwordHintLabel.AutoSize = true;
            this.passwordHintLabel.Location = new System.Drawing.Point(170, 30);
            this.passwordHintLabel.Name = StringResources.StringTable.Get(31738);
            this.passwordHintLabel.Size = new System.Drawing.Size(83, 12);
            this.passwordHintLabel.TabIndex = 2;
            this.passwordHintLabel.Text = StringResources.StringTable.Get(31754);
            // 
            // confirmCheckBox
            // 
            this.confirmCheckBox.AutoSize = true;
            this.confirmCheckBox.Location = new System.Drawing.Point(15, 63);
            this.confirmCheckBox.Name = StringResources.StringTable.Get(31780);
            this.confirmCheckBox.Size = new System.Drawing.Size(108, 16);
            this.confirmCheckBox.TabIndex = 3;
            this.confirmCheckBox.Text = StringResources.StringTable.Get(31802);
            this.confirmCheckBox.UseVisualStyleBackColor = true;
            // 
            // editTypeLabel
            // 
            this.editTypeLabel.AutoSize = true;
            this.editTypeLabel.Location = new System.Drawing.Point(136, 64);
            this.editTypeLabel.Name = StringResources.StringTable.Get(31820);
            this.editTypeLabel.Size = new System.Drawing.Size(83, 12);
            this.editTypeLabel.TabIndex = 4;
            this.editTypeLabel.Text = StringResources.StringTable.Get(31838);
            // 
            // editTypeComboBox
            // 
            this.editTypeComboBox.FormattingEnabled = true;
            this.editTypeComboBox.Items.AddRange(new object[] { StringResources.StringTable.Get(31856), StringResources.StringTable.Get(31866), StringResources.StringTable.Get(31874), StringResources.StringTable.Get(31882), StringResources.StringTable.Get(31890) });
            this.editTypeComboBox.Location = new System.Drawing.Point(219, 60);
            this.editTypeComboBox.Name = StringResources.StringTable.Get(31898);
            this.editTypeComboBox.Size = new System.Drawing.Size(68, 20);
            this.editTypeComboBox.TabIndex = 4;
            // 
            // borderGroupBox
            // 
            this.borderGroupBox.Controls.Add(this.borderComboBox4);
            this.borderGroupBox.Controls.Add(this.borderLabel4);
            this.borderGroupBox.Controls.Add(this.borderComboBox3);
            this.borderGroupBox.Controls.Add(this.borderLabel3);
            this.borderGroupBox.Controls.Add(this.borderComboBox2);
            this.borderGroupBox.Controls.Add(this.borderLabel2);
            this.borderGroupBox.Controls.Add(this.borderComboBox1);
            this.borderGroupBox.Controls.Add(this.borderLabel1);
            this.borderGroupBox.Location = new System.Drawing.Point(16, 11);
            this.borderGroupBox.Name = StringResources.StringTable.Get(31920);
            this.borderGroupBox.Size = new System.Drawing.Size(300, 93);
            this.borderGroupBox.TabIndex = 1;
            this.borderGroupBox.TabStop = false;
            this.borderGroupBox.Text = StringResources.StringTable.Get(31942);
            // 
            // borderLabel2
            // 
            this.borderLabel2.AutoSize = true;
            this.borderLabel2.Location = new System.Drawing.Point(161, 27);
            this.borderLabel2.Name = StringResources.StringTable.Get(31954);
            this.borderLabel2.Size = new System.Drawing.Size(23, 12);
            this.borderLabel2.TabIndex = 2;
            this.borderLabel2.Text = StringResources.StringTable.Get(31972);
            // 
            // borderComboBox1
            // 
            this.borderComboBox1.FormattingEnabled = true;
            this.borderComboBox1.Items.AddRange(new object[] { StringResources.StringTable.Get(31518), StringResources.StringTable.Get(31526), StringResources.StringTable.Get(31534) });
            this.borderComboBox1.Location = new System.Drawing.Point(36, 24);
            this.borderComboBox1.Name = StringResources.StringTable.Get(31980);
            this.borderComboBox1.Size = new System.Drawing.Size(103, 20);
            this.borderComboBox1.TabIndex = 1;
            this.borderComboBox1.Text = StringResources.StringTable.Get(31564);
            // 
            // borderLabel1
            // 
            this.borderLabel1.AutoSize = true;
            this.borderLabel1.Location = new System.Drawing.Point(11, 27);
            this.borderLabel1.Name = StringResources.StringTable.Get(32002);
            this.borderLabel1.Size = new System.Drawing.Size(23, 12);
            this.borderLabel1.TabIndex = 0;
            this.borderLabel1.Text = StringResources.StringTable.Get(32020);
            // 
            // borderComboBox2
            // 
            this.borderComboBox2.FormattingEnabled = true;
            this.borderComboBox2.Items.AddRange(new object[] { StringResources.StringTable.Get(31518), StringResources.StringTable.Get(31526), StringResources.StringTable.Get(31534) });
            this.borderComboBox2.Location = new System.Drawing.Point(184, 24);
            this.borderComboBox2.Name = StringResources.StringTable.Get(32028);
            this.borderComboBox2.Size = new System.Drawing.Size(103, 20);
            this.borderComboBox2.TabIndex = 3;
            this.borderComboBox2.Text = StringResources.StringTable.Get(31564);
            // 
            // borderComboBox4
            // 
            this.borderComboBox4.FormattingEnabled = true;
            this.borderComboBox4.Items.AddRange(new object[] { StringResources.StringTable.Get(31518), StringResources.StringTable.Get(31526), StringResources.StringTable.Get(31534) });
            this.borderComboBox4.Location = new System.Drawing.Point(184, 59);
            this.borderComboBox4.Name = StringResources.StringTable.Get(32050);
            this.borderComboBox4.Size = new System.Drawing.Size(103, 20);
            this.borderComboBox4.TabIndex = 7;
            this.borderComboBox4.Text = StringResources.StringTable.Get(31564);
            // 
            // borderLabel4
            // 
            this.borderLabel4.AutoSize = true;
            this.borderLabel4.Location = new System.Drawing.Point(161, 62);
            this.borderLabel4.Name = StringResources.StringTable.Get(32074);
            this.borderLabel4.Size = new System.Drawing.Size(23, 12);
            this.borderLabel4.TabIndex = 6;
            this.borderLabel4.Text = StringResources.StringTable.Get(32092);
            // 
            // borderComboBox3
            // 
            this.borderComboBox3.FormattingEnabled = true;
            this.borderComboBox3.Items.AddRange(new object[] { StringResources.StringTable.Get(31518), StringResources.StringTable.Get(31526), StringResources.StringTable.Get(31534) });
            this.borderComboBox3.Location = new System.Drawing.Point(36, 59);
            this.borderComboBox3.Name = StringResources.StringTable.Get(32100);
            this.borderComboBox3.Size = new System.Drawing.Size(103, 20);
            this.borderComboBox3.TabIndex = 5;
            this.borderComboBox3.Text = StringResources.StringTable.Get(31564);
            // 
            // borderLabel3
            // 
            this.borderLabel3.AutoSize = true;
            this.borderLabel3.Location = new System.Drawing.Point(11, 62);
            this.borderLabel3.Name = StringResources.StringTable.Get(32124);
            this.borderLabel3.Size = new System.Drawing.Size(23, 12);
            this.borderLabel3.TabIndex = 4;
            this.borderLabel3.Text = StringResources.StringTable.Get(32142);
            // 
            // fillGroupBox
            // 
            this.fillGroupBox.Controls.Add(this.fillTypeComboBox);
            this.fillGroupBox.Controls.Add(this.fillTypeLabel);
            this.fillGroupBox.Controls.Add(this.fillColorComboBox);
            this.fillGroupBox.Controls.Add(this.fillColorLabel);
            this.fillGroupBox.Location = new System.Drawing.Point(15, 122);
            this.fillGroupBox.Name = StringResources.StringTable.Get(32150);
            this.fillGroupBox.Size = new System.Drawing.Size(300, 61);
            this.fillGroupBox.TabIndex = 5;
            this.fillGroupBox.TabStop = false;
            this.fillGroupBox.Text = StringResources.StringTable.Get(32172);
            // 
            // fillTypeComboBox
            // 
            this.fillTypeComboBox.FormattingEnabled = true;
            this.fillTypeComboBox.Items.AddRange(new object[] { StringResources.StringTable.Get(31572), StringResources.StringTable.Get(31580), StringResources.StringTable.Get(31534) });
            this.fillTypeComboBox.Location = new System.Drawing.Point(219, 23);
            this.fillTypeComboBox.Name = StringResources.StringTable.Get(32184);
            this.fillTypeComboBox.Size = new System.Drawing.Size(68, 20);
            this.fillTypeComboBox.TabIndex = 3;
            this.fillTypeComboBox.Text = StringResources.StringTable.Get(31564);
            // 
            // fillTypeLabel
            // 
            this.fillTypeLabel.AutoSize = true;
            this.fillTypeLabel.Location = new System.Drawing.Point(161, 27);
            this.fillTypeLabel.Name = StringResources.StringTable.Get(32208);
            this.fillTypeLabel.Size = new System.Drawing.Size(53, 12);
            this.fillTypeLabel.TabIndex = 2;
            this.fillTypeLabel.Text = StringResources.StringTable.Get(32226);
            // 
            // fillColorComboBox
            // 
            this.fillColorComboBox.FormattingEnabled = true;
            this.fillColorComboBox.Items.AddRange(new object[] { StringResources.StringTable.Get(31518), StringResources.StringTable.Get(31526), StringResources.StringTable.Get(31534) });
            this.fillColorComboBox.Location = new System.Drawing.Point(69, 24);
            this.fillColorComboBox.Name = StringResources.StringTable.Get(32242);
            this.fillColorComboBox.Size = new System.Drawing.Size(68, 20);
            this.fillColorComboBox.TabIndex = 1;
            this.fillColorComboBox.Text = StringResources.StringTable.Get(31564);
            // 
            // fillColorLabel
            // 
            this.fillColorLabel.AutoSize = true;
            this.fillColorLabel.Location = new System.Drawing.Point(11, 28);
            this.fillColorLabel.Name = StringResources.StringTable.Get(32266);
            this.fillColorLabel.Size = new System.Drawing.Size(53, 12);
            this.fillColorLabel.TabIndex = 0;
            this.fillColorLabel.Text = StringResources.StringTable.Get(32284);
            // 
            // CellFormatForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(363, 383);
            this.Controls.Add(this.buttonPanel);
            this.Controls.Add(this.previewGroupBox);
            this.Controls.Add(this.tabControl);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringResources.StringTable.Get(32300);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = StringResources.StringTable.Get(3402);
            this.tabControl.ResumeLayout(false);
            this.formatTabPage.ResumeLayout(false);
            this.formatTabPage.PerformLayout();
            this.protectionTabPage.ResumeLayout(false);
            this.otherTabPage.ResumeLayout(false);
            this.previewGroupBox.ResumeLayout(false);
            this.previewGroupBox.PerformLayout();
            this.buttonPanel.ResumeLayout(false);
            this.lockGroupBox.ResumeLayout(false);
            this.lockGroupBox.PerformLayout();
            this.passwordGroupBox.ResumeLayout(false);
            this.passwordGroupBox.PerformLayout();
            this.borderGroupBox.ResumeLayout(false);
            this.borderGroupBox.PerformLayout();
            this.fillGroupBox.ResumeLayout(false);
            this.fillGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        // 控件字段
        private TabControl tabControl;
        private TabPage formatTabPage;
        private TabPage protectionTabPage;
        private TabPage otherTabPage;
        private Button clearFormatButton;
        private Label numberFormatLabel;
        private ComboBox numberFormatComboBox;
        private Label charSpacingLabel;
        private Label fontStyleLabel;
        private Label fontColorLabel;
        private Label backColorLabel;
        private ComboBox charSpacingComboBox;
        /// <summary>
        /// These three boxes are the only controls whose values are exposed through public members.
        /// </summary>
        private CheckBox boldCheckBox;
        private CheckBox italicCheckBox;
        private CheckBox underlineCheckBox;
        private ComboBox fontColorComboBox;
        private ComboBox backColorComboBox;
        private GroupBox previewGroupBox;
        private TextBox previewTextBox;
        private Label separatorLabel;
        private Panel buttonPanel;
        private Button cancelButton;
        private Button okButton;
        private GroupBox passwordGroupBox;
        private ComboBox editTypeComboBox;
        private Label editTypeLabel;
        private CheckBox confirmCheckBox;
        private Label passwordHintLabel;
        private TextBox passwordTextBox;
        private CheckBox setPasswordCheckBox;
        private GroupBox lockGroupBox;
        private ComboBox lockTypeComboBox;
        private Label lockTypeLabel;
        private ComboBox lockedComboBox;
        private Label lockedLabel;
        private GroupBox fillGroupBox;
        private ComboBox fillTypeComboBox;
        private Label fillTypeLabel;
        private ComboBox fillColorComboBox;
        private Label fillColorLabel;
        private GroupBox borderGroupBox;
        /// <summary>
        /// The border combo boxes are laid out as two rows of two, with 1 and 2 on top and 3 and 4
        /// below, each paired with the label of the same number.
        /// </summary>
        private ComboBox borderComboBox4;
        private Label borderLabel4;
        private ComboBox borderComboBox3;
        private Label borderLabel3;
        private ComboBox borderComboBox2;
        private Label borderLabel2;
        private ComboBox borderComboBox1;
        private Label borderLabel1;
        private System.ComponentModel.IContainer components;
    }
}
