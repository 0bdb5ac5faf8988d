/*
 * Holds the settings of one report total as strings: id, name, total type, expression, evaluator,
 * evaluation condition and print-on setting. Init gives it a new id and a default name built from
 * that id, and clears the other fields. AssignProperties copies every field from another instance,
 * and CopyBySelf uses it to build a duplicate. GetDigitPartOfName returns the trailing digits of
 * the name.
 */
using CxReportDesigner.Models.OtherModels;
using System;
using System.Text.RegularExpressions;

namespace CxReportDesigner.Models.DataModels
{
    public class jAggregate
    {
        public string id { get; set; }
        public string Name { get; set; }
        public string TotalType { get; set; }
        public string Expression { get; set; }
        public string Evaluator { get; set; }
        public string EvaluateCondition { get; set; }
        public string PrintOn { get; set; }

        public void AssignProperties(jAggregate sourceAggregate)
        {
            this.id = sourceAggregate.id;
            this.Name = sourceAggregate.Name;
            this.TotalType = sourceAggregate.TotalType;
            this.Expression = sourceAggregate.Expression;
            this.Evaluator = sourceAggregate.Evaluator;
            this.EvaluateCondition = sourceAggregate.EvaluateCondition;
            this.PrintOn = sourceAggregate.PrintOn;
        }

        public void Init(string name = "")
        {
            // The first eight GUID bytes become a signed Int64, so the id can be negative, giving
            // a default name like "Total--42".
            this.id = (BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0)).ToString();
            this.Name = "Total-" + this.id;
            if (!string.IsNullOrEmpty(name))
            {
                this.Name = name;
            }
            this.TotalType = "";
            this.Expression = "";
            this.Evaluator = "";
            this.EvaluateCondition = "";
            this.PrintOn = "";
        }

        public void ResetName(string name)
        {
            this.Name = name;
        }

        public jAggregate CopyBySelf()
        {
            jAggregate newObject = new jAggregate();

            newObject.AssignProperties(this);

            return newObject;
        }
        public string GetDigitPartOfName()
        {
            string numberPart = "";
            if (!string.IsNullOrEmpty(this.Name))
            {
                // Because \d* may match nothing, any name matches: "Total-42" yields "42", while
                // "Total" yields an empty string.
                Regex regex = new Regex(@"(\d*)$");
                if (regex.IsMatch(this.Name))
                {
                    Match match = regex.Match(this.Name);
                    numberPart = match.Groups[1].Value;
                }
            }
            return numberPart;
        }
    }
}
