/*
 * Lets the user build the expression of one report cell and sends every change to the designer
 * through _DesignerForm.EditActiveCell. Three sources feed the expression box: a tree of fields
 * from the active zone and its ancestor zones, a catalog of functions grouped by type and loaded
 * from FuncHelper, and a tree of the report's aggregates. ActiveCell records the target cell in
 * editCellPosition and, through BindData, fills parentList and then the field tree; the insert
 * handlers later read both. _DesignerForm and myReportDesignerData must be assigned before Init
 * and ActiveCell run, because the tree builders and insert handlers use them directly.
 */
using CxModel;
using CxModel.Model;
using CxReportDesigner.Business;
using CxReportDesigner.Models.DataModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using unvell.ReoGrid.Events;

namespace CxReportDesigner.Forms
{
    /// <summary>
    /// 编辑单元格表达式的窗体
    /// </summary>
    public partial class EditFieldForm : Form
    {
        /// <summary>
        /// 设计器实例
        /// </summary>
        public Views.DesignerForm _DesignerForm;

        /// <summary>
        /// 单元格表达式左侧树形间应的子级
        /// </summary>
        Zone myZone;

        /// <summary>
        /// 单元格地址值
        /// </summary>
        unvell.ReoGrid.CellPosition editCellPosition;

        /// <summary>
        /// 函数类型集合
        /// </summary>
        List<FuncType> funcTypes;

        /// <summary>
        /// 输入单元格表达式的文本框是否获取焦点
        /// </summary>
        bool inputTextboxIsFocused = false;

        /// <summary>
        /// 是否按搜索条件筛选函数
        /// </summary>
        bool funcSearch = false;

        /// <summary>
        /// 左侧树形的父级
        /// </summary>
        List<Zone> parentList;

        /// <summary>
        /// 报表设计数据
        /// </summary>
        public ReportDesignerData myReportDesignerData;

        /// <summary>
        /// Only builds the controls; funcTypes stays null until Init runs, so the function grids
        /// cannot be used before that call.
        /// </summary>
        public EditFieldForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 初始化编辑字段表达式的窗体
        /// </summary>
        public void Init()
        {
            FuncHelper funcHelper = new FuncHelper();
            // The type grid lists every loaded FuncType, and the function grid starts on the first
            // type; with an empty list the function grid is left unbound.
            funcTypes = funcHelper.LoadConfigData();
            //显示类型
            FuncTypeDgridView.AutoGenerateColumns = false;
            FuncTypeDgridView.CellBorderStyle = DataGridViewCellBorderStyle.None;
            FuncTypeDgridView.DataSource = funcTypes;
            if(funcTypes.Count > 0)
            {
                BindFuncGridView(funcTypes[0].TypeName);
            }
            // The field tree stays empty until a zone is activated and BindData rebuilds it.
            tvDbField.Nodes.Clear();
            LoadAggregateTree();
            //获得失去焦点事件的输入框
            exTextbox.GotFocus += ExTextbox_GotFocus;
            exTextbox.LostFocus += ExTextbox_LostFocus;
        }

        /// <summary>
        /// Clears the box, rebinds the field tree when a zone is given and IsBindData is true, then
        /// loads the clicked cell's text. Column 0 is excluded: its text is never loaded, and the
        /// insert handlers return early when editCellPosition.Col is 0.
        /// </summary>
        public void ActiveCell(ZoneRow zoneRow, unvell.ReoGrid.Events.CellMouseEventArgs e, bool IsBindData)
        {
            //清空exText区
            exTextbox.Text = "";
            if (zoneRow != null)
            {
                myZone = zoneRow.Zone;
                if (IsBindData)
                {
                    //绑定数据
                    BindData();
                }
            }
            else
            {
                // With no zone only the tree is cleared; myZone and parentList keep their previous
                // values.
                tvDbField.Nodes.Clear();
            }
            editCellPosition = e.CellPosition;
            unvell.ReoGrid.Cell cell = e.Worksheet.GetCell(e.CellPosition);
            if (cell != null)
            {
                if (e.CellPosition.Col != 0)
                {
                    // A merged cell is read from the top-left cell of its range, and
                    // editCellPosition moves there, so later writes go to that anchor. For
                    // example, a click on C5 inside a merge of B4:D6 edits B4.
                    if (cell.InsideMergedRange)
                    {
                        var mergeCell = e.Worksheet.GetMergedCellOfRange(cell);
                        exTextbox.Text = e.Worksheet.Cells[mergeCell.PositionAsRange.StartPos.Row, mergeCell.PositionAsRange.StartPos.Col].DisplayText;
                        editCellPosition.Row = mergeCell.PositionAsRange.StartPos.Row;
                        editCellPosition.Col = mergeCell.PositionAsRange.StartPos.Col;
                    }
                    else
                    {
                        exTextbox.Text = cell.DisplayText;
                    }
                }
            }
        }
        /// <summary>
        /// 清空文本区域
        /// </summary>
        public void CleraExp()
        {
            this.exTextbox.Text = "";
        }
        /// <summary>
        /// Always rebinds; zoneRow must not be null here.
        /// </summary>
        public void ActiveCell(ZoneRow zoneRow)
        {
            myZone = zoneRow.Zone;
            //绑定数据
            BindData();
        }
        private void BindData()
        {
            GetParentList();
            LoadTree();
        }
        /// <summary>
        /// Walks upward from myZone through GetParentZone and collects each zone that has a
        /// ViewDataSource, so the list starts with the current zone and moves outward. The walk
        /// stops at the first null zone or the first zone without a view source. The lambda is
        /// declared as null first so it can call itself.
        /// </summary>
        void GetParentList()
        {
            Zone tempzone = myZone;
            parentList = new List<Zone>();
            Action<Zone> act = null;
            act = (parent) =>
              {
                  if (parent != null && parent.ViewDataSource != null)
                  {
                      parentList.Add(parent);
                      act(parent.GetParentZone());
                  }
              };
            act(tempzone);
        }
        /// <summary>
        /// Builds one root node for each zone in parentList, with child nodes for the columns of
        /// the DataSources entry whose Name equals the zone's SourceName. A column is kept when its
        /// Name or Caption contains the filter text, ignoring case; an empty filter keeps every
        /// column because Contains("") is true.
        /// </summary>
        void LoadTree()
        {
            if (parentList == null)
            {
                return;
            }
            //模糊搜索
            var filterName = FilterFieldTextBox.Text.Trim().ToLower();
            tvDbField.Nodes.Clear();
            foreach (var zone in parentList)
            {
                TreeNode tn = new TreeNode();
                tn.Text = zone.ViewDataSource.Name;
                tvDbField.Nodes.Add(tn);
                var cds = myReportDesignerData.DataSources.FirstOrDefault(p => p.Name == zone.SourceName);

                if (cds != null)
                {
                    foreach (var col in cds.ViewColumns)
                    {
                        if (col.Caption.ToLower().Contains(filterName) || col.Name.ToLower().Contains(filterName))
                        {
                            TreeNode ctn = new TreeNode();
                            ctn.Text = string.Format("{0}", col.Name);
                            // The Tag is the token that gets inserted. For example, a view named
                            // Orders with column Amount gives "#Orders[Amount]#". Root nodes get
                            // no Tag, so the insert handler ignores them.
                            ctn.Tag = string.Format("#{0}[{1}]#", zone.ViewDataSource.Name, col.Name);
                            tn.Nodes.Add(ctn);
                        }
                    }
                }

                //检查多级数据源中是否有该节点
                var result = GetViewcolumn(zone.ViewDataSource.Name);
            }
            //展开全部节点
            if (tvDbField.Nodes.Count > 0)
            {
                // Only the first root, the current zone, is expanded.
                tvDbField.Nodes[0].ExpandAll();
            }
        }

        /// <summary>
        /// Depth-first search of the ViewDataSources tree by Name; it returns the ViewColumns of
        /// the first match, or an empty list when nothing matches.
        /// </summary>
        List<ViewColumn> GetViewcolumn(string sourceName)
        {

            Func<List<ViewDataSource>, List<ViewColumn>> func = null;
            func = (ViewDataSourceList) =>
              {
                  List<ViewColumn> backValue = new List<ViewColumn>();

                  foreach (var parent in ViewDataSourceList)
                  {
                      // The loop stops once a nested search has returned columns. A match with
                      // zero columns also returns an empty list, so its caller goes on to the next
                      // sibling.
                      if (backValue.Count > 0)
                      {
                          break;
                      }
                      if (parent.Name == sourceName)
                      {
                          backValue = parent.ViewColumns;
                          break;
                      }
                      else
                      {
                          backValue = func(parent.Items);
                      }
                  }
                  return backValue;
              };
            var result = func(this.myReportDesignerData.ViewDataSources);
            return result;
        }

        /// <summary>
        /// 将左边的树形节点添加到右侧的文本编辑框中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tvDbField_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only column nodes carry a Tag, so double-clicking a root node or empty space inserts
            // nothing.
            if (tvDbField.SelectedNode == null || tvDbField.SelectedNode.Tag == null)
            {
                return;
            }
            if (editCellPosition.Col == 0)
            {
                return;
            }
            // Tokens are joined with commas. For example, "#A[x]#" followed by a double-click on y
            // gives "#A[x]#,#A[y]#". The result is pushed to the designer even though the box has
            // no focus.
            if (string.IsNullOrEmpty(exTextbox.Text))
            {
                exTextbox.Text = tvDbField.SelectedNode.Tag.ToString();
            }
            else
            {
                exTextbox.Text += "," + tvDbField.SelectedNode.Tag.ToString();
            }
            _DesignerForm.EditActiveCell(editCellPosition, exTextbox.Text);
        }
        /// <summary>
        /// 输入框值义发生改变后保存到设计器中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void exTextbox_TextChanged(object sender, EventArgs e)
        {
            // This guard keeps assignments made by ActiveCell and the insert handlers from causing
            // an extra push while the user is not typing.
            if (inputTextboxIsFocused)
            {
                _DesignerForm.EditActiveCell(editCellPosition, exTextbox.Text);
            }
        }

        #region 选择系统内置函数
        /// <summary>
        /// 添加选中的字段
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void AddMenuItem_Click(object sender, EventArgs e)
        {
            // Reuses the double-click handler; the null argument is never read there.
            tvDbField_MouseDoubleClick(sender, null);
        }
        void FuncTypeDgridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is the header row. Cells[0] is the TypeName column. While a search
            // is active, the trimmed search text is applied to the newly chosen type as well.
            if (e.RowIndex < 0) return;
            //点击左侧类型检索右侧函数列表
            var typeName = FuncTypeDgridView.Rows[e.RowIndex].Cells[0].Value.ToString();
            if (funcSearch)
            {
                BindFuncGridView(typeName, txSearch.Text.Trim());
            }
            else
            {
                BindFuncGridView(typeName);
            }
        }

        /// <summary>
        /// With an empty filter the type's full FuncItems list is bound. Otherwise a filtered copy
        /// is bound, using a case-sensitive Contains on ItemName, so "Sum" matches "SumIf" but not
        /// "sum".
        /// </summary>
        void BindFuncGridView(string typeName, string filter = "")
        {
            var FuncType = funcTypes.FirstOrDefault(p => p.TypeName == typeName);
            FuncsDgripView.CellBorderStyle = DataGridViewCellBorderStyle.None;
            FuncsDgripView.AutoGenerateColumns = false;
            if (string.IsNullOrEmpty(filter))
            {
                FuncsDgripView.DataSource = FuncType.FuncItems;
            }
            else
            {
                FuncsDgripView.DataSource = FuncType.FuncItems.Where(p => p.ItemName.Contains(filter)).ToList();
            }
        }

        /// <summary>
        /// A double-click in column 0 appends the function name. A double-click in column 1 opens
        /// the example text in a modal FuncContentForm.
        /// </summary>
        void FuncsDgripView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            if (e.ColumnIndex == 0)
            {
                // Cells[2] is the hidden column bound to SystemVariables; bool.Parse accepts only
                // "True" or "False", ignoring case.
                var isDoulble = bool.Parse(FuncsDgripView.Rows[e.RowIndex].Cells[2].Value.ToString());
                var exampe = FuncsDgripView.Rows[e.RowIndex].Cells[0].Value.ToString();//函数名称列
                // When the flag is false, parentheses are added, so "Now" becomes "Now()". When it
                // is true, the name goes in bare. No separator is placed before the name, unlike
                // field insertion.
                if (!isDoulble)
                {
                    exampe = exampe + "()";
                }
                exTextbox.Text += exampe;
                _DesignerForm.EditActiveCell(editCellPosition, exTextbox.Text);
            }
            else if (e.ColumnIndex == 1)
            {
                var example = FuncsDgripView.CurrentRow.Cells[1].Value.ToString();//函数说明列
                FuncContentForm funcContentForm = new FuncContentForm(example);
                funcContentForm.ShowDialog();
            }
        }
        /// <summary>
        /// 在模糊查询中搜索包含的函数名称
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void txSearch_Click(object sender, EventArgs e)
        {
            // Setting funcSearch makes later clicks in the type grid keep this filter. The type
            // name comes from the type grid's CurrentCell, which must not be null.
            funcSearch = true;
            var typeName = FuncTypeDgridView.CurrentCell.Value.ToString();//找出类型名称
            BindFuncGridView(typeName, txSearch.Text);
        }
        /// <summary>
        /// 清楚搜索条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnClear_Click(object sender, EventArgs e)
        {
            // Turns the filter off and rebinds the whole list for the current type; the text in
            // txSearch is left as it is.
            funcSearch = false;
            var typeName = FuncTypeDgridView.CurrentCell.Value.ToString();//找出类型名称
            BindFuncGridView(typeName);
        }
        /// <summary>
        /// 将右侧选中的函数信息保存到左侧输入框中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnSave_Click(object sender, EventArgs e)
        {
            if (FuncsDgripView.CurrentRow != null)
            {
                // Always appends "()" and does not look at the hidden flag used by the
                // double-click path.
                exTextbox.Text += FuncsDgripView.CurrentRow.Cells[0].Value.ToString() + "()";//将函数添加到文本区域
                _DesignerForm.EditActiveCell(editCellPosition, exTextbox.Text);
            }
        }
        /// <summary>
        /// 显示选中函数的示例
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnShowExample_Click(object sender, EventArgs e)
        {
            if (FuncsDgripView.CurrentRow != null)
            {
                var example = FuncsDgripView.CurrentRow.Cells[1].Value.ToString();//函数说明列
                FuncContentForm funcContentForm = new FuncContentForm(example);
                funcContentForm.ShowDialog();
            }
        }
        void FilterFieldTextBox_TextChanged(object sender, EventArgs e)
        {
            LoadTree();
        }
        #endregion
        /// <summary>
        /// 为报表中的对象定义一个聚合的类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void AddAggregateButton_Click(object sender, EventArgs e)
        {
            AddAggregate();
        }
        /// <summary>
        /// The dialog edits a copy made by CopyBySelf, so cancelling leaves the new aggregate
        /// unused. On OK the edited values are copied back, and the aggregate is added to
        /// Aggregates when that list exists. A tree node tagged with the aggregate is added in
        /// either case.
        /// </summary>
        private void AddAggregate()
        {
            var aggregate = new jAggregate();
            aggregate.Init(GetAggregateName());
            AggregateForm aggregateForm = new AggregateForm();
            aggregateForm.CurrentAction = "新增";
            aggregateForm.Aggregate = aggregate.CopyBySelf();
            aggregateForm.jReportDesignerData = myReportDesignerData;
            aggregateForm.ShowDialog();
            if (aggregateForm.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                aggregate.AssignProperties(aggregateForm.Aggregate);
                if (myReportDesignerData != null && myReportDesignerData.Aggregates != null)
                {
                    myReportDesignerData.Aggregates.Add(aggregate);
                }
                var node = treeView1.Nodes.Add(aggregate.Name);
                node.Tag = aggregate;
            }
        }
        /// <summary>
        /// 聚合的名称
        /// </summary>
        /// <returns></returns>
        private string GetAggregateName()
        {
            // The next name uses the highest number found in the existing names plus one; a digit
            // part that does not parse counts as 0. For example, digit parts "1" and "3" give
            // number 4, and an empty list gives 1.
            var backValue = "";
            if (myReportDesignerData != null)
            {
                var largestValue = 0L;
                //得到最大的值
                foreach (var item in myReportDesignerData.Aggregates)
                {
                    var digitPart = item.GetDigitPartOfName();
                    var digit = 0L;
                    long.TryParse(digitPart, out digit);
                    if (digit > largestValue)
                    {
                        largestValue = digit;
                    }
                }
                backValue = string.Format("聚合集设置{0}", (largestValue + 1));
            }
            if (string.IsNullOrEmpty(backValue))
            {
                // Reached only when myReportDesignerData is null; the first eight bytes of a new
                // Guid are read as an Int64, which can be negative.
                backValue = string.Format("聚合集设置{0}", BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0).ToString());
            }
            return backValue;
        }
        void btnDelete_Click(object sender, EventArgs e)
        {
            DeleteAggregate();
        }
        private void DeleteAggregate()
        {
            // A node must be selected and the user must confirm with Yes. The node is removed from
            // the tree only when its aggregate is found in Aggregates.
            if (treeView1.SelectedNode == null)
            {
                MessageBox.Show("请选择要删除的聚合对象", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (MessageBox.Show("确定要删除选中的聚合对象么？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
            {
                return;
            }
            var aggregate = treeView1.SelectedNode.Tag as jAggregate;
            if (aggregate == null)
            {
                return;
            }
            if (myReportDesignerData != null && myReportDesignerData.Aggregates != null && myReportDesignerData.Aggregates.Contains(aggregate))
            {
                myReportDesignerData.Aggregates.Remove(aggregate);
                treeView1.Nodes.Remove(treeView1.SelectedNode);

            }
        }
        /// <summary>
        /// Edits a copy in the dialog and passes the current name as OldName. On OK the values are
        /// copied back into the same object, so the tree node's Tag stays valid, and the node text
        /// takes the new name.
        /// </summary>
        void btnEdit_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null)
            {
                MessageBox.Show("请选择要修改的聚合对象", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            var aggregate = treeView1.SelectedNode.Tag as jAggregate;
            if (aggregate == null)
            {
                return;
            }
            AggregateForm aggregateForm = new AggregateForm();
            aggregateForm.CurrentAction = "修改";
            aggregateForm.OldName = aggregate.Name;
            aggregateForm.Aggregate = aggregate.CopyBySelf();
            aggregateForm.jReportDesignerData = myReportDesignerData;
            aggregateForm.ShowDialog();
            if (aggregateForm.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                aggregate.AssignProperties(aggregateForm.Aggregate);
                treeView1.SelectedNode.Text = aggregate.Name;
            }
        }
        /// <summary>
        /// 将选中的聚合对象写入当前单元格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void treeView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (treeView1.SelectedNode == null)
            {
                return;
            }
            if (treeView1.SelectedNode.Tag == null)
            {
                return;
            }
            if (editCellPosition.Col == 0)
            {
                return;
            }
            // Writes "#Name#" as the whole cell content instead of appending to it, and exTextbox
            // is not updated. For example, an aggregate named X becomes "#X#".
            string exampe = String.Format("#{0}#", treeView1.SelectedNode.Text);
            _DesignerForm.EditActiveCell(editCellPosition, exampe);
        }
        void EditFieldForm_Shown(object sender, EventArgs e)
        {
            // Rebuilds the aggregate tree so it matches Aggregates at the moment the form is
            // shown.
            LoadAggregateTree();
        }
        /// <summary>
        /// 加载聚合
        /// </summary>
        private void LoadAggregateTree()
        {
            // BeginUpdate pauses redrawing while the nodes are rebuilt; the finally block makes
            // sure EndUpdate restores it even if the loop throws.
            treeView1.BeginUpdate();
            try
            {
                treeView1.Nodes.Clear();
                if (myReportDesignerData != null && myReportDesignerData.Aggregates != null)
                {
                    foreach (var aggregate in myReportDesignerData.Aggregates)
                    {
                        var node = treeView1.Nodes.Add(aggregate.Name);
                        if (node != null)
                            node.Tag = aggregate;
                    }
                }
            }
            finally
            {
                treeView1.EndUpdate();
            }
        }
        /// <summary>
        /// 输入表达式的输入框获取焦点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ExTextbox_GotFocus(object sender, EventArgs e)
        {
            // Enables the push to the designer in exTextbox_TextChanged while the user is typing.
            inputTextboxIsFocused = true;
        }
        /// <summary>
        /// 输入表达式的输入框失去焦点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ExTextbox_LostFocus(object sender, EventArgs e)
        {
            // Disables that push once the box loses focus.
            inputTextboxIsFocused = false;
        }
    }
}
