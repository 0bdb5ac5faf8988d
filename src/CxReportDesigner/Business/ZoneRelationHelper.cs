/*
 * Adds and removes Relation entries in the Relations collection of the ReportDesignerData held in
 * the public field, which callers must set before either method runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CxModel;

namespace CxReportDesigner.Business
{
    /// <summary>
    /// 分区关系的便利类
    /// </summary>
    public class ZoneRelationHelper
    {
        public ReportDesignerData myReportDesignerData;

        /// <summary>
        /// 删除一个关系
        /// </summary>
        public void DelRelation(Guid id)
        {
            // Only the first relation with a matching ID is removed, and an unknown id leaves the
            // collection unchanged.
            var r = myReportDesignerData.Relations.FirstOrDefault(p => p.ID == id);
            if (r != null)
            {
                myReportDesignerData.Relations.Remove(r);
            }
        }

        /// <summary>
        /// 添加一个关系
        /// </summary>
        public Relation AddRelation(string ParentDataSource, string ChildDataSource, ViewDataSource viewDataSource)
        {
            var r = new Relation();
            // The name joins the parent and child names, so Orders and Items give "Orders—=Items".
            r.Name = ParentDataSource + "—=" + ChildDataSource;
            r.ParentDataSource = ParentDataSource;
            r.ChildDataSource = ChildDataSource;
            r.ParentColumns = viewDataSource.ParentColumns;
            r.ChildColumns = viewDataSource.ChildColumns;
            myReportDesignerData.Relations.Add(r);
            return r;
        }

    }
}
