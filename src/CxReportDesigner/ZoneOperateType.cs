using System.ComponentModel;

namespace CxModel.Enum
{
    /// <summary>
    /// 带区操作类型
    /// </summary>
    public enum ZoneOperate
    {
        /// <summary>
        /// 查看
        /// </summary>
        [Description("查看当前")]
        Current = 1,
        /// <summary>
        /// 插入父细节
        /// </summary>
        [Description("插入父细节")]
        InsParent = 2,
        /// <summary>
        /// 插入细节
        /// </summary>
        [Description("插入细节")]
        InsSameNode = 3,
        /// <summary>
        /// 插入子细节
        /// </summary>
        [Description("插入子细节")]
        InsChildNode = 4
    }
}
