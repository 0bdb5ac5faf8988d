/*
 * A property page bound to a ReoGrid control sets up its UI language, loads itself, builds a
 * reusable worksheet update action and raises Done.
 */
using System;
using System.Windows.Forms;
using CxReportDesigner;
using unvell.ReoGrid;
using unvell.ReoGrid.Actions;
namespace PropertyPages
{
	internal interface IPropertyPage
	{
        ReoGridControl Grid{ get; set; }

        void SetupUILanguage();
        void LoadPage();

        WorksheetReusableAction CreateUpdateAction();
        event EventHandler Done;
	}
}
