/*
 * Plain data holder for a named item whose direction and width are both kept as unparsed strings.
 */
namespace CxModel.Model
{
    public class PaperItem
    {
        public PaperItem()
        {
        }
        public string ItemName { get; set; }
        public string Direction { get; set; }

        public string Width
        {
            get;
            set;
        }
    }
}
