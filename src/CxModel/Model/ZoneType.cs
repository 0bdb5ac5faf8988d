using System;
using System.ComponentModel;

namespace CxModel.Model
{
    /// <summary>
    /// Each zone kind maps to an int from 1 to 7. No member has 0, so default(ZoneType) matches no
    /// named zone.
    /// </summary>
    [Flags]
    public enum ZoneType:int
    {
        /// <summary>
        /// 主带区
        /// </summary>
        [Description("主带区")]
        MainRow = 1,

        /// <summary>
        /// 标题
        /// </summary>
        [Description("标题")]
        HeadRow = 2,
        /// <summary>
        /// 脚注
        /// </summary>
        [Description("脚注")]
        FootRow =3,
        /// <summary>
        /// 页统计
        /// </summary>
        [Description("页统计")]
        PageRow=4,
        /// <summary>
        /// 表统计
        /// </summary>
        [Description("表统计")]
        TableRow=5,
        /// <summary>
        /// 页头
        /// </summary>
        [Description("页头")]
        PageHeaderRow=6,
        /// <summary>
        /// 页眉
        /// </summary>
        [Description("页眉")]
        PageBrowsRow=7

    }
}
