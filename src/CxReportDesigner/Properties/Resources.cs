/*
 * Gives the paper direction picture as a new blank 64 by 64 bitmap on every read.
 */
using System.Drawing;

namespace CxReportDesigner.Properties
{
    /// <summary>
    /// 程序图片资源；缺少原图的用空白占位图
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// 纸张方向示意图（空白占位图）
        /// </summary>
        internal static Bitmap PaperDirection
        {
            get { return new Bitmap(64, 64); }
        }
    }
}
