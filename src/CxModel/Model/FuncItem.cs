/*
 * Plain data holder pairing an item name with its content text and a boolean flag.
 */
namespace CxModel.Model
{
    public class FuncItem
    {
        public FuncItem()
        {
        }

        public string ItemName { get; set; }
        public string Content { get; set; }
        public bool SystemVariables { get; set; }
    }
}
