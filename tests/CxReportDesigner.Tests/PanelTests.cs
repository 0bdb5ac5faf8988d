using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CxModel;
using CxModel.Model;
using CxReportDesigner.Details;
using CxReportDesigner.Forms;
using CxReportDesigner.Models.DataModels;
using unvell.ReoGrid;
using Xunit;

namespace CxReportDesigner.Tests
{
    /// <summary>
    /// 字段、函数、公共参数、聚合与数据过滤面板
    /// </summary>
    public class PanelTests
    {
        private static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }

        private static ViewDataSource Find(IEnumerable<ViewDataSource> list, string name)
        {
            return list.Select(v => v.Name == name ? v : Find(v.Items, name)).FirstOrDefault(v => v != null);
        }

        /// <summary>
        /// 像右侧数据源面板双击那样为点击的带区绑定数据源
        /// </summary>
        private static void BindSource(DesignerSession session, int row, string name)
        {
            session.Click(session.Main, row, 1);
            ViewDataSource vds = Find(session.Form.ReportData.ViewDataSources, name);
            session.Form.Designer.UpdZoneRowSource(new CellPosition(row, 1), vds.Name, vds);
        }

        private static object Cell(DesignerSession session, int row, int col)
        {
            return session.Main.CurrentWorksheet.GetCellData(row, col);
        }

        [Fact]
        public void FunctionDoubleClickInsertsNameOrSystemVariableAndExampleShowsContent()
        {
            using (var session = new DesignerSession())
            {
                var form = Get<EditFieldForm>(session.Form, "editFieldForm");
                var funcs = Get<DataGridView>(form, "FuncsDgripView");
                Get<TabControl>(form, "editTabControl").SelectedIndex = 1;
                Assert.Equal(3, Get<DataGridView>(form, "FuncTypeDgridView").Rows.Count);
                session.Click(session.Main, 0, 1);

                DesignerSession.Invoke(form, "FuncTypeDgridView_CellContentClick", null, new DataGridViewCellEventArgs(0, 2));
                DesignerSession.Invoke(form, "FuncsDgripView_CellDoubleClick", null, new DataGridViewCellEventArgs(0, 0));
                DesignerSession.Invoke(form, "FuncTypeDgridView_CellContentClick", null, new DataGridViewCellEventArgs(0, 0));
                DesignerSession.Invoke(form, "FuncsDgripView_CellDoubleClick", null, new DataGridViewCellEventArgs(0, 1));
                Assert.Equal("[Page]SUMIF()", Cell(session, 0, 1));

                string example = null;
                ModalDialogs.OnOpen(f => f is FuncContentForm, f => { example = f.Controls[0].Text; f.Close(); });
                funcs.CurrentCell = funcs.Rows[1].Cells[1];
                DesignerSession.Invoke(form, "FuncsDgripView_CellDoubleClick", null, new DataGridViewCellEventArgs(1, 1));
                Assert.StartsWith("SUMIF(数据区, 条件, 字段)", example);
            }
        }
    }
}
