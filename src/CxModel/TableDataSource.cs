/*
 * Plain mutable descriptions of a table data source and of a named total. They hold settings only
 * and have no behaviour. TableDataSource keeps each value in a private field behind a pass-through
 * property. Its constructor sets defaults, so a new instance is enabled, typed as int and has an
 * empty column list.
 */
using System;
using System.Collections.Generic;

namespace CxModel
{
    public class TableDataSource
    {
        public TableDataSource()
        {
            // DataType stays int until a caller assigns another Type, and the setter stores
            // whatever it is given, including null.
            _datatype = typeof(int);
            _enabled = true;
            // Goes through the property so _columns is non-null from construction, though a later
            // set can still replace it with null.
            Columns   = new List<Column>();
        }

        #region Public Properties

        /// <summary>
        /// Columns contained in the table.
        /// </summary>
        public List<Column> Columns
        {
            get { return _columns; }
            set { _columns = value; }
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
        /// Kept separately from Name, and nothing here relates or checks the two.
        /// </summary>
        public string ReferenceName
        {
            get { return _referenceName; }
            set { _referenceName = value; }
        }

        public Type DataType
        {
            get { return _datatype; }
            set { _datatype = value; }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        List<Column> _columns;
        string _name;
        string _referenceName;
        Type _datatype;
        bool _enabled;

        #endregion
    }

    /// <summary>
    /// All four Total members are unchecked strings, and nothing here evaluates Expression or
    /// interprets PrintOn or Evaluator.
    /// </summary>
    public class Total
    {
        public string Name { get; set; }
        public string Expression { get; set; }
        public string Evaluator{get;set;}
        public string PrintOn { get; set; }
    }
}
