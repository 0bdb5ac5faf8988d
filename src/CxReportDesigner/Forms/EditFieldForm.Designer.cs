namespace CxReportDesigner.Forms
{
    partial class EditFieldForm
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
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
            this.topPanel = new System.Windows.Forms.Panel();
            this.btnAddField = new System.Windows.Forms.Button();
            this.FilterFieldTextBox = new System.Windows.Forms.TextBox();
            this.filterLabel = new System.Windows.Forms.Label();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.editTabControl = new System.Windows.Forms.TabControl();
            this.expressionTabPage = new System.Windows.Forms.TabPage();
            this.exTextbox = new System.Windows.Forms.TextBox();
            this.funcTabPage = new System.Windows.Forms.TabPage();
            this.funcGridPanel = new System.Windows.Forms.Panel();
            this.funcSplitContainer = new System.Windows.Forms.SplitContainer();
            this.FuncTypeDgridView = new System.Windows.Forms.DataGridView();
            this.TypeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FuncsDgripView = new System.Windows.Forms.DataGridView();
            this.ItemNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExampleColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsDoubleColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.funcSearchPanel = new System.Windows.Forms.Panel();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnShowExample = new System.Windows.Forms.Button();
            this.funcNameLabel = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.txSearch = new System.Windows.Forms.TextBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.treePanel = new System.Windows.Forms.Panel();
            this.tvDbField = new System.Windows.Forms.TreeView();
            this.treeSplitter = new System.Windows.Forms.Splitter();
            this.aggregateTabPage = new System.Windows.Forms.TabPage();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.aggregateButtonPanel = new System.Windows.Forms.Panel();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.AddAggregateButton = new System.Windows.Forms.Button();
            this.topPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.editTabControl.SuspendLayout();
            this.expressionTabPage.SuspendLayout();
            this.funcTabPage.SuspendLayout();
            this.funcGridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.funcSplitContainer)).BeginInit();
            this.funcSplitContainer.Panel1.SuspendLayout();
            this.funcSplitContainer.Panel2.SuspendLayout();
            this.funcSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FuncTypeDgridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FuncsDgripView)).BeginInit();
            this.funcSearchPanel.SuspendLayout();
            this.treePanel.SuspendLayout();
            this.aggregateTabPage.SuspendLayout();
            this.aggregateButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.btnAddField);
            this.topPanel.Controls.Add(this.FilterFieldTextBox);
            this.topPanel.Controls.Add(this.filterLabel);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(274, 53);
            this.topPanel.TabIndex = 0;
            // 
            // btnAddField
            // 
            this.btnAddField.Location = new System.Drawing.Point(164, 14);
            this.btnAddField.Name = "btnAddField";
            this.btnAddField.Size = new System.Drawing.Size(75, 23);
            this.btnAddField.TabIndex = 2;
            this.btnAddField.Text = "添加";
            this.btnAddField.UseVisualStyleBackColor = true;
            this.btnAddField.Click += new System.EventHandler(this.AddMenuItem_Click);
            // 
            // FilterFieldTextBox
            // 
            this.FilterFieldTextBox.Location = new System.Drawing.Point(47, 15);
            this.FilterFieldTextBox.Name = "FilterFieldTextBox";
            this.FilterFieldTextBox.Size = new System.Drawing.Size(100, 21);
            this.FilterFieldTextBox.TabIndex = 1;
            this.FilterFieldTextBox.TextChanged += new System.EventHandler(this.FilterFieldTextBox_TextChanged);
            // 
            // filterLabel
            // 
            this.filterLabel.AutoSize = true;
            this.filterLabel.Location = new System.Drawing.Point(13, 19);
            this.filterLabel.Name = "filterLabel";
            this.filterLabel.Size = new System.Drawing.Size(35, 12);
            this.filterLabel.TabIndex = 0;
            this.filterLabel.Text = "过滤:";
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.editTabControl);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 248);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(274, 329);
            this.bottomPanel.TabIndex = 1;
            // 
            // editTabControl
            // 
            this.editTabControl.Controls.Add(this.expressionTabPage);
            this.editTabControl.Controls.Add(this.funcTabPage);
            this.editTabControl.Controls.Add(this.aggregateTabPage);
            this.editTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editTabControl.Location = new System.Drawing.Point(0, 0);
            this.editTabControl.Name = "editTabControl";
            this.editTabControl.SelectedIndex = 0;
            this.editTabControl.Size = new System.Drawing.Size(274, 329);
            this.editTabControl.TabIndex = 1;
            // 
            // expressionTabPage
            // 
            this.expressionTabPage.Controls.Add(this.exTextbox);
            this.expressionTabPage.Location = new System.Drawing.Point(4, 22);
            this.expressionTabPage.Name = "expressionTabPage";
            this.expressionTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.expressionTabPage.Size = new System.Drawing.Size(266, 303);
            this.expressionTabPage.TabIndex = 0;
            this.expressionTabPage.Text = "表达式";
            this.expressionTabPage.UseVisualStyleBackColor = true;
            // 
            // exTextbox
            // 
            this.exTextbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exTextbox.Location = new System.Drawing.Point(3, 3);
            this.exTextbox.Multiline = true;
            this.exTextbox.Name = "exTextbox";
            this.exTextbox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.exTextbox.Size = new System.Drawing.Size(260, 297);
            this.exTextbox.TabIndex = 2;
            this.exTextbox.TextChanged += new System.EventHandler(this.exTextbox_TextChanged);
            // 
            // funcTabPage
            // 
            this.funcTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.funcTabPage.Controls.Add(this.funcGridPanel);
            this.funcTabPage.Controls.Add(this.funcSearchPanel);
            this.funcTabPage.Location = new System.Drawing.Point(4, 22);
            this.funcTabPage.Name = "funcTabPage";
            this.funcTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.funcTabPage.Size = new System.Drawing.Size(266, 303);
            this.funcTabPage.TabIndex = 1;
            this.funcTabPage.Text = "函数";
            // 
            // funcGridPanel
            // 
            this.funcGridPanel.Controls.Add(this.funcSplitContainer);
            this.funcGridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.funcGridPanel.Location = new System.Drawing.Point(3, 72);
            this.funcGridPanel.Name = "funcGridPanel";
            this.funcGridPanel.Size = new System.Drawing.Size(260, 228);
            this.funcGridPanel.TabIndex = 9;
            // 
            // funcSplitContainer
            // 
            this.funcSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.funcSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.funcSplitContainer.Name = "funcSplitContainer";
            // 
            // funcSplitContainer.Panel1
            // 
            this.funcSplitContainer.Panel1.Controls.Add(this.FuncTypeDgridView);
            // 
            // funcSplitContainer.Panel2
            // 
            this.funcSplitContainer.Panel2.Controls.Add(this.FuncsDgripView);
            this.funcSplitContainer.Size = new System.Drawing.Size(260, 228);
            this.funcSplitContainer.SplitterDistance = 92;
            this.funcSplitContainer.TabIndex = 0;
            // 
            // FuncTypeDgridView
            // 
            this.FuncTypeDgridView.BackgroundColor = System.Drawing.Color.White;
            this.FuncTypeDgridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.FuncTypeDgridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TypeName});
            this.FuncTypeDgridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FuncTypeDgridView.Location = new System.Drawing.Point(0, 0);
            this.FuncTypeDgridView.Name = "FuncTypeDgridView";
            this.FuncTypeDgridView.ReadOnly = true;
            this.FuncTypeDgridView.RowHeadersVisible = false;
            this.FuncTypeDgridView.RowTemplate.Height = 23;
            this.FuncTypeDgridView.Size = new System.Drawing.Size(92, 228);
            this.FuncTypeDgridView.TabIndex = 0;
            this.FuncTypeDgridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.FuncTypeDgridView_CellContentClick);
            // 
            // TypeName
            // 
            this.TypeName.DataPropertyName = "TypeName";
            this.TypeName.HeaderText = "类型";
            this.TypeName.Name = "TypeName";
            this.TypeName.ReadOnly = true;
            // 
            // FuncsDgripView
            // 
            this.FuncsDgripView.BackgroundColor = System.Drawing.Color.White;
            this.FuncsDgripView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.FuncsDgripView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ItemNameColumn,
            this.ExampleColumn,
            this.IsDoubleColumn});
            this.FuncsDgripView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FuncsDgripView.Location = new System.Drawing.Point(0, 0);
            this.FuncsDgripView.Name = "FuncsDgripView";
            this.FuncsDgripView.ReadOnly = true;
            this.FuncsDgripView.RowHeadersVisible = false;
            this.FuncsDgripView.RowTemplate.Height = 23;
            this.FuncsDgripView.Size = new System.Drawing.Size(164, 228);
            this.FuncsDgripView.TabIndex = 1;
            this.FuncsDgripView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.FuncsDgripView_CellDoubleClick);
            // 
            // ItemNameColumn
            // 
            this.ItemNameColumn.DataPropertyName = "ItemName";
            this.ItemNameColumn.HeaderText = "函数名";
            this.ItemNameColumn.Name = "ItemNameColumn";
            this.ItemNameColumn.ReadOnly = true;
            // 
            // ExampleColumn
            // 
            this.ExampleColumn.DataPropertyName = "Content";
            this.ExampleColumn.HeaderText = "示例";
            this.ExampleColumn.Name = "ExampleColumn";
            this.ExampleColumn.ReadOnly = true;
            // 
            // IsDoubleColumn
            // 
            this.IsDoubleColumn.DataPropertyName = "SystemVariables";
            this.IsDoubleColumn.HeaderText = "IsDoubleColumn";
            this.IsDoubleColumn.Name = "IsDoubleColumn";
            this.IsDoubleColumn.ReadOnly = true;
            this.IsDoubleColumn.Visible = false;
            // 
            // funcSearchPanel
            // 
            this.funcSearchPanel.Controls.Add(this.btnSearch);
            this.funcSearchPanel.Controls.Add(this.btnShowExample);
            this.funcSearchPanel.Controls.Add(this.funcNameLabel);
            this.funcSearchPanel.Controls.Add(this.btnSave);
            this.funcSearchPanel.Controls.Add(this.txSearch);
            this.funcSearchPanel.Controls.Add(this.btnClear);
            this.funcSearchPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.funcSearchPanel.Location = new System.Drawing.Point(3, 3);
            this.funcSearchPanel.Name = "funcSearchPanel";
            this.funcSearchPanel.Size = new System.Drawing.Size(260, 69);
            this.funcSearchPanel.TabIndex = 8;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(142, 10);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(45, 23);
            this.btnSearch.TabIndex = 4;
            this.btnSearch.Text = "搜索";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.txSearch_Click);
            // 
            // btnShowExample
            // 
            this.btnShowExample.Location = new System.Drawing.Point(188, 39);
            this.btnShowExample.Name = "btnShowExample";
            this.btnShowExample.Size = new System.Drawing.Size(66, 23);
            this.btnShowExample.TabIndex = 7;
            this.btnShowExample.Text = "示例";
            this.btnShowExample.UseVisualStyleBackColor = true;
            this.btnShowExample.Click += new System.EventHandler(this.btnShowExample_Click);
            // 
            // funcNameLabel
            // 
            this.funcNameLabel.AutoSize = true;
            this.funcNameLabel.Location = new System.Drawing.Point(5, 16);
            this.funcNameLabel.Name = "funcNameLabel";
            this.funcNameLabel.Size = new System.Drawing.Size(59, 12);
            this.funcNameLabel.TabIndex = 2;
            this.funcNameLabel.Text = "函数名称:";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(141, 39);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(45, 23);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "添加";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txSearch
            // 
            this.txSearch.Location = new System.Drawing.Point(65, 11);
            this.txSearch.Name = "txSearch";
            this.txSearch.Size = new System.Drawing.Size(69, 21);
            this.txSearch.TabIndex = 3;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(189, 10);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(66, 23);
            this.btnClear.TabIndex = 5;
            this.btnClear.Text = "清除";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // treePanel
            // 
            this.treePanel.Controls.Add(this.tvDbField);
            this.treePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treePanel.Location = new System.Drawing.Point(0, 53);
            this.treePanel.Name = "treePanel";
            this.treePanel.Size = new System.Drawing.Size(274, 189);
            this.treePanel.TabIndex = 2;
            // 
            // tvDbField
            // 
            this.tvDbField.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvDbField.Location = new System.Drawing.Point(0, 0);
            this.tvDbField.Name = "tvDbField";
            this.tvDbField.Size = new System.Drawing.Size(274, 189);
            this.tvDbField.TabIndex = 0;
            this.tvDbField.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tvDbField_MouseDoubleClick);
            // 
            // treeSplitter
            // 
            this.treeSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.treeSplitter.Location = new System.Drawing.Point(0, 242);
            this.treeSplitter.Name = "treeSplitter";
            this.treeSplitter.Size = new System.Drawing.Size(274, 6);
            this.treeSplitter.TabIndex = 3;
            this.treeSplitter.TabStop = false;
            // 
            // aggregateTabPage
            // 
            this.aggregateTabPage.Controls.Add(this.treeView1);
            this.aggregateTabPage.Controls.Add(this.aggregateButtonPanel);
            this.aggregateTabPage.Location = new System.Drawing.Point(4, 22);
            this.aggregateTabPage.Name = "aggregateTabPage";
            this.aggregateTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.aggregateTabPage.Size = new System.Drawing.Size(266, 303);
            this.aggregateTabPage.TabIndex = 2;
            this.aggregateTabPage.Text = "聚合";
            this.aggregateTabPage.UseVisualStyleBackColor = true;
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.Location = new System.Drawing.Point(3, 36);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(260, 264);
            this.treeView1.TabIndex = 2;
            this.treeView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDoubleClick);
            // 
            // aggregateButtonPanel
            // 
            this.aggregateButtonPanel.Controls.Add(this.btnEdit);
            this.aggregateButtonPanel.Controls.Add(this.btnDelete);
            this.aggregateButtonPanel.Controls.Add(this.AddAggregateButton);
            this.aggregateButtonPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.aggregateButtonPanel.Location = new System.Drawing.Point(3, 3);
            this.aggregateButtonPanel.Name = "aggregateButtonPanel";
            this.aggregateButtonPanel.Size = new System.Drawing.Size(260, 33);
            this.aggregateButtonPanel.TabIndex = 3;
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(123, 4);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(53, 23);
            this.btnEdit.TabIndex = 7;
            this.btnEdit.Text = "修改";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(64, 4);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(53, 23);
            this.btnDelete.TabIndex = 6;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // AddAggregateButton
            // 
            this.AddAggregateButton.Location = new System.Drawing.Point(5, 4);
            this.AddAggregateButton.Name = "AddAggregateButton";
            this.AddAggregateButton.Size = new System.Drawing.Size(53, 23);
            this.AddAggregateButton.TabIndex = 5;
            this.AddAggregateButton.Text = "新增";
            this.AddAggregateButton.UseVisualStyleBackColor = true;
            this.AddAggregateButton.Click += new System.EventHandler(this.AddAggregateButton_Click);
            // 
            // EditFieldForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(274, 577);
            this.Controls.Add(this.treePanel);
            this.Controls.Add(this.treeSplitter);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.bottomPanel);
            this.Name = "EditFieldForm";
            this.Text = "EditFieldForm";
            this.Shown += new System.EventHandler(this.EditFieldForm_Shown);
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            this.bottomPanel.ResumeLayout(false);
            this.editTabControl.ResumeLayout(false);
            this.expressionTabPage.ResumeLayout(false);
            this.expressionTabPage.PerformLayout();
            this.funcTabPage.ResumeLayout(false);
            this.funcGridPanel.ResumeLayout(false);
            this.funcSplitContainer.Panel1.ResumeLayout(false);
            this.funcSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.funcSplitContainer)).EndInit();
            this.funcSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FuncTypeDgridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FuncsDgripView)).EndInit();
            this.funcSearchPanel.ResumeLayout(false);
            this.funcSearchPanel.PerformLayout();
            this.treePanel.ResumeLayout(false);
            this.aggregateTabPage.ResumeLayout(false);
            this.aggregateButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.Button btnAddField;
        private System.Windows.Forms.TextBox FilterFieldTextBox;
        private System.Windows.Forms.Label filterLabel;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.TabControl editTabControl;
        private System.Windows.Forms.TabPage expressionTabPage;
        private System.Windows.Forms.TabPage funcTabPage;
        private System.Windows.Forms.Panel treePanel;
        private System.Windows.Forms.TreeView tvDbField;
        private System.Windows.Forms.Splitter treeSplitter;
        private System.Windows.Forms.TextBox exTextbox;
        private System.Windows.Forms.Panel funcGridPanel;
        private System.Windows.Forms.Panel funcSearchPanel;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnShowExample;
        private System.Windows.Forms.Label funcNameLabel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txSearch;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.SplitContainer funcSplitContainer;
        private System.Windows.Forms.DataGridView FuncTypeDgridView;
        private System.Windows.Forms.DataGridView FuncsDgripView;
        private System.Windows.Forms.DataGridViewTextBoxColumn TypeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExampleColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn IsDoubleColumn;
        private System.Windows.Forms.TabPage aggregateTabPage;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Panel aggregateButtonPanel;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button AddAggregateButton;
    }
}
