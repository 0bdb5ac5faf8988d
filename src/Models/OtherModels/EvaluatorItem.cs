/*
 * Pairs display text with its value for an evaluator choice.
 */
namespace CxReportDesigner.Models.OtherModels
{
    public class EvaluatorItem
    {
        public string Display { get; set; }
        public string Value { get; set; }
    }
}
