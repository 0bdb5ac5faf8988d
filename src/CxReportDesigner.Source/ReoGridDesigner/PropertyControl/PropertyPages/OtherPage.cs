/*
 * Edits the layout settings of the worksheet's selected cells: padding, margin, two growth flags,
 * an auto-fill-total-pages flag and a Json text. LoadPage copies cell values into the controls.
 * CreateUpdateAction reads the controls back into a SetCellLayoutAction over the current
 * selection. The two Custom checkboxes turn their four label and text box pairs on or off.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using unvell.ReoGrid;
using unvell.ReoGrid.Actions;
using unvell.ReoGrid.Events;
using unvell.ReoGrid.Rendering;
using unvell.ReoGrid.Editor.LangRes;
using PropertyPages;

namespace unvell.ReoGrid.Editor.PropertyPages
{
	public partial class OtherPage : UserControl, IPropertyPage
	{
		/// <summary>
		/// Must be assigned before LoadPage or CreateUpdateAction, since both read CurrentWorksheet
		/// and its SelectionRange from it.
		/// </summary>
		public ReoGridControl Grid { get; set; }

		public OtherPage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Replaces the captions of the two growth checkboxes with localized resource strings.
		/// </summary>
		public void SetupUILanguage()
		{
			this.chkForbidToGrowBottom.Text = Resources.Str_OtherArbitarilyShrinkToFitRow;
			this.chkForbidToGrow.Text = Resources.Str_OtherForbidToGrowWord;
		}
		public event EventHandler Done;

		/// <summary>
		/// Padding and margin text goes in exactly as typed, without parsing, even while its box is
		/// disabled. Checkboxes go in as bool.ToString(), so "True" or "False". The two growth
		/// flags are passed to the action as bools rather than through the dictionary.
		/// </summary>
		public WorksheetReusableAction CreateUpdateAction()
		{
			var attr = new Dictionary<string, string>();

			attr.Add(BorderAttrConsts.CellPrintPaddingTop, txtPaddingTop.Text);
			attr.Add(BorderAttrConsts.CellPrintPaddingLeft, txtPaddingLeft.Text);
			attr.Add(BorderAttrConsts.CellPrintPaddingRight, txtPaddingRight.Text);
			attr.Add(BorderAttrConsts.CellPrintPaddingBottom, txtPaddingBottom.Text);
			attr.Add(BorderAttrConsts.CellCustomPadding, chkCustomPadding.Checked.ToString());

			attr.Add(BorderAttrConsts.CellPrintMarginTop, txtMarginTop.Text);
			attr.Add(BorderAttrConsts.CellPrintMarginLeft, txtMarginLeft.Text);
			attr.Add(BorderAttrConsts.CellPrintMarginRight, txtMarginRight.Text);
			attr.Add(BorderAttrConsts.CellPrintMarginBottom, txtMarginBottom.Text);
			attr.Add(BorderAttrConsts.CellCustomMargin, chkCustomMargin.Checked.ToString());

			attr.Add(BorderAttrConsts.CellAutoFillTotalPages, chkAutoFillTotalPages.Checked.ToString());

			attr.Add(CellAttribute.Json, txtJson.Text);

			// Targets the selection as it stands when this runs, which may differ from the one
			// LoadPage read.
			return new ReportDesigner.Actions.SetCellLayoutAction(this.Grid.CurrentWorksheet.SelectionRange, chkForbidToGrowBottom.Checked, chkForbidToGrow.Checked, attr);


		}

		public void LoadPage()
		{
			var sheet = this.Grid.CurrentWorksheet;
			// Each non-null cell overwrites every control, so the page ends up showing the last
			// non-null cell visited. If the selection has no non-null cell, the controls keep
			// their earlier values.
			sheet.IterateCells(sheet.SelectionRange, (row, col, cell) =>
			{
				if (cell != null)
				{
					// Setting Checked raises CheckedChanged only when the value actually changes,
					// and that handler enables or disables the matching padding boxes.
					chkCustomPadding.Checked = cell.CustomPadding;
					txtPaddingTop.Text = cell.TopPadding.ToString();
					txtPaddingLeft.Text = cell.LeftPadding.ToString();
					txtPaddingRight.Text = cell.RightPadding.ToString();
					txtPaddingBottom.Text = cell.BottomPadding.ToString();

					chkCustomMargin.Checked = cell.CustomMargin;
					txtMarginTop.Text = cell.TopMargin.ToString();
					txtMarginLeft.Text = cell.LeftMargin.ToString();
					txtMarginRight.Text = cell.RightMargin.ToString();
					txtMarginBottom.Text = cell.BottomMargin.ToString();

					chkForbidToGrow.Checked = cell.ForbidToGrow;
                    chkForbidToGrowBottom.Checked = cell.ForbidToGrowBottom;
                    this.chkAutoFillTotalPages.Checked = cell.AutoFillTotalPages;
					this.txtJson.Text = cell.Json;
				}

				// Returning true keeps the iteration going over the rest of the selection.
				return true;
			});
		}

		/// <summary>
		/// Enables or disables the four padding labels and text boxes together. The unchecked state
		/// matches their disabled start in the designer.
		/// </summary>
		private void chkCustomPadding_CheckedChanged(object sender, EventArgs e)
		{
			if (chkCustomPadding.Checked)
			{
				lblPaddingTop.Enabled = true;
				txtPaddingTop.Enabled = true;
				lblPaddingLeft.Enabled = true;
				txtPaddingLeft.Enabled = true;
				lblPaddingRight.Enabled = true;
				txtPaddingRight.Enabled = true;
				lblPaddingBottom.Enabled = true;
				txtPaddingBottom.Enabled = true;
			}
			else
			{
				lblPaddingTop.Enabled = false;
				txtPaddingTop.Enabled = false;
				lblPaddingLeft.Enabled = false;
				txtPaddingLeft.Enabled = false;
				lblPaddingRight.Enabled = false;
				txtPaddingRight.Enabled = false;
				lblPaddingBottom.Enabled = false;
				txtPaddingBottom.Enabled = false;
			}
		}

		/// <summary>
		/// Does the same for the four margin labels and text boxes.
		/// </summary>
		private void chkCustomMargin_CheckedChanged(object sender, EventArgs e)
		{
			if (chkCustomMargin.Checked)
			{
				lblMarginTop.Enabled = true;
				txtMarginTop.Enabled = true;
				lblMarginLeft.Enabled = true;
				txtMarginLeft.Enabled = true;
				lblMarginRight.Enabled = true;
				txtMarginRight.Enabled = true;
				lblMarginBottom.Enabled = true;
				txtMarginBottom.Enabled = true;
			}
			else
			{
				lblMarginTop.Enabled = false;
				txtMarginTop.Enabled = false;
				lblMarginLeft.Enabled = false;
				txtMarginLeft.Enabled = false;
				lblMarginRight.Enabled = false;
				txtMarginRight.Enabled = false;
				lblMarginBottom.Enabled = false;
				txtMarginBottom.Enabled = false;
			}
		}


	}
}
