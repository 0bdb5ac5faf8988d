/*
 * Plain data holders for a report grid layout, data filters and report parameters, with no logic
 * beyond storing values and no validation. GridInfo holds separate row and column counts beside
 * lists of RowHeaderInfo and ColHeaderInfo. Each RowHeaderInfo or HeaderInfo carries a list of
 * CellContentInfo entries for a cell's text, alignment and font, and a CellContentInfo can refer
 * to other CellContentInfo entries through its merged row and column lists. DataFilter groups
 * Filter key/value entries with a flag and an optional expression string, while ParameterClass
 * carries path strings and a string-to-string dictionary.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CxReportDesigner;
using CxEntity;

namespace CxModel
{
	/// <summary>
	/// Only Name is set by the constructor, so the font fields start at their defaults: null font
	/// name, size 0 and not bold. Both merge lists also start null, so a caller must assign a list
	/// before adding merged cells, and must check for null before reading them.
	/// </summary>
	public class CellContentInfo
	{
		private string name;

		private VerticalPosition vertical;

		private HorizontalPosition horizontal;

		private bool isBold;

		private string fontName;

		private float fontSize;

		/// <summary>
		/// Holds references to other CellContentInfo objects. Assigning a list stores that same
		/// list instance, so later changes through either reference are seen by both.
		/// </summary>
		private List<CellContentInfo> mergedRowList;

		private List<CellContentInfo> mergedColList;

		public CellContentInfo(string name)
		{
			Name = name;
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public VerticalPosition Vertical
		{
			get
			{
				return vertical;
			}
			set
			{
				vertical = value;
			}
		}

		public HorizontalPosition Horizontal
		{
			get
			{
				return horizontal;
			}
			set
			{
				horizontal = value;
			}
		}

		public bool IsBold
		{
			get
			{
				return isBold;
			}
			set
			{
				isBold = value;
			}
		}

		public string FontName
		{
			get
			{
				return fontName;
			}
			set
			{
				fontName = value;
			}
		}

		public float FontSize
		{
			get
			{
				return fontSize;
			}
			set
			{
				fontSize = value;
			}
		}

		public List<CellContentInfo> MergedRowList
		{
			get
			{
				return mergedRowList;
			}
			set
			{
				mergedRowList = value;
			}
		}

		public List<CellContentInfo> MergedColList
		{
			get
			{
				return mergedColList;
			}
			set
			{
				mergedColList = value;
			}
		}
	}

	/// <summary>
	/// Width is a ushort, so it is limited to 0 through 65535. Unlike RowHeaderInfo, a column
	/// header carries no content list of its own.
	/// </summary>
	public class ColHeaderInfo
	{
		private string name;

		private ushort width;

		public ColHeaderInfo(string name, ushort width)
		{
			Name = name;
			Width = width;
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public ushort Width
		{
			get
			{
				return width;
			}
			set
			{
				width = value;
			}
		}
	}

	public class GridInfo
	{
		private int rowCount;

		private int colCount;

		private List<RowHeaderInfo> rowHeaderInfo;

		private List<ColHeaderInfo> colHeaderInfo;

		/// <summary>
		/// Both lists are created empty here so callers can Add at once. RowCount and ColCount are
		/// plain ints that are not kept in step with the lists: adding three RowHeaderInfo entries
		/// still leaves RowCount at 0 until it is set.
		/// </summary>
		public GridInfo()
		{
			this.RowHeaderInfo = new List<RowHeaderInfo>();
			this.ColHeaderInfo = new List<ColHeaderInfo>();
		}

		public int RowCount
		{
			get
			{
				return rowCount;
			}
			set
			{
				rowCount = value;
			}
		}

		public int ColCount
		{
			get
			{
				return colCount;
			}
			set
			{
				colCount = value;
			}
		}

		public List<RowHeaderInfo> RowHeaderInfo
		{
			get
			{
				return rowHeaderInfo;
			}
			set
			{
				rowHeaderInfo = value;
			}
		}

		public List<ColHeaderInfo> ColHeaderInfo
		{
			get
			{
				return colHeaderInfo;
			}
			set
			{
				colHeaderInfo = value;
			}
		}
	}

	/// <summary>
	/// Has the same shape as RowHeaderInfo, with HeightOrWidth standing in for either dimension.
	/// The constructor starts ContentList empty, while IsMerged starts false and Top starts 0.
	/// </summary>
	public class HeaderInfo
	{
		private string name;

		private ushort heightOrWidth;

		private List<CellContentInfo> contentList;

		private bool isMerged;

		private ushort top;

		public HeaderInfo(string name, ushort heightOrWidth)
		{
			Name = name;
			HeightOrWidth = heightOrWidth;
			ContentList = new List<CellContentInfo>();
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public ushort HeightOrWidth
		{
			get
			{
				return heightOrWidth;
			}
			set
			{
				heightOrWidth = value;
			}
		}

		public List<CellContentInfo> ContentList
		{
			get
			{
				return contentList;
			}
			set
			{
				contentList = value;
			}
		}

		public bool IsMerged
		{
			get
			{
				return isMerged;
			}
			// The internal setter lets only code in this assembly change the merge flag, although
			// any caller can read it.
			internal set
			{
				isMerged = value;
			}
		}

		public ushort Top
		{
			get
			{
				return top;
			}
			internal set
			{
				top = value;
			}
		}
	}

	/// <summary>
	/// Unlike HeaderInfo, IsMerged and Top have public setters here, so any caller can change them.
	/// </summary>
	public class RowHeaderInfo
	{
		private string name;

		private ushort height;

		private List<CellContentInfo> contentList;

		private bool isMerged;

		private ushort top;

		public RowHeaderInfo(string name, ushort height)
		{
			Name = name;
			Height = height;
			ContentList = new List<CellContentInfo>();
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public ushort Height
		{
			get
			{
				return height;
			}
			set
			{
				height = value;
			}
		}

		public List<CellContentInfo> ContentList
		{
			get
			{
				return contentList;
			}
			set
			{
				contentList = value;
			}
		}

		public bool IsMerged
		{
			get
			{
				return isMerged;
			}
			set
			{
				isMerged = value;
			}
		}

		public ushort Top
		{
			get
			{
				return top;
			}
			set
			{
				top = value;
			}
		}
	}

	/// <summary>
	/// The constructor sets nothing, so every field starts null, PublicParameterDic included. A
	/// dictionary must be assigned before any entries can be added through this class.
	/// </summary>
	public class ParameterClass
	{
		private string basePath;

		private string baseZyPath;

		private string reportDataPath;

		private Dictionary<string, string> publicParameterDic;

		private string rationVersion;

		private string jiJiaMoShi;

		public ParameterClass()
		{
		}

		public string BasePath
		{
			get
			{
				return basePath;
			}
			set
			{
				basePath = value;
			}
		}

		public string BaseZyPath
		{
			get
			{
				return baseZyPath;
			}
			set
			{
				baseZyPath = value;
			}
		}

		public string ReportDataPath
		{
			get
			{
				return reportDataPath;
			}
			set
			{
				reportDataPath = value;
			}
		}

		public Dictionary<string, string> PublicParameterDic
		{
			get
			{
				return publicParameterDic;
			}
			set
			{
				publicParameterDic = value;
			}
		}

		public string RationVersion
		{
			get
			{
				return rationVersion;
			}
			set
			{
				rationVersion = value;
			}
		}

		public string JiJiaMoShi
		{
			get
			{
				return jiJiaMoShi;
			}
			set
			{
				jiJiaMoShi = value;
			}
		}
	}

	public class Column
	{
		private string name;

		/// <summary>
		/// Stores a System.Type, whereas Parameter.DataType below stores its type as a string.
		/// </summary>
		private Type dataType;

		public Column()
		{
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public Type DataType
		{
			get
			{
				return dataType;
			}
			set
			{
				dataType = value;
			}
		}
	}

	public class DataFilter
	{
		private string name;

		private bool filterIsAnd;

		private List<Filter> filters;

		private bool useExpresstionMode;

		private string expresstion;

		/// <summary>
		/// The flag starts true and Filters starts as an empty list. UseExpresstionMode starts
		/// false and Expresstion starts null.
		/// </summary>
		public DataFilter()
		{
			filterIsAnd = true;
			Filters = new List<Filter>();
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public bool FilterIsAnd
		{
			get
			{
				return filterIsAnd;
			}
			set
			{
				filterIsAnd = value;
			}
		}

		public List<Filter> Filters
		{
			get
			{
				return filters;
			}
			set
			{
				filters = value;
			}
		}

		public bool UseExpresstionMode
		{
			get
			{
				return useExpresstionMode;
			}
			set
			{
				useExpresstionMode = value;
			}
		}

		public string Expresstion
		{
			get
			{
				return expresstion;
			}
			set
			{
				expresstion = value;
			}
		}
	}

	public class Filter
	{
		private string key;

		private string value;

		private bool isChecked;

		public Filter()
		{
		}

		public string Key
		{
			get
			{
				return key;
			}
			set
			{
				key = value;
			}
		}

		public string Value
		{
			get
			{
				return this.value;
			}
			set
			{
				// The field shares its name with the setter's implicit parameter, so the this.
				// prefix is needed. Written as value = value, the parameter would be assigned to
				// itself and the field would never change.
				this.value = value;
			}
		}

		public bool IsChecked
		{
			get
			{
				return isChecked;
			}
			set
			{
				isChecked = value;
			}
		}
	}

	public class Parameter
	{
		private string name;

		/// <summary>
		/// Stored as free text, so nothing here checks that it names a real type.
		/// </summary>
		private string dataType;

		public Parameter()
		{
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public string DataType
		{
			get
			{
				return dataType;
			}
			set
			{
				dataType = value;
			}
		}
	}
}
