/*
 * Docked panel that shows the report's view data sources as a tree and, on a double-click, binds
 * the chosen source to the zone row of the last clicked cell through the designer. The owner sets
 * _DesignerForm and myReportDesignerData and then calls Init. ActiveCell sets or clears the target
 * position that the double-click handler reads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CxModel;
using CxModel.Model;
using unvell.ReoGrid;
using unvell.ReoGrid.Events;

namespace CxReportDesigner.Forms
{
    /// <summary>
    /// 右侧数据源面板：为点击的带区选择数据源
    /// </summary>
    public class DataSourceRightForm : Form
    {
        /// <summary>
        /// 设计器实例
        /// </summary>
        public Views.DesignerForm _DesignerForm;

        /// <summary>
        /// 报表设计数据
        /// </summary>
        public ReportDesignerData myReportDesignerData;

        /// <summary>
        /// 点击的带区单元格，为空时不可绑定
        /// </summary>
        private CellPosition? activePosition;

        public DataSourceRightForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示视图数据源树；新建或打开的报表还没有点击的带区
        /// </summary>
        public void Init()
        {
            // Cleared so that a double-click before any zone cell has been clicked does nothing.
            this.activePosition = null;
            this.tvSource.Nodes.Clear();
            // Builds the tree through SourceForm.AddNodes, so each node's Tag holds its
            // ViewDataSource; a null source list gives an empty tree.
            SourceForm.AddNodes(this.tvSource.Nodes, this.myReportDesignerData.ViewDataSources ?? new List<ViewDataSource>());
            this.tvSource.ExpandAll();
        }

        /// <summary>
        /// 激活单元格：zoneRow 为空表示顶部或底部表格，没有可绑定的带区
        /// </summary>
        public void ActiveCell(ZoneRow zoneRow, CellMouseEventArgs e, bool rebind)
        {
            if (zoneRow == null || zoneRow.Zone == null)
            {
                // Clearing both the position and the tree selection means a later double-click
                // cannot bind to a top or bottom grid cell.
                this.activePosition = null;
                this.tvSource.SelectedNode = null;
                return;
            }
            this.activePosition = e.CellPosition;
            // When rebind is false, only the target cell changes and the tree keeps whatever node
            // is selected.
            if (rebind)
            {
                // If no node text matches the zone's source name, FindNode returns null and the
                // selection is cleared.
                this.tvSource.SelectedNode = FindNode(this.tvSource.Nodes, zoneRow.Zone.SourceName);
            }
        }

        /// <summary>
        /// Depth-first search by node text; when names repeat, the first match in pre-order is
        /// returned.
        /// </summary>
        private static TreeNode FindNode(TreeNodeCollection nodes, string name)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Text == name) return node;
                TreeNode child = FindNode(node.Nodes, name);
                if (child != null) return child;
            }
            return null;
        }

        private void tvSource_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (this.activePosition == null) return;
            // The cast holds because every node was added by AddNodes with its ViewDataSource as
            // Tag.
            ViewDataSource vds = (ViewDataSource)e.Node.Tag;
            this._DesignerForm.UpdZoneRowSource(this.activePosition.Value, vds.Name, vds);
        }

        private TreeView tvSource;

        private void InitializeComponent()
        {
            this.tvSource = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // tvSource
            // 
            this.tvSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvSource.HideSelection = false;
            this.tvSource.Name = "tvSource";
            this.tvSource.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvSource_NodeMouseDoubleClick);
            // 
            // DataSourceRightForm
            // 
            this.ClientSize = new System.Drawing.Size(220, 400);
            this.Controls.Add(this.tvSource);
            this.Name = "DataSourceRightForm";
            this.Text = "数据源";
            this.ResumeLayout(false);
        }
    }
}
