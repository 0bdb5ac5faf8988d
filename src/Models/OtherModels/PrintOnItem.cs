/*
 * Pairs display text with its value for a print-on choice.
 */
namespace CxReportDesigner.Models.OtherModels
{
    public class PrintOnItem
    {
        public string Display { get; set; }
        public string Value { get; set; }
    }
}
