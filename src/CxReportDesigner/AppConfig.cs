using System.Configuration;

namespace CxReportDesigner
{
    /// <summary>
    /// 程序配置（CxReportDesigner.exe.config 的 appSettings），未填写的项为 null
    /// </summary>
    public static class AppConfig
    {
        private static string Get(string key)
        {
            string value = ConfigurationManager.AppSettings[key];
            return string.IsNullOrEmpty(value) ? null : value;
        }

        /// <summary>
        /// 视图数据源配置文件路径（相对 BaseZyPath）
        /// </summary>
        public static string ViewDataSourceXMLPath { get { return Get("ViewDataSourceXMLPath"); } }

        /// <summary>
        /// 视图数据源关系配置文件路径（相对 BasePath）
        /// </summary>
        public static string ViewDataSourceRelationXMLPath { get { return Get("ViewDataSourceRelationXMLPath"); } }

        /// <summary>
        /// 报表设计器基路径，空为程序目录
        /// </summary>
        public static string BaseZyPath { get { return Get("BaseZyPath"); } }

        /// <summary>
        /// 报表数据库路径
        /// </summary>
        public static string ReportDataPath { get { return Get("ReportDataPath"); } }

        /// <summary>
        /// 定额版本
        /// </summary>
        public static string RationVersion { get { return Get("RationVersion"); } }

        /// <summary>
        /// 计价模式
        /// </summary>
        public static string JiJiaMoShi { get { return Get("JiJiaMoShi"); } }

        /// <summary>
        /// 公共参数，格式：名称:类型;名称:类型
        /// </summary>
        public static string PublicParameters { get { return Get("PublicParameters"); } }
    }
}
