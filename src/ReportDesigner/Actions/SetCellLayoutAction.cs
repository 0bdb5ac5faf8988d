/*
 * Applies one set of layout settings (padding, margins, two growth flags, a total-pages flag and a
 * JSON string) to every cell of a worksheet range as a reusable ReoGrid action. The constructor
 * pulls the optional values out of a string dictionary into private fields. Do later parses the
 * padding and margin strings to floats and writes every value onto each cell, creating cells that
 * do not exist yet. Clone packs the same fields back into a dictionary under the same keys and
 * passes it to the constructor, so the copy carries identical settings to a new range.
 */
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

		/// <summary>
		/// Copied unchanged onto every cell by Do, and stays false when the dictionary lacks its
		/// key.
		/// </summary>
		bool AutoFillTotalPages { get; set; }

		/// <summary>
		/// Stays null when its key is missing; Clone then adds a null value under that key, and the
		/// copy reads it back as null.
		/// </summary>
		string Json { get; set; }

		private bool[,] cellStates;

		/// <summary>
		/// A null dictionary leaves every padding and margin string null and the custom flags
		/// false. Otherwise each value is taken only when its key is present, so a partial
		/// dictionary sets only those members.
		/// </summary>
		public SetCellLayoutAction(RangePosition range, bool forbidToGrowBottom, bool forbidToGrow,

		                                     Dictionary<string, string> properties)

			: base(range)

		{
			SetForbidToGrowBottom(forbidToGrowBottom);
			SetForbidToGrow(forbidToGrow);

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
					// bool.Parse accepts only "True" or "False", ignoring case, and any other text
					// throws FormatException out of the constructor.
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
					// Same parsing rule as the custom padding flag: text other than "True" or
					// "False" throws here.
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

		private void SetForbidToGrowBottom(bool value)
		{
			forbidToGrowBottom = value;
		}

		public bool GetForbidToGrow()
		{
			return forbidToGrow;
		}

		private void SetForbidToGrow(bool value)
		{
			forbidToGrow = value;
		}

		public override void Do()
		{
			cellStates = new bool[Range.Rows, Range.Cols];

			// Every cell in the range gets the same values. Missing cells are created first so the
			// settings land on real cells.
			Worksheet.IterateCells(Range, false, (r, c, cell) =>

			{

				if (cell == null)
				{
					cell = Worksheet.CreateAndGetCell(r, c);
				}

				cell.CustomPadding = GetCustomPadding();


				// The key passed in selects which stored string GetPaddingValue parses, so it must
				// be the same key the constructor used for that side.
				cell.TopPadding = GetPaddingValue(

					StringResources.ReportStringTable.Get(4128));


				cell.LeftPadding = GetPaddingValue(

					StringResources.ReportStringTable.Get(4152));


				cell.RightPadding = GetPaddingValue(

					StringResources.ReportStringTable.Get(4178));


				cell.BottomPadding = GetPaddingValue(

					StringResources.ReportStringTable.Get(4206));

				cell.CustomMargin = GetCustomMargin();

				// Margins follow the same key-to-string lookup as padding, through GetMarginValue.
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

				// The cell comment, and the body comment when the cell has a body, are overwritten
				// with fixed table text, replacing whatever was there before.
				cell.Comment = StringResources.ReportStringTable.Get(5526);

				if (cell.Body != null)
				{

					cell.Body.Comment = StringResources.ReportStringTable.Get(5536);

				}

				// Returning true lets the iteration go on through the rest of the range.
				return true;

			});
		}
		/// <summary>
		/// Maps a key to one of the four stored padding strings and parses it. An unknown key
		/// parses an empty string, and a null or non-numeric string fails TryParse, so each of
		/// these cases gives 0. For example, a stored "4.5" yields 4.5f under a culture that uses
		/// the dot as its decimal separator.
		/// </summary>
		float GetPaddingValue(string key)
		{
			float value = 0;

			if (!string.IsNullOrEmpty(key))

			{

				string text = "";

				if (key == StringResources.ReportStringTable.Get(4128)) text = GetTopPadding();

				else if (key == StringResources.ReportStringTable.Get(4152)) text = GetLeftPadding();

				else if (key == StringResources.ReportStringTable.Get(4178)) text = GetRightPadding();

				else if (key == StringResources.ReportStringTable.Get(4206)) text = GetBottomPadding();

				// TryParse uses the current culture, so the same stored text can give different
				// values, or 0, on machines with different decimal separators.
				float.TryParse(text, out value);

			}

			return value;
		}
		/// <summary>
		/// Same lookup and parsing as GetPaddingValue, applied to the four margin strings, with the
		/// same fallback to 0.
		/// </summary>
		float GetMarginValue(string key)
		{
			float value = 0;

			if (!string.IsNullOrEmpty(key))

			{

				string text = "";

				if (key == StringResources.ReportStringTable.Get(4266)) text = GetTopMargin();

				else if (key == StringResources.ReportStringTable.Get(4288)) text = GetLeftMargin();

				else if (key == StringResources.ReportStringTable.Get(4312)) text = GetRightMargin();

				else if (key == StringResources.ReportStringTable.Get(4338)) text = GetBottomMargin();

				float.TryParse(text, out value);

			}

			return value;
		}
		public override void Undo()
		{
			Worksheet.IterateCells(Range, (r, c, cell) => true);
		}

		public override string GetName()
		{

			// For example, with forbidToGrowBottom false the name is the table text followed by
			// "False".
			return StringResources.ReportStringTable.Get(5480) + GetForbidToGrowBottom().ToString();

		}

		public override WorksheetReusableAction Clone(RangePosition range)
		{
			// These keys mirror the ones the constructor reads, so the clone rebuilds the same
			// padding, margin, total-pages and JSON values. The two growth flags are passed as
			// constructor arguments instead.
			Dictionary<string, string> properties = new Dictionary<string, string>();

			properties.Add(StringResources.ReportStringTable.Get(4128),

				GetTopPadding());

			properties.Add(StringResources.ReportStringTable.Get(4152),

				GetLeftPadding());

			properties.Add(StringResources.ReportStringTable.Get(4178),

				GetRightPadding());

			properties.Add(StringResources.ReportStringTable.Get(4206),

				GetBottomPadding());

			// ToString on a bool gives "True" or "False", which bool.Parse in the constructor
			// reads back.
			properties.Add(StringResources.ReportStringTable.Get(4236),

				GetCustomPadding().ToString());

			properties.Add(StringResources.ReportStringTable.Get(4266), GetTopMargin());

			properties.Add(StringResources.ReportStringTable.Get(4288), GetLeftMargin());

			properties.Add(StringResources.ReportStringTable.Get(4312), GetRightMargin());

			properties.Add(StringResources.ReportStringTable.Get(4338), GetBottomMargin());

			properties.Add(StringResources.ReportStringTable.Get(4366),

				GetCustomMargin().ToString());

			properties.Add(StringResources.ReportStringTable.Get(4394), AutoFillTotalPages.ToString());
			properties.Add(StringResources.ReportStringTable.Get(4434), Json);

			return new SetCellLayoutAction(range,

				GetForbidToGrowBottom(),

				GetForbidToGrow(),

				properties);

		}


		#region -----------Custom Padding-------------
		//Hromadné nastavenie vlastnosti Custom padding

		bool customPadding;

		bool GetCustomPadding()
		{
			return customPadding;

		}

		void SetCustomPadding(bool value)
		{
			customPadding = value;
		}

		#endregion

		#region --------------Custom padding values---------------

		/// <summary>
		/// Kept as raw text and parsed only in Do, so invalid text is stored without error and
		/// becomes 0 on the cells.
		/// </summary>
		string topPadding;

		string GetTopPadding()
		{
			return topPadding;

		}
		void SetTopPadding(string value)
		{
			topPadding = value;

		}

		string leftPadding;

		string GetLeftPadding()
		{

			return leftPadding;

		}

		void SetLeftPadding(string value)
		{
			leftPadding = value;

		}
		string rightPadding;

		string GetRightPadding()
		{

			return rightPadding;

		}
		void SetRightPadding(string value)
		{
			rightPadding = value;

		}
		string bottomPadding;

		string GetBottomPadding()
		{

			return bottomPadding;

		}

		void SetBottomPadding(string value)
		{
			bottomPadding = value;

		}

		#endregion

		#region -----------Custom Margin values-------------

		#region --Getters and setters--

		/// <summary>
		/// Like the padding strings, this is stored unparsed and turned into a float only by
		/// GetMarginValue.
		/// </summary>
		string topMargin;

		string GetTopMargin()
		{
			return topMargin;
		}

		void SetTopMargin(string value)
		{
			topMargin = value;
		}

		string leftMargin;

		string GetLeftMargin()
		{

			return leftMargin;

		}

		void SetLeftMargin(string value)
		{
			leftMargin = value;

		}

		string rightMargin;

		string GetRightMargin()
		{

			return rightMargin;

		}

		void SetRightMargin(string value)
		{
			rightMargin = value;

		}

		string bottomMargin;

		string GetBottomMargin()
		{

			return bottomMargin;

		}

		void SetBottomMargin(string value)
		{
			bottomMargin = value;

		}

		//Custom margin

		bool customMargin;

		/// <summary>
		/// Read by Do and by Clone, and set only from the constructor's dictionary.
		/// </summary>
		bool GetCustomMargin()
		{
			return customMargin;

		}

		void SetCustomMargin(bool value)
		{
			customMargin = value;
		}
		#endregion

		#endregion
	}
}
