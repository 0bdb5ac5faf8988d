using CxModel;

namespace CxReportDesigner.Business
{
    /// <summary>
    /// 数据转换类
    /// </summary>
    public class DataTransformHelper
    {
    }
}
