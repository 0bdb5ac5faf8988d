using System;
using System.Collections.Generic;

using unvell.ReoGrid;
using unvell.ReoGrid.Actions;
using unvell.ReoGrid.Data;
using unvell.ReoGrid.Utility;

namespace ReportDesigner.Actions
{
	class SetCellLayoutAction : WorksheetReusableAction
	{
		private bool forbidToGrowBottom;

		private bool forbidToGrow;

		bool AutoFillTotalPages { get; set; }

		string Json { get; set; }

		private bool[,] cellStates;

		public SetCellLayoutAction(RangePosition range, bool rg, bool fg,

		                                     Dictionary<string, string> properties)

			: base(range)

		{
			SetForbidToGrowBottom(rg);
			SetForbidToGrow(fg);

			if (properties != null)
			{
				if (properties.ContainsKey(StringResources.ReportStringTable.Get(4128)))
				{
					SetTopPadding(properties[StringResources.ReportStringTable.Get(4128)]);
				}

				if (properties.ContainsKey(StringResources.ReportStringTable.Get(4152)))
				{
					SetLeftPadding(properties[StringResources.ReportStringTable.Get(4152)]);
				}

				if (properties.ContainsKey(StringResources.ReportStringTable.Get(4178)))
				{
					SetRightPadding(properties[StringResources.ReportStringTable.Get(4178)]);
				}

				if (properties.ContainsKey(StringResources.ReportStringTable.Get(4206)))
				{
					SetBottomPadding(properties[StringResources.ReportStringTable.Get(4206)]);
				}

				if (properties.ContainsKey(StringResources.ReportStringTable.Get(4236)))
				{
					SetCustomPadding(bool.Parse(properties[StringResources.ReportStringTable.Get(4236)]));
				}

			}

			if(properties != null)
			{
				if (properties.ContainsKey(StringResources.ReportStringTable.Get(4266)))
				{
					SetTopMargin(properties[StringResources.ReportStringTable.Get(4266)]);
				}

				if (properties.ContainsKey(StringResources.ReportStringTable.Get(4288)))
				{
					SetLeftMargin(properties[StringResources.ReportStringTable.Get(4288)]);
				}

				if (properties.ContainsKey(StringResources.ReportStringTable.Get(4312)))
				{
					SetRightMargin(properties[StringResources.ReportStringTable.Get(4312)]);
				}

				if (properties.ContainsKey(StringResources.ReportStringTable.Get(4338)))
				{
					SetBottomMargin(properties[StringResources.ReportStringTable.Get(4338)]);
				}

				if (properties.ContainsKey(StringResources.ReportStringTable.Get(4366)))
				{
					SetCustomMargin(bool.Parse(properties[StringResources.ReportStringTable.Get(4366)]));
				}
			}

			if(properties != null)
            {
				if (properties.ContainsKey(StringResources.ReportStringTable.Get(4394)))
                {
					AutoFillTotalPages = bool.Parse(properties[StringResources.ReportStringTable.Get(4394)]);
                }

				if(properties.ContainsKey(StringResources.ReportStringTable.Get(4434)))
                {
					Json = properties[StringResources.ReportStringTable.Get(4434)];
                }
            }
		}

		public bool GetForbidToGrowBottom()
		{
			return forbidToGrowBottom;
		}

		private void SetForbidToGrowBottom(bool b)
		{
			forbidToGrowBottom = b;
		}

		public bool GetForbidToGrow()
		{
			return forbidToGrow;
		}

		private void SetForbidToGrow(bool b)
		{
			forbidToGrow = b;
		}

		public override void Do()
		{
			cellStates = new bool[Range.Rows, Range.Cols];

			Worksheet.IterateCells(Range, false, (r, c, cell) =>

			{

				if (cell == null)
				{
					cell = Worksheet.CreateAndGetCell(r, c);
				}

				cell.CustomPadding = GetCustomPadding();


				cell.TopPadding = GetPaddingValue(

					StringResources.ReportStringTable.Get(4128));


				cell.LeftPadding = GetPaddingValue(

					StringResources.ReportStringTable.Get(4152));


				cell.RightPadding = GetPaddingValue(

					StringResources.ReportStringTable.Get(4178));


				cell.BottomPadding = GetPaddingValue(

					StringResources.ReportStringTable.Get(4206));

				cell.CustomMargin = GetCustomMargin();

				cell.TopMargin = GetMarginValue(

					StringResources.ReportStringTable.Get(4266));


				cell.LeftMargin = GetMarginValue(

					StringResources.ReportStringTable.Get(4288));


				cell.RightMargin = GetMarginValue(

					StringResources.ReportStringTable.Get(4312));


				cell.BottomMargin = GetMarginValue(

					StringResources.ReportStringTable.Get(4338));

				cell.ForbidToGrow = GetForbidToGrow();

				cell.ForbidToGrowBottom = GetForbidToGrowBottom();
				cell.AutoFillTotalPages = AutoFillTotalPages;
				cell.Json = Json;

				cell.Comment = StringResources.ReportStringTable.Get(5526);

				if (cell.Body != null)
				{

					cell.Body.Comment = StringResources.ReportStringTable.Get(5536);

				}

				return true;

			});
		}
		float GetPaddingValue(string b)
		{
			float c = 0;

			if (!string.IsNullOrEmpty(b))

			{

				string d = "";

				if (b == StringResources.ReportStringTable.Get(4128)) d = GetTopPadding();

				else if (b == StringResources.ReportStringTable.Get(4152)) d = GetLeftPadding();

				else if (b == StringResources.ReportStringTable.Get(4178)) d = GetRightPadding();

				else if (b == StringResources.ReportStringTable.Get(4206)) d = GetBottomPadding();

				float.TryParse(d, out c);

			}

			return c;
		}
		float GetMarginValue(string b)
		{
			float c = 0;

			if (!string.IsNullOrEmpty(b))

			{

				string d = "";

				if (b == StringResources.ReportStringTable.Get(4266)) d = GetTopMargin();

				else if (b == StringResources.ReportStringTable.Get(4288)) d = GetLeftMargin();

				else if (b == StringResources.ReportStringTable.Get(4312)) d = GetRightMargin();

				else if (b == StringResources.ReportStringTable.Get(4338)) d = GetBottomMargin();

				float.TryParse(d, out c);

			}

			return c;
		}
		public override void Undo()
		{
			Worksheet.IterateCells(Range, (r, c, cell) => true);
		}

		public override string GetName()
		{

			return StringResources.ReportStringTable.Get(5480) + GetForbidToGrowBottom().ToString();

		}

		public override WorksheetReusableAction Clone(RangePosition range)
		{
			Dictionary<string, string> d = new Dictionary<string, string>();

			d.Add(StringResources.ReportStringTable.Get(4128),

				GetTopPadding());

			d.Add(StringResources.ReportStringTable.Get(4152),

				GetLeftPadding());

			d.Add(StringResources.ReportStringTable.Get(4178),

				GetRightPadding());

			d.Add(StringResources.ReportStringTable.Get(4206),

				GetBottomPadding());

			d.Add(StringResources.ReportStringTable.Get(4236),

				GetCustomPadding().ToString());

			d.Add(StringResources.ReportStringTable.Get(4266), GetTopMargin());

			d.Add(StringResources.ReportStringTable.Get(4288), GetLeftMargin());

			d.Add(StringResources.ReportStringTable.Get(4312), GetRightMargin());

			d.Add(StringResources.ReportStringTable.Get(4338), GetBottomMargin());

			d.Add(StringResources.ReportStringTable.Get(4366),

				GetCustomMargin().ToString());

			d.Add(StringResources.ReportStringTable.Get(4394), AutoFillTotalPages.ToString());
			d.Add(StringResources.ReportStringTable.Get(4434), Json);

			return new SetCellLayoutAction(range,

				GetForbidToGrowBottom(),

				GetForbidToGrow(),

				d);

		}


		#region -----------Custom Padding-------------
		//Hromadné nastavenie vlastnosti Custom padding

		bool customPadding;

		bool GetCustomPadding()
		{
			return customPadding;

		}

		void SetCustomPadding(bool b)
		{
			customPadding = b;
		}

		#endregion

		#region --------------Custom padding values---------------

		string topPadding;

		string GetTopPadding()
		{
			return topPadding;

		}
		void SetTopPadding(string b)
		{
			topPadding = b;

		}

		string leftPadding;

		string GetLeftPadding()
		{

			return leftPadding;

		}

		void SetLeftPadding(string b)
		{
			leftPadding = b;

		}
		string rightPadding;

		string GetRightPadding()
		{

			return rightPadding;

		}
		void SetRightPadding(string b)
		{
			rightPadding = b;

		}
		string bottomPadding;

		string GetBottomPadding()
		{

			return bottomPadding;

		}

		void SetBottomPadding(string b)
		{
			bottomPadding = b;

		}

		#endregion

		#region -----------Custom Margin values-------------

		#region --Getters and setters--

		string topMargin;

		string GetTopMargin()
		{
			return topMargin;
		}

		void SetTopMargin(string b)
		{
			topMargin = b;
		}

		string leftMargin;

		string GetLeftMargin()
		{

			return leftMargin;

		}

		void SetLeftMargin(string b)
		{
			leftMargin = b;

		}

		string rightMargin;

		string GetRightMargin()
		{

			return rightMargin;

		}

		void SetRightMargin(string b)
		{
			rightMargin = b;

		}

		string bottomMargin;

		string GetBottomMargin()
		{

			return bottomMargin;

		}

		void SetBottomMargin(string b)
		{
			bottomMargin = b;

		}

		//Custom margin

		bool customMargin;

		bool GetCustomMargin()
		{
			return customMargin;

		}

		void SetCustomMargin(bool b)
		{
			customMargin = b;
		}
		#endregion

		#endregion
	}
}
