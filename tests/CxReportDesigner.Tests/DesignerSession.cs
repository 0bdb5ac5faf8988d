using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CxReportDesigner;
using unvell.ReoGrid;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CxReportDesigner.Tests
{
    /// <summary>
    /// 在主窗体上操作设计器：新建报表、点击单元格、执行右键菜单项
    /// </summary>
    public sealed class DesignerSession : IDisposable
    {
        public MainForm Form { get; }

        public DesignerSession()
        {
            this.Form = new MainForm(Program.CreateParameterClass());
            this.Form.Show();
            Application.DoEvents();
        }

        public ReoGridControl Top => MainForm.ReogridList[0];
        public ReoGridControl Main => MainForm.ReogridList[1];
        public ReoGridControl Foot => MainForm.ReogridList[2];

        /// <summary>
        /// 像用户一样在表格单元格上按下并松开鼠标
        /// </summary>
        public void Click(ReoGridControl grid, int row, int col, MouseButtons button = MouseButtons.Left)
        {
            Rectangle bounds = (Rectangle)typeof(ReoGridControl).GetMethod("CellBounds", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { row, col });
            var e = new MouseEventArgs(button, 1, bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2, 0);
            Invoke(grid, "OnMouseDown", e);
            Invoke(grid, "OnMouseUp", e);
            grid.ContextMenuStrip.Close();
        }

        /// <summary>
        /// 执行右键菜单中的命令
        /// </summary>
        public void Menu(ReoGridControl grid, string text)
        {
            grid.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == text).PerformClick();
        }

        public static void Invoke(object target, string method, params object[] args)
        {
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
        }

        public void Dispose()
        {
            this.Form.Close();
            this.Form.Dispose();
        }
    }
}
