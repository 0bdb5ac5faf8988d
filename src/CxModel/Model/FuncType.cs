/*
 * Groups FuncItem entries under a type name, and the item list starts empty so items can be added
 * at once.
 */
using System.Collections.Generic;

namespace CxModel.Model
{
    public class FuncType
    {
        public FuncType()
        {
            FuncItems = new List<FuncItem>();
        }
        public string TypeName { get; set; }

        public List<FuncItem> FuncItems { get; set; }
    }
}
