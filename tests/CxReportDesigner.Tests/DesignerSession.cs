/*
 * Drives a live MainForm for the tests. The constructor opens the form. Click and Mouse send mouse
 * events through reflection to the centre of a grid cell, and Menu runs a context menu item by its
 * text. Export writes the report to a temporary file and returns its parsed root element. The
 * three grids come from the static MainForm.ReogridList, so every session reads the same list.
 * Dispose calls CommandHelper.Stop before it closes and disposes the form.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using CxReportDesigner;
using unvell.ReoGrid;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CxReportDesigner.Tests
{
    /// <summary>
    /// 在主窗体上操作设计器：新建报表、点击单元格、执行右键菜单项、导出报表
    /// </summary>
    public sealed class DesignerSession : IDisposable
    {
        public MainForm Form { get; }

        public DesignerSession()
        {
            this.Form = new MainForm(Program.CreateParameterClass());
            this.Form.Show();
            // Lets the shown form handle its pending window messages before a test touches the
            // grids.
            Application.DoEvents();
        }

        public ReoGridControl Top => MainForm.ReogridList[0];
        public ReoGridControl Main => MainForm.ReogridList[1];
        public ReoGridControl Foot => MainForm.ReogridList[2];

        /// <summary>
        /// 单元格在表格控件上的位置
        /// </summary>
        public static Rectangle CellBounds(ReoGridControl grid, int row, int col)
        {
            return (Rectangle)typeof(ReoGridControl).GetMethod("CellBounds", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { row, col });
        }

        /// <summary>
        /// 把鼠标事件（OnMouseDown/OnMouseMove/OnMouseUp）送到表格单元格的中点
        /// </summary>
        public void Mouse(ReoGridControl grid, string method, int row, int col, MouseButtons button = MouseButtons.Left)
        {
            Rectangle bounds = CellBounds(grid, row, col);
            // The point is the cell's midpoint: bounds at X 100 with width 80 give x 140, and the
            // same is done for Y and height.
            Invoke(grid, method, new MouseEventArgs(button, 1, bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2, 0));
        }

        /// <summary>
        /// 像用户一样在表格单元格上按下并松开鼠标
        /// </summary>
        public void Click(ReoGridControl grid, int row, int col, MouseButtons button = MouseButtons.Left)
        {
            this.Mouse(grid, "OnMouseDown", row, col, button);
            this.Mouse(grid, "OnMouseUp", row, col, button);
            // Closes the grid's context menu after the button events, so the strip is not left
            // open; Menu still reaches its items through ContextMenuStrip.Items.
            grid.ContextMenuStrip.Close();
        }

        /// <summary>
        /// 导出报表定义（临时文件用后删除），返回其根元素
        /// </summary>
        public XElement Export()
        {
            string file = Path.GetTempFileName();
            try
            {
                this.Form.ExportReport(file);
                // The finally block deletes the temporary file after Load has read it, and also
                // when export or parsing throws.
                return XDocument.Load(file).Root;
            }
            finally
            {
                File.Delete(file);
            }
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
            CommandHelper.Stop();
            this.Form.Close();
            this.Form.Dispose();
        }
    }
}
