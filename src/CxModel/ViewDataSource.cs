/*
 * Describes a tree of view nodes and a tree of table relations as plain mutable settings objects.
 * ViewDataSource nodes nest through Items and carry display columns, a link to a TableDataSource
 * held both by name and by object, and filter, column-pairing and range strings. ViewTableRelation
 * nests the same way but holds only a name and column strings. Both constructors start their lists
 * empty, and nothing here keeps the linked name and object in agreement or parses any string.
 */
using System.Collections.Generic;

namespace CxModel
{
    public class ViewColumn
    {
        public string Name { get; set; }
        public string Caption { get; set; }
    }
    public class ViewDataSource
    {
        public ViewDataSource()
        {
            // Both lists start empty so a fresh node can be walked or appended to at once, though
            // the auto-property setters still allow null later.
            Items	= new List<ViewDataSource>();
            ViewColumns=new List<ViewColumn>();
        }

        #region Public Properties
        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// The <see cref="P:FastReport.FastReport.Data.DataComponentBase.Name">name</see> of DataSourceBase.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Stored independently of LinkedDataSource, so setting one never updates the other and
        /// callers must keep the two consistent.
        /// </summary>
        public string LinkedDataSourceName
        {
            get { return _linkname; }
            set { _linkname = value; }
        }
        /// <summary>
        /// Gets a collection of child items on this node.
        /// </summary>
        public List<ViewDataSource> Items { get; set; }
        /// <summary>
        /// Gets a collection of items on this node.
        /// </summary>
        public List<ViewColumn> ViewColumns { get; set; }
        /// <summary>
        /// Plain flag that defaults to false and is never derived here from LinkedDataSource or
        /// Items.
        /// </summary>
        public bool IsDataSource
        {
            get { return _isdatasource; }
            set { _isdatasource = value; }
        }
        public TableDataSource LinkedDataSource
        {
            get { return _datasource; }
            set { _datasource = value; }
        }

        public string FilterStr
        {
            get { return _filterstr; }
            set { _filterstr = value; }
        }

        /// <summary>
        /// ParentColumns and ChildColumns are single strings, and how they are split or paired is
        /// left to the code that reads them.
        /// </summary>
        public string ParentColumns
        {
            get { return _parentcolumns; }
            set { _parentcolumns = value; }
        }

        public string ChildColumns
        {
            get { return _childcolumns; }
            set { _childcolumns = value; }
        }
        public string DataRange
        {
            get { return _datarange; }
            set { _datarange = value; }
        }
        string _id;
        string _name;
        string _linkname;
        bool _isdatasource;
        TableDataSource _datasource;
        string _filterstr;
        string _parentcolumns;
        string _childcolumns;
        string _datarange;
        #endregion
    }

    public class ViewTableRelation
    {
         public ViewTableRelation()
        {
            // Only Items is initialised, so Name and both column strings stay null until set.
            Items	= new List<ViewTableRelation>();
        }

        #region Public Properties

        /// <summary>
        /// The <see cref="P:FastReport.FastReport.Data.DataComponentBase.Name">name</see> of DataSourceBase.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string ParentColumns
         {
             get { return _parentcolumns; }
             set { _parentcolumns = value; }
         }

        public string ChildColumns
        {
            get { return _childcolumns; }
            set { _childcolumns = value; }
        }

        /// <summary>
        /// Gets a collection of child items on this node.
        /// </summary>
        public List<ViewTableRelation> Items { get; set; }

        string _name;
        string _parentcolumns;
        string _childcolumns;
        #endregion
    }
}
