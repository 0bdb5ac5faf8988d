/*
 * Holds a row's settings: a Guid key, IDs, names, zone type and link, and four flags, with
 * DistintID derived from the Guid on first read unless set.
 */
using System;

namespace CxModel.Model
{
    public class ZoneRow
    {
        public ZoneRow()
        {
            ParentID = -1;
            // Each new instance gets a fresh Guid, so derived DistintID values differ between
            // instances.
            XH = Guid.NewGuid();
            自动扩大 = true;
        }

        private string distintID;
        public string DistintID
        {
            get
            {
                if (string.IsNullOrEmpty(distintID))
                {
                    // Reads the Guid's first eight bytes as an Int64 and caches its decimal text,
                    // which may be negative; later changes to XH don't refresh it, but setting
                    // null or empty does.
                    distintID = BitConverter.ToInt64(XH.ToByteArray(), 0).ToString();
                }
                return distintID;
            }
            set
            {
                distintID = value;
            }
        }

        public Guid XH { get; set; }

        public int ID { get; set; }

        public string Name { get; set; }

        public string SourceName { get; set; }

        public ZoneType ZoneType { get; set; }

        public int ParentID { get; set; }

        public Zone Zone { get; set; }

        public bool 自动扩大 { get; set; }

        public bool 填充至底部 { get; set; }

        public bool 不填充至底部 { get; set; }

        public bool 不自动扩大 { get; set; }

    }


}
