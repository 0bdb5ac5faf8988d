/*
 * Holds a report design's settings. Relation stores one link between a parent and a child data
 * source, as column strings plus an on/off flag. ReportDesignerData gathers every part of a
 * design: the top, main and foot workbooks, data sources, relations, totals, zones, parameters,
 * page and watermark options, the script and aggregates. Its constructor fills defaults and empty
 * collections, so most list properties are non-null on a new object. Newtonsoft.Json saves and
 * loads the object; properties marked JsonIgnore are left out and keep their constructor values
 * after loading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using unvell.ReoGrid;
using Newtonsoft.Json;


namespace CxModel
{
    /// <summary>
    /// 关系对象
    /// </summary>
    public class Relation
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public Relation()
        {
            // A new relation starts enabled. When JSON has no Enable key, the deserializer leaves
            // this default in place, so the relation stays in use.
            this.Enable = true;
            // Each new instance gets a fresh GUID. When an instance is loaded from JSON, the ID
            // setter replaces it with the stored value, so saved relations keep their identity.
            this.ID = Guid.NewGuid();
        }

        #region 字段
        private Guid _ID;
        /// <summary>
        /// 唯一编号
        /// </summary>
        public Guid ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _Name;
        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _ParentDataSource;
        /// <summary>
        /// 主数据表
        /// </summary>
        public string ParentDataSource
        {
            get { return _ParentDataSource; }
            set { _ParentDataSource = value; }
        }

        private string _ChildDataSource;
        /// <summary>
        /// 从数据表
        /// </summary>
        public string ChildDataSource
        {
            get { return _ChildDataSource; }
            set { _ChildDataSource = value; }
        }

        /// <summary>
        /// ParentColumns and ChildColumns each hold a whole field list as one string rather than a
        /// collection. They are meant to pair with ParentDataSource and ChildDataSource.
        /// </summary>
        private string _ParentColumns;
        /// <summary>
        /// 主数据字段串
        /// </summary>
        public string ParentColumns
        {
            get { return _ParentColumns; }
            set { _ParentColumns = value; }
        }

        private string _ChildColumns;
        /// <summary>
        /// 从数据字段串
        /// </summary>
        public string ChildColumns
        {
            get { return _ChildColumns; }
            set { _ChildColumns = value; }
        }

        private bool _Enable;
        /// <summary>
        /// 是否使用
        /// </summary>
        public bool Enable
        {
            get { return _Enable; }
            set { _Enable = value; }
        }
        #endregion
    }


    /// <summary>
    /// The root object of one report design, and the unit that is saved to and loaded from JSON. It
    /// holds three ReoGrid workbooks for the top, body and foot, which are never serialized. It
    /// also holds the serialized layout, binding and option data around them.
    /// </summary>
    public class ReportDesignerData
    {
        /// <summary>
        /// The constructor runs before Newtonsoft fills properties on load, so these values are the
        /// fallbacks for any key that is missing from the JSON. They are also the lasting values
        /// for every JsonIgnore member.
        /// </summary>
        public ReportDesignerData()
        {
            // New designs default to "A4" paper. IsA3 and Landscape stay false until they are set.
            this.RawPaperSize = "A4";
            // The watermark font is kept as a single comma-separated string, not a font object. It
            // must be split by whatever reads it.
            this.Watermark_Font = "微软雅黑,14,(238, 35, 35, 35)";
            // Default report width. The number is stored as given, and no unit is implied here.
            this.ReportWidth = 718;
            // Zero values are hidden by default.
            this.HideZeros = true;
            this.TableDataSources = new List<TableDataSource>();
            this.Relations = new List<Relation>();
            this.Totals = new List<Total>();
            this.Zones = new List<CxModel.Model.Zone>();
            this.Parameters = new List<Parameter>();
            this.ZoneRows = new List<CxModel.Model.ZoneRow>();
            this.DataFilters = new List<DataFilter>();
            // The preview source table starts empty but non-null. It is not marked JsonIgnore, so
            // it is saved with the design.
            this.htSourceName = new Hashtable();
            this.TopRows = new List<CxModel.Model.ZoneRow>();
            this.FootRows = new List<CxModel.Model.ZoneRow>();
            // Each workbook comes from WorkbookHelper.CreateWorkbook. These are the only values
            // these three properties get on load, because they are JsonIgnore.
            this.TopWorkbook = WorkbookHelper.CreateWorkbook();
            this.MainWorkbook = WorkbookHelper.CreateWorkbook();
            this.FootWorkbook = WorkbookHelper.CreateWorkbook();
            this.Aggregates = new List<CxReportDesigner.Models.DataModels.jAggregate>();
        }

        //第一份表格：顶层
        private IWorkbook _TopWorkbook;
        /// <summary>
        /// The workbooks are excluded from JSON. A loaded design therefore has blank workbooks
        /// until its caller fills them.
        /// </summary>
        [JsonIgnore]
        public IWorkbook TopWorkbook
        {
            get { return _TopWorkbook; }
            set { _TopWorkbook = value; }
        }

        //第二份表格：主体
        private IWorkbook _MainWorkbook;
        [JsonIgnore]
        public IWorkbook MainWorkbook
        {
            get { return _MainWorkbook; }
            set { _MainWorkbook = value; }
        }

        //第三份表格：页脚
        private IWorkbook _FootWorkbook;
        [JsonIgnore]
        public IWorkbook FootWorkbook
        {
            get { return _FootWorkbook; }
            set { _FootWorkbook = value; }
        }

        //数据源列表
        private List<TableDataSource> _TableDataSources;
        public List<TableDataSource> TableDataSources
        {
            get { return _TableDataSources; }
            set { _TableDataSources = value; }
        }

        private List<Parameter> _Parameters;
        /// <summary>
        /// 参数
        /// </summary>
        public List<Parameter> Parameters
        {
            get { return _Parameters; }
            set { _Parameters = value; }
        }

        private List<ViewDataSource> _ViewDataSources;
        /// <summary>
        /// ViewDataSources is not set in the constructor and is not serialized. It stays null until
        /// code assigns it, including after loading.
        /// </summary>
        [JsonIgnore]
        public List<ViewDataSource> ViewDataSources
        {
            get { return _ViewDataSources; }
            set { _ViewDataSources = value; }
        }

        //预览及缓存数据源
        private List<ViewDataSource> _DataSources;
        /// <summary>
        /// DataSources is also left null by the constructor. It holds preview or cached data and is
        /// never written to JSON.
        /// </summary>
        [JsonIgnore]
        public List<ViewDataSource> DataSources
        {
            get { return _DataSources; }
            set { _DataSources = value; }
        }

        //绑定关系
        private List<ViewTableRelation> _ViewTableRelation;
        /// <summary>
        /// ViewTableRelation is null until assigned. It is not serialized; the Relations list below
        /// holds the saved bindings.
        /// </summary>
        [JsonIgnore]
        public List<ViewTableRelation> ViewTableRelation
        {
            get { return _ViewTableRelation; }
            set { _ViewTableRelation = value; }
        }

        //绑定关系
        private List<Relation> _Relations;
        /// <summary>
        /// This is the serialized form of the bindings. Each entry is a Relation with its own ID
        /// and Enable flag.
        /// </summary>
        public List<Relation> Relations
        {
            get { return _Relations; }
            set { _Relations = value; }
        }

        //报表合计公式
        private List<Total> _Totals;
        public List<Total> Totals
        {
            get { return _Totals; }
            set { _Totals = value; }
        }
        //报表名称
        private string _ReportPageName;
        public string ReportPageName
        {
            get { return _ReportPageName; }
            set { _ReportPageName = value; }
        }

        //报表方向 false 竖向 true 横向
        private bool _Landscape;
        public bool Landscape
        {
            get { return _Landscape; }
            set { _Landscape = value; }
        }

        //拼纸大小
        private bool _IsA3;
        /// <summary>
        /// Pairs with RawPaperSize. It defaults to false because the constructor does not set it.
        /// </summary>
        public bool IsA3
        {
            get { return _IsA3; }
            set { _IsA3 = value; }
        }
        //纸张
        private string _RawPaperSize;
        public string RawPaperSize
        {
            get { return _RawPaperSize; }
            set { _RawPaperSize = value; }
        }

        //水印锁定字体
        private string _Watermark_Font;
        public string Watermark_Font
        {
            get { return _Watermark_Font; }
            set { _Watermark_Font = value; }
        }

        //报表宽度
        private double _ReportWidth;
        public double ReportWidth
        {
            get { return _ReportWidth; }
            set { _ReportWidth = value; }
        }

        //区域（页脚标题页头列头原始设置
        private List<CxModel.Model.Zone> _Zones;
        public List<CxModel.Model.Zone> Zones
        {
            get { return _Zones; }
            set { _Zones = value; }
        }

        //区域列
        private List<CxModel.Model.ZoneRow> _ZoneRows;
        public List<CxModel.Model.ZoneRow> ZoneRows
        {
            get { return _ZoneRows; }
            set { _ZoneRows = value; }
        }

        //页眉IN空行补齐
        private List<CxModel.Model.ZoneRow> _TopRows;
        /// <summary>
        /// TopRows and FootRows start as empty lists separate from ZoneRows. The header and footer
        /// rows are therefore tracked apart from the main zone rows.
        /// </summary>
        public List<CxModel.Model.ZoneRow> TopRows
        {
            get { return _TopRows; }
            set { _TopRows = value; }
        }

        //页脚IN空行补齐
        private List<CxModel.Model.ZoneRow> _FootRows;
        public List<CxModel.Model.ZoneRow> FootRows
        {
            get { return _FootRows; }
            set { _FootRows = value; }
        }

        //隐藏0值
        private bool _HideZeros;
        public bool HideZeros
        {
            get { return _HideZeros; }
            set { _HideZeros = value; }
        }

        //明细表补空行
        private bool _IsRowFill;
        public bool IsRowFill
        {
            get { return _IsRowFill; }
            set { _IsRowFill = value; }
        }

        //总行数
        private int _FillRowHeight;
        /// <summary>
        /// 明细表格行数
        /// </summary>
        public int FillRowHeight
        {
            // Defaults to 0, because the constructor does not set it. It is read together with
            // IsRowFill.
            get { return _FillRowHeight; }
            set { _FillRowHeight = value; }
        }

        //数据过滤器
        private List<DataFilter> _DataFilters;
        /// <summary>
        /// DataFilters is created empty in the constructor but is excluded from JSON. A loaded
        /// design always has an empty, non-null filter list until filters are added in code.
        /// </summary>
        [JsonIgnore]
        public List<DataFilter> DataFilters
        {
            get { return _DataFilters; }
            set { _DataFilters = value; }
        }

        //脚本
        private string _Script;
        /// <summary>
        /// The script text is stored as a plain string and saved with the design. It defaults to
        /// null.
        /// </summary>
        public string Script
        {
            get { return _Script; }
            set { _Script = value; }
        }

        //是否显示页眉
        private Boolean _HavePageHeader;
        public Boolean HavePageHeader
        {
            get { return _HavePageHeader; }
            set { _HavePageHeader = value; }
        }

        //水印页数
        private Boolean _HavePageCount;
        public Boolean HavePageCount
        {
            get { return _HavePageCount; }
            set { _HavePageCount = value; }
        }

        //水印行数
        private Boolean _HaveTableCount;
        public Boolean HaveTableCount
        {
            get { return _HaveTableCount; }
            set { _HaveTableCount = value; }
        }

        //题头标题类和折叠页头
        private Boolean _HaveTitle;
        public Boolean HaveTitle
        {
            get { return _HaveTitle; }
            set { _HaveTitle = value; }
        }

        //题头标题类和折叠页头
        private Boolean _HavePageTop;
        public Boolean HavePageTop
        {
            get { return _HavePageTop; }
            set { _HavePageTop = value; }
        }

        //显示题头标题
        private Boolean _NoShowTitle;
        public Boolean NoShowTitle
        {
            get { return _NoShowTitle; }
            set { _NoShowTitle = value; }
        }

        //显示折叠页头
        private Boolean _NoShowPageTop;
        public Boolean NoShowPageTop
        {
            get { return _NoShowPageTop; }
            set { _NoShowPageTop = value; }
        }

        //单双斜杠
        private ParameterClass _ParameterClass;
        /// <summary>
        /// ParameterClass is not set in the constructor. It therefore holds the default value of
        /// the ParameterClass type until JSON or code sets it.
        /// </summary>
        public ParameterClass ParameterClass
        {
            get { return _ParameterClass; }
            set { _ParameterClass = value; }
        }

        //数据范围
        private string _DataRange;
        public string DataRange
        {
            get { return _DataRange; }
            set { _DataRange = value; }
        }

        //表头条件
        private string _TitleShowCondition;
        public string TitleShowCondition
        {
            get { return _TitleShowCondition; }
            set { _TitleShowCondition = value; }
        }

        //预览数据集的存放
        private Hashtable _htSource;
        /// <summary>
        /// The JSON key and property name is htSourceName, while the backing field is _htSource.
        /// Renaming either one changes only code use or only serialized key names, respectively.
        /// </summary>
        public Hashtable htSourceName
        {
            get { return _htSource; }
            set { _htSource = value; }
        }

        //二次处理
        private Boolean _DoublePass;
        public Boolean DoublePass
        {
            get { return _DoublePass; }
            set { _DoublePass = value; }
        }


        //聚合表达式集合
        private List<CxReportDesigner.Models.DataModels.jAggregate> _jAggregates;
        /// <summary>
        /// The property is serialized under the name Aggregates, though its field is _jAggregates.
        /// It starts as an empty list from the constructor.
        /// </summary>
        public List<CxReportDesigner.Models.DataModels.jAggregate> Aggregates
        {
            get { return _jAggregates; }
            set { _jAggregates = value; }
        }



    }
}
