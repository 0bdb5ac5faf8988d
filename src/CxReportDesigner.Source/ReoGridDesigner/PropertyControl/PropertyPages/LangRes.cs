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
		public static readonly string CellPrintPaddingTop = uovYO1f7PxL8VJCvUJ.s9Xf1xZcAKAHFNd53X.Pkbef4IDG2(4128);
		public static readonly string CellPrintPaddingLeft = uovYO1f7PxL8VJCvUJ.s9Xf1xZcAKAHFNd53X.Pkbef4IDG2(4152);
		public static readonly string CellPrintPaddingRight = uovYO1f7PxL8VJCvUJ.s9Xf1xZcAKAHFNd53X.Pkbef4IDG2(4178);
		public static readonly string CellPrintPaddingBottom = uovYO1f7PxL8VJCvUJ.s9Xf1xZcAKAHFNd53X.Pkbef4IDG2(4206);
		public static readonly string CellCustomPadding = uovYO1f7PxL8VJCvUJ.s9Xf1xZcAKAHFNd53X.Pkbef4IDG2(4236);
		public static readonly string CellPrintMarginTop = uovYO1f7PxL8VJCvUJ.s9Xf1xZcAKAHFNd53X.Pkbef4IDG2(4266);
		public static readonly string CellPrintMarginLeft = uovYO1f7PxL8VJCvUJ.s9Xf1xZcAKAHFNd53X.Pkbef4IDG2(4288);
		public static readonly string CellPrintMarginRight = uovYO1f7PxL8VJCvUJ.s9Xf1xZcAKAHFNd53X.Pkbef4IDG2(4312);
		public static readonly string CellPrintMarginBottom = uovYO1f7PxL8VJCvUJ.s9Xf1xZcAKAHFNd53X.Pkbef4IDG2(4338);
		public static readonly string CellCustomMargin = uovYO1f7PxL8VJCvUJ.s9Xf1xZcAKAHFNd53X.Pkbef4IDG2(4366);
		public static readonly string CellAutoFillTotalPages = uovYO1f7PxL8VJCvUJ.s9Xf1xZcAKAHFNd53X.Pkbef4IDG2(4394);
	}

	/// <summary>
	/// 单元格附加属性键
	/// </summary>
	internal static class CellAttribute
	{
		public static readonly string Json = uovYO1f7PxL8VJCvUJ.s9Xf1xZcAKAHFNd53X.Pkbef4IDG2(4434);
	}
}
