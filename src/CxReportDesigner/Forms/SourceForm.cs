/*
 * Pop-up tree that the zone form uses to pick a view data source. Init narrows the list to the
 * children of ParentSourceName when a child zone is being inserted, or when the current zone has a
 * parent. A click on a node label passes the source to the owning RangeForm and then clicks that
 * form's btnSelectSource button, which closes the pop-up. Owner must therefore be a RangeForm that
 * contains a button with that name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CxModel;
using CxModel.Enum;

namespace CxReportDesigner.Forms
{
    /// <summary>
    /// 带区数据源选择弹出窗
    /// </summary>
    public class SourceForm : Form
    {
        public ReportDesignerData myReportDesignerData;
        public ZoneOperate ZoneOperate { get; set; }
        public string ParentSourceName { get; set; }

        public SourceForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 列出可选的数据源：插入子级及有父级的当前带区只列父级数据源的子数据源
        /// </summary>
        public void Init()
        {
            List<ViewDataSource> sources = this.myReportDesignerData.ViewDataSources ?? new List<ViewDataSource>();
            if (this.ZoneOperate == ZoneOperate.InsChildNode
                || (this.ZoneOperate == ZoneOperate.Current && !string.IsNullOrEmpty(this.ParentSourceName)))
            {
                // If the parent name is found nowhere in the tree, the list becomes empty rather
                // than showing every source.
                ViewDataSource parent = FindSource(sources, this.ParentSourceName);
                sources = parent != null ? parent.Items : new List<ViewDataSource>();
            }
            this.tvSource.Nodes.Clear();
            AddNodes(this.tvSource.Nodes, sources);
            this.tvSource.ExpandAll();
        }

        /// <summary>
        /// Depth-first search through Items; the first name match in pre-order wins.
        /// </summary>
        private static ViewDataSource FindSource(List<ViewDataSource> sources, string name)
        {
            foreach (ViewDataSource vds in sources)
            {
                if (vds.Name == name) return vds;
                ViewDataSource child = FindSource(vds.Items, name);
                if (child != null) return child;
            }
            return null;
        }

        /// <summary>
        /// 把数据源及其子数据源加入树
        /// </summary>
        internal static void AddNodes(TreeNodeCollection nodes, List<ViewDataSource> sources)
        {
            foreach (ViewDataSource vds in sources)
            {
                // Each node's Tag keeps its ViewDataSource, which the click handlers cast back;
                // recursion mirrors the Items nesting to any depth.
                TreeNode node = nodes.Add(vds.Name);
                node.Tag = vds;
                AddNodes(node.Nodes, vds.Items);
            }
        }

        private void tvSource_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // NodeMouseClick also fires for clicks on the expand glyph or in the indent, and
            // checking the label Bounds makes only clicks on the text select a source.
            if (!e.Node.Bounds.Contains(e.Location)) return;
            ViewDataSource vds = (ViewDataSource)e.Node.Tag;
            ((RangeForm)this.Owner).SetSource(vds.Name, vds);
            // 经带区窗体的“...”按钮关闭：它记着弹窗是否显示，这样下次点击“...”即重新打开
            ((Button)this.Owner.Controls.Find("btnSelectSource", true)[0]).PerformClick();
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
            this.tvSource.Name = "tvSource";
            this.tvSource.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvSource_NodeMouseClick);
            // 
            // SourceForm
            // 
            this.ClientSize = new System.Drawing.Size(240, 300);
            this.Controls.Add(this.tvSource);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SourceForm";
            this.ShowInTaskbar = false;
            this.Text = "选择数据源";
            this.ResumeLayout(false);
        }
    }
}
