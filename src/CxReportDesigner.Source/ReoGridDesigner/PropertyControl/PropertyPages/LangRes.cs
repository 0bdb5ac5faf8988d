namespace unvell.ReoGrid.Editor.LangRes
{
	/// <summary>
	/// 属性页的界面文字
	/// </summary>
	internal static class Resources
	{
		internal static string Str_OtherArbitarilyShrinkToFitRow { get { return "随行高缩放"; } }

		internal static string Str_OtherForbidToGrowWord { get { return "禁止文字扩展"; } }
	}
}

namespace unvell.ReoGrid.Editor.PropertyPages
{
	/// <summary>
	/// 单元格布局属性键，与 SetCellLayoutAction 读取的键相同
	/// </summary>
	internal static class BorderAttrConsts
	{
		/// <summary>
		/// These keys are looked up once from the report string table when the class is first used.
		/// SetCellLayoutAction must resolve the same ids, or values set on this page are never
		/// read.
		/// </summary>
		public static readonly string CellPrintPaddingTop = StringResources.ReportStringTable.Get(4128);
		public static readonly string CellPrintPaddingLeft = StringResources.ReportStringTable.Get(4152);
		public static readonly string CellPrintPaddingRight = StringResources.ReportStringTable.Get(4178);
		public static readonly string CellPrintPaddingBottom = StringResources.ReportStringTable.Get(4206);
		public static readonly string CellCustomPadding = StringResources.ReportStringTable.Get(4236);
		public static readonly string CellPrintMarginTop = StringResources.ReportStringTable.Get(4266);
		public static readonly string CellPrintMarginLeft = StringResources.ReportStringTable.Get(4288);
		public static readonly string CellPrintMarginRight = StringResources.ReportStringTable.Get(4312);
		public static readonly string CellPrintMarginBottom = StringResources.ReportStringTable.Get(4338);
		public static readonly string CellCustomMargin = StringResources.ReportStringTable.Get(4366);
		public static readonly string CellAutoFillTotalPages = StringResources.ReportStringTable.Get(4394);
	}

	/// <summary>
	/// 单元格附加属性键
	/// </summary>
	internal static class CellAttribute
	{
		/// <summary>
		/// This key is looked up once at type initialisation, like the layout keys above.
		/// </summary>
		public static readonly string Json = StringResources.ReportStringTable.Get(4434);
	}
}
