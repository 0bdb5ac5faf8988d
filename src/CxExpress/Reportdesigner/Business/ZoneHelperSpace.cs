namespace CxReportDesigner.Business
{
    public partial class ZoneHelper
    {
        /// <summary>
        /// 每级带区行名称前的缩进
        /// </summary>
        public static string space = "     ";
    }
}
