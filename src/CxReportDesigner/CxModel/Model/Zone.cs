/*
 * Holds the settings of one report zone: its identity, data source name, head, foot, page and
 * table row flags, row positions, parent and child zones, filter and page output options. The
 * parameterless constructor sets every row position and the parent number to -1, creates a new ID,
 * an empty child list and an empty filter. The copy constructor runs it first and then calls
 * Assign, which copies only some values. DistintID is worked out lazily from the ID and cached in
 * a field.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using unvell.ReoGrid;

namespace CxModel.Model
{
	/// <summary>
	/// 报表中的一个区域。一个区域大小为 1 * 1 格
	/// </summary>
	public class Zone
	{
		/// <summary>
		/// Cache behind DistintID; a null or empty value makes the next read recompute it from the
		/// ID.
		/// </summary>
		private string distintID;
		private IWorkbook owner;
		private Guid id;
		private Guid relationID;
		private string parentRelationSource;
		private string name;
		private string sourceName;
		private string sourceNameXh;
		private string sourceID;
		private ZoneType zoneType;
		private int parentID;
		private Zone parent;
		private bool isHeadRow;
		private bool isFootRow;
		private bool isPageRow;
		private bool isTableRow;
		private int mainRow;
		private int headRow;
		private int footRow;
		private int pageCountRow;
		private int pagePageRow;
		private List<Zone> childRow;
		private string startSpace;
		private ViewDataSource viewDataSource;
		private DataFilter filter;
		private bool autoExpand;
		private bool allowRowBreakAcrossPages;
		private bool startOnNewPage;
		private bool emptyChildDetail;
		private bool hideEmptyDataZone;
		private string hideEmptyDataZoneOption;
		private bool showHeadOnEveryPage;
		private bool showFootOnEveryPage;
		private bool showHeadWhenSourceEmpty;
		private string dataRange;

		/// <summary>
		/// 区域构造函数
		/// </summary>
		public Zone()
		{
			// -1 marks "not set" for the parent number and for all five row positions, so a fresh
			// zone points at no row.
			this.parentID = -1;
			this.mainRow = -1;
			this.headRow = -1;
			this.footRow = -1;
			this.pageCountRow = -1;
			this.pagePageRow = -1;
			this.startSpace = "";
			// Each constructed zone gets its own new Guid, and Assign does not copy ID, so a copy
			// or a clone never shares the source's ID.
			this.ID = Guid.NewGuid();
			// The child list starts empty, not null, so callers can add to ChildRow at once.
			this.ChildRow = new List<Zone>();
			this.dataFilter = new DataFilter();
		}

		/// <summary>
		/// 由一个区域来构造一个新的区域
		/// </summary>
		/// <param name="zone"></param>
		public Zone(Zone zone) : this()
		{
			// Because this() has already run, every value that Assign does not copy keeps its
			// constructor default.
			this.Assign(zone);
		}

		/// <summary>
		/// 复制区域
		/// </summary>
		/// <param name="zone"></param>
		public void Assign(Zone zone)
		{
			// A null argument leaves the zone as the constructor made it.
			if (zone != null)
			{
				// Only the source name, the four row flags and the child list are copied; name,
				// parent, row positions, filter and page options are not.
				this.SourceName = zone.SourceName;
				this.IsHeadRow = zone.IsHeadRow;
				this.IsFootRow = zone.IsFootRow;
				this.IsPageRow = zone.IsPageRow;
				this.IsTableRow = zone.IsTableRow;
				// A new list is built, so adding to or removing from the copy's list does not
				// change the source's list, but both lists hold the same child Zone objects.
				this.ChildRow = new List<Zone>(zone.ChildRow);
			}
		}

		private string StoredDistintID
		{
			get => this.distintID;
			set => this.distintID = value;
		}

		//
		// 区域唯一的ID编号，用于生成唯一的循环变量（类似“*1*”循环主键
		// 
		public string DistintID
		{
			get
			{
				if (string.IsNullOrEmpty(this.StoredDistintID))
				{
					// Reads the first 8 bytes of the Guid's byte array as a signed 64-bit integer
					// and stores its decimal text, which can be negative. After the first read the
					// value is kept, so a later change to ID does not change DistintID.
					this.StoredDistintID = BitConverter.ToInt64(this.ID.ToByteArray(), 0).ToString();
				}
				return this.StoredDistintID;
			}
			// Setting null or an empty string makes the next read generate a value again from the
			// current ID.
			set => this.StoredDistintID = value;
		}

		//
		// 当前区域属于哪个工作簿
		// 
		public IWorkbook Owner
		{
			get=>this.owner;
			set=>this.owner=value;
		}

		//
		// 用途。提供给前端来确定区域是干嘛用的
		// 
		public Guid ID
		{
			get=>this.id;
			set=>this.id=value;
		}

		//
		// 区域关系编号，此参数代表子项关联主项
		// 
		public Guid RelationID
		{
			get=>this.relationID;
			set=>this.relationID=value;
		}

		//
		// 父项具体的字段值是多少
		// 此处之所以不用对象引用，是因为这个值要保存到SQLite中，会增加序列化负担
		// 而且这个值只是临时变量，不需要保存
		// 
		public string ParentRelationSource
		{
			get=>this.parentRelationSource;
			set=>this.parentRelationSource=value;
		}

		//
		// 当前区域的名称
		// 
		public string Name
		{
			get=>this.name;
			set=>this.name=value;
		}

		//
		// 数据源 eg Report.Rows
		// 
		public string SourceName
		{
			get=>this.sourceName;
			set=>this.sourceName=value;
		}

		//
		// 数据源引用的关系
		// 
		public string SourceNameXh
		{
			get=>this.sourceNameXh;
			set=>this.sourceNameXh=value;
		}

		//
		// 数据源ID。当用户选择数据源时
		// 
		public string SourceID
		{
			get=>this.sourceID;
			set=>this.sourceID=value;
		}

		//
		// 当前区域的类型
		// 
		public ZoneType ZoneType
		{
			get=>this.zoneType;
			set=>this.zoneType=value;
		}

		//
		// 父项ID。eg 一个项目由多个任务构成，此刻任务为父亲，项目为儿子
		// 
		public int ParentID
		{
			get=>this.parentID;
			set=>this.parentID=value;
		}

		/// <summary>
		/// 获取父亲区域
		/// </summary>
		/// <returns></returns>
		public Zone GetParentZone()
		{
			// Same value as the Parent property; ParentID is a separate number and is not updated
			// by either.
			return this.Parent;
		}

		/// <summary>
		/// 设置父亲区域
		/// </summary>
		/// <param name="value"></param>
		public void SetParentZone(Zone value)
		{
			// Only the reference is stored; the parent's ChildRow is not touched, so both links
			// must be kept in step by the caller.
			this.Parent = value;
		}

		//
		// 当前区域依附的父区域
		// 
		public Zone Parent
		{
			get=>this.parent;
			set=>this.parent=value;
		}

		public bool IsHeadRow
		{
			get=>this.isHeadRow;
			set=>this.isHeadRow=value;
		}

		public bool IsFootRow
		{
			get=>this.isFootRow;
			set=>this.isFootRow=value;
		}

		public bool IsPageRow
		{
			get=>this.isPageRow;
			set=>this.isPageRow=value;
		}

		public bool IsTableRow
		{
			get=>this.isTableRow;
			set=>this.isTableRow=value;
		}

		//
		// 当前数据流位于第几行（第几个任务？）
		// 
		public int MainRow
		{
			get=>this.mainRow;
			set=>this.mainRow=value;
		}

		public int HeadRow
		{
			get=>this.headRow;
			set=>this.headRow=value;
		}

		public int FootRow
		{
			get=>this.footRow;
			set=>this.footRow=value;
		}

		public int PageCountRow
		{
			get=>this.pageCountRow;
			set=>this.pageCountRow=value;
		}

		public int PagePageRow
		{
			get=>this.pagePageRow;
			set=>this.pagePageRow=value;
		}

		//
		// 在TreeView中，我们可以将zoneA拖拽到zoneB，从而让zoneB作为A的父节点
		// ChildRow用于存储zoneA的所有子节点
		// 
		public List<Zone> ChildRow
		{
			get=>this.childRow;
			// The setter takes the list as given, with no null check and no copy.
			set=>this.childRow=value;
		}

		//
		// 当前区域的标题，看起来像是给开发人员使用的。开发人员使用时编辑标题
		// 
		public string StartSpace
		{
			get=>this.startSpace;
			set=>this.startSpace=value;
		}

		//
		// 用于处理数据，并存储在ReoGridVie对象中，当前对象不负责数据的活管理
		// 
		public ViewDataSource ViewDataSource
		{
			get=>this.viewDataSource;
			set=>this.viewDataSource=value;
		}

		//
		// 区域筛选条件。可以进行复杂逻辑合并
		// 
		public DataFilter dataFilter
		{
			get=>this.filter;
			set=>this.filter=value;
		}

		/// <summary>
		/// 克隆区域
		/// </summary>
		/// <returns></returns>
		public Zone Clone()
		{
			// Gives the same partial copy as the copy constructor: a new ID, the settings Assign
			// copies, and shared child zones.
			return new Zone(this);
		}

		//
		// 自动扩大。指数据区在输出时如果数据太多则往下扩展，把下边的区域推挤到下一页
		// 
		public bool 自动扩大
		{
			get=>this.autoExpand;
			set=>this.autoExpand=value;
		}

		//
		// 允许跨页断行。指单行数据很长，一页放不下，允许该行数据在下一页继续
		// 
		public bool 允许跨页断行
		{
			get=>this.allowRowBreakAcrossPages;
			set=>this.allowRowBreakAcrossPages=value;
		}

		//
		// 指该区域从新的一页开始显示
		// 
		public bool 从新页开始
		{
			get=>this.startOnNewPage;
			set=>this.startOnNewPage=value;
		}

		//
		// 子项明细为空。即子区域没有数据时是否显示
		// 
		public bool 子项明细为空
		{
			get=>this.emptyChildDetail;
			set=>this.emptyChildDetail=value;
		}

		//
		// 数据区不显示。 指如果数据区数据为空，则整个区域都不显示
		// 
		public bool 数据区不显示
		{
			get=>this.hideEmptyDataZone;
			set=>this.hideEmptyDataZone=value;
		}

		//
		// 数据区不显示-选项。指数据区不显示时的显示方式
		// 
		public string 数据区不显示选项
		{
			get=>this.hideEmptyDataZoneOption;
			set=>this.hideEmptyDataZoneOption=value;
		}

		//
		// 标题每页显示 —— 1. 当列表跨页时，该区域如果需要每页显示则应该勾选改选项
		//                2. 指定为标题行或脚注行，则该选项会自动勾选
		// 
		public bool 标题每页显示
		{
			get=>this.showHeadOnEveryPage;
			set=>this.showHeadOnEveryPage=value;
		}

		//
		// 脚注每页显示
		// 1. 当列表跨页时，该区域如果需要每页显示则应该勾选改选项				
		// 2. 指定为标题行或脚注行，则该选项会自动勾选
		// 
		public bool 脚注每页显示
		{
			get=>this.showFootOnEveryPage;
			set=>this.showFootOnEveryPage=value;
		}

		//
		// 数据源为空标题显示 —— 即当数据集为空时，该区域是否显示
		// 
		public bool 数据源为空标题显示
		{
			get=>this.showHeadWhenSourceEmpty;
			set=>this.showHeadWhenSourceEmpty=value;
		}

		//
		// 变化区域的取值范围 —— 当区域标记为标题行或者脚注行时有此参数
		// 
		public string DataRange
		{
			get=>this.dataRange;
			set=>this.dataRange=value;
		}
	}
}
