/*
 * Turns the report designer's data into one XML document: a data-sources section, a report page
 * whose bands and positioned text objects are built from the first sheet of the top, main and foot
 * ReoGrid workbooks, and an optional script. SaveDocument calls AddRoot, which writes data
 * sources, then top bands, then main data bands with their nested header, child and footer bands,
 * then optional fill rows and the page footer, and decides on the script last. Column 0 of each
 * sheet carries band markers, and columns from 1 on become text objects through AddRowCells. The
 * builders share name counters, the running offset SumZoneHeight, the dataBandNames map and two
 * flags, so call order matters.
 */
using System;
using System.Xml.Linq;
using System.IO;
using CxModel;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Collections;
using unvell.ReoGrid;
using unvell.ReoGrid.DataFormat;
using CxReportDesigner.Models.DataModels;
using CxModel.Model;

namespace CxReportDesigner.Business
{
    /// <summary>
    /// Builds on DataWriteBase, whose AddAttribute, AddChildElement and AddBoolAttribute helpers
    /// write most of the attributes and child elements here.
    /// </summary>
    public class DataWriteHelper : DataWriteBase
    {
        string _designFilename;
        /// <summary>
        /// Backing value for SumZoneHeight, the running vertical offset used as the top of data,
        /// header, footer, child and page-footer bands. It starts at 0 because the constructor
        /// never goes through the setter.
        /// </summary>
        double _sumZoneHeight;

        public double SumZoneHeight
        {
            get { return _sumZoneHeight; }
            // Every assignment stores the value plus 4, and compound updates go through the setter
            // too. With 44 stored, SumZoneHeight += 30 stores 44 + 30 + 4 = 78. An outside caller
            // that sets 100 reads back 104.
            set { _sumZoneHeight = value + 4d; }
        }

        /// <summary>
        /// Counters that become numeric suffixes of generated element names. Each builder
        /// increments its own counter. ResetCounters zeroes most of them.
        /// </summary>
        int reportTitleCount = 0;
        int pageHeaderCount = 0;
        int tableCount = 0;
        int textCount = 0;
        int childCount = 0;
        int reportDetailCount = 0;
        int dataInfoCount = 0;
        int HDFtableCount = 0;
        int headerCount = 0;
        int footerCount = 0;
        /// <summary>
        /// Set by AddRowCells when a cell's text contains a particular marker. AddRoot checks it
        /// only after the page has been built, and when it is set no script element is written.
        /// </summary>
        bool _skipScript = false;

        /// <summary>
        /// The output document. AddRoot appends its root element and SaveDocument writes it to
        /// disk.
        /// </summary>
        XDocument _document;
        private readonly ReportDesignerData _reportData;
        /// <summary>
        /// The data-sources element returned by AddDataSources. ParseAggregateLabel appends extra
        /// aggregate entries to it, so AddRoot must have created it before that method runs.
        /// </summary>
        XElement _dataSourcesElement;
        XElement _reportPageElement;
        /// <summary>
        /// Maps the concatenation of a zone's SourceName and SourceNameXh to the name of the first
        /// data band written for it. ParseAggregateLabel reads it to fill an aggregate's evaluator
        /// attribute.
        /// </summary>
        Hashtable dataBandNames;
        /// <summary>
        /// Suffix for aggregate names generated in ParseAggregateLabel. It starts at 1 and grows by
        /// one for each aggregate element created.
        /// </summary>
        int aggregateIndex;

        /// <summary>
        /// Only stores the inputs and initializes state. Nothing is written until AddRoot or
        /// SaveDocument runs.
        /// </summary>
        public DataWriteHelper(ReportDesignerData myReportDesignerData, string designFilename)
            : base()
        {

            dataBandNames = new Hashtable();
            hdfSource = string.Empty;
            pageSize = string.Empty;
            aggregateIndex = 1;
            _designFilename = designFilename;
            _document = new XDocument();
            this._reportData = myReportDesignerData;
            ResetCounters();
        }
        /// <summary>
        /// Zeroes the child, page-header, table, text, detail, data-info, HDF-table and header
        /// counters. The constructor is its only caller in this class.
        /// </summary>
        private void ResetCounters()
        {
            childCount = 0;
            pageHeaderCount = 0;
            tableCount = 0;
            textCount = 0;
            reportDetailCount = 0;
            dataInfoCount = 0;
            HDFtableCount = 0;
            headerCount = 0;
        }

        /// <summary>
        /// Builds the whole tree and returns the root. The root is attached to _document before its
        /// children are added; XElement is a reference type, so later additions still appear in the
        /// saved output. AddReportPage can set _skipScript while it writes cells, so the script
        /// test has to come after it.
        /// </summary>
        public XElement AddRoot()
        {

            XElement root = new XElement(StringResources.ReportStringTable.Get(35738));

            AddAttribute(root, StringResources.ReportStringTable.Get(35754), StringResources.ReportStringTable.Get(35786));

            this.AddBoolAttribute(root, StringResources.ReportStringTable.Get(35802), _reportData.DoublePass);
            // Both timestamp attributes take the current local time through the same format
            // string, so on one save they normally carry the same text.
            this.AddAttribute(root, StringResources.ReportStringTable.Get(35826), System.DateTime.Now.ToString(StringResources.ReportStringTable.Get(35866)));
            this.AddAttribute(root, StringResources.ReportStringTable.Get(35906), System.DateTime.Now.ToString(StringResources.ReportStringTable.Get(35866)));

            // Empty when the product DLL is not found in the application's base directory; see
            // GetDesignerVersion.
            this.AddAttribute(root, StringResources.ReportStringTable.Get(35948), this.GetDesignerVersion());

            // A null range and a null list of source names are turned into empty strings before
            // they are written.
            string dateRange = _reportData.DataRange;
            if (dateRange == null)
            {
                dateRange = "";
            }
            string dataSourcesNames = new ReportDataHelper().GetDataSourcesNames(_reportData);
            if (dataSourcesNames == null)
            {
                dataSourcesNames = "";
            }
            this.AddAttribute(root, StringResources.ReportStringTable.Get(36002), dateRange);
            this.AddAttribute(root, StringResources.ReportStringTable.Get(36040), dataSourcesNames);
            _document.Add(root);

            // Data sources are written before the page, and the element is kept in
            // _dataSourcesElement so aggregates can be added to it later.
            _dataSourcesElement = AddDataSources(root);

            AddReportPage(root);

            if (!_skipScript)
            {
                AddScript(root);
            }

            return root;
        }

        /// <summary>
        /// Writes a script element only when the report script is neither null nor empty.
        /// </summary>
        private void AddScript(XElement root)
        {
            string js = _reportData.Script ?? "";
            if (!string.IsNullOrEmpty(js))
            {
                XElement x2 = this.AddChildElement(root, StringResources.ReportStringTable.Get(36078));
                x2.Value = _reportData.Script ?? "";
            }
        }
        /// <summary>
        /// Writes tables with their columns, then parameters, relations and aggregates, in that
        /// order, under one data-sources element. When a ParameterClass with a non-empty
        /// ReportDataPath is present, the table list is first cleared and rebuilt by
        /// ReportDataHelper, so the written tables come from that path and not from whatever the
        /// list held before.
        /// </summary>
        private XElement AddDataSources(XElement root)
        {
            if (_reportData.ParameterClass != null && !string.IsNullOrEmpty(_reportData.ParameterClass.ReportDataPath))
            {
                _reportData.TableDataSources.Clear();
                new ReportDataHelper().AddTableDataSources(_reportData);
            }

            XElement dataSources = this.AddChildElement(root, StringResources.ReportStringTable.Get(36102));
            foreach (var ds in _reportData.TableDataSources)
            {
                XElement xds = this.AddChildElement(dataSources, StringResources.ReportStringTable.Get(36126));
                Type t = ds.GetType();
                // Each table's public properties become attributes through reflection, and its
                // columns follow as child elements that carry a name and a type.
                AddPropertyAttributes(t, xds, ds);

                foreach (var c in ds.Columns)
                {
                    XElement xc = this.AddChildElement(xds, StringResources.ReportStringTable.Get(6948));
                    this.AddAttribute(xc, StringResources.ReportStringTable.Get(16940), c.Name);
                    this.AddAttribute(xc, StringResources.ReportStringTable.Get(36160), c.DataType);
                }
            }
            // Parameters are written with their name and data type only.
            foreach (var p in _reportData.Parameters)
            {
                XElement xp = this.AddChildElement(dataSources, StringResources.ReportStringTable.Get(36180));
                this.AddAttribute(xp, StringResources.ReportStringTable.Get(16940), p.Name);
                this.AddAttribute(xp, StringResources.ReportStringTable.Get(36160), p.DataType);
            }
            // Relations are written purely through reflection, so any public property on Relation
            // appears in the XML unless its value is null or its name is the one that is excluded.
            foreach (Relation r in _reportData.Relations)
            {
                XElement xr = this.AddChildElement(dataSources, StringResources.ReportStringTable.Get(36202));
                Type t = r.GetType();
                AddPropertyAttributes(t, xr, r);
            }

            // Aggregates defined in the designer are copied here; ParseAggregateLabel may append
            // generated ones under the same element later.
            foreach (var item in _reportData.Aggregates)
            {
                XElement xr = this.AddChildElement(dataSources, StringResources.ReportStringTable.Get(36222));
                copyAggregate(xr, item);
            }

            return dataSources;
        }

        /// <summary>
        /// Copies five fields of an aggregate onto the given element, and ignores a null element or
        /// a null item. XElement.SetAttributeValue removes an attribute, or skips it, when the
        /// value is null, so null fields leave no attribute behind.
        /// </summary>
        private void copyAggregate(XElement dataSources, jAggregate item)
        {
            if (dataSources == null)
            {
                return;
            }

            if (item == null)
            {
                return;
            }
            dataSources.SetAttributeValue(StringResources.ReportStringTable.Get(16940), item.Name);
            dataSources.SetAttributeValue(StringResources.ReportStringTable.Get(36236), item.Expression);
            dataSources.SetAttributeValue(StringResources.ReportStringTable.Get(36260), item.Evaluator);
            dataSources.SetAttributeValue(StringResources.ReportStringTable.Get(36282), item.EvaluateCondition);
            dataSources.SetAttributeValue(StringResources.ReportStringTable.Get(36320), item.PrintOn);
        }

        /// <summary>
        /// Writes each public property of s as an attribute named after the property. Properties
        /// whose value is null, and the property whose name equals one fixed table entry, are
        /// skipped. Both callers here pass s.GetType() as t.
        /// </summary>
        private void AddPropertyAttributes(Type t, XElement xds, object s)
        {
            PropertyInfo[] pis = t.GetProperties();
            foreach (PropertyInfo pi in pis)
            {
                string key = pi.Name;
                object value = pi.GetValue(s, null);
                if (value != null && key != StringResources.ReportStringTable.Get(36338))
                {
                    this.AddAttribute(xds, key, value);
                }
            }
        }

        /// <summary>
        /// Creates the page element and then its bands in page order: top bands from the top
        /// workbook, main bands from the main workbook, then the page footer. The footer reads
        /// SumZoneHeight, so it must come after the main bands have added their header and footer
        /// heights.
        /// </summary>
        private void AddReportPage(XElement root)
        {
            _reportPageElement = AddChildElement(root, StringResources.ReportStringTable.Get(36356));

            AddAttribute(_reportPageElement, StringResources.ReportStringTable.Get(16940), GetReportPageName(_reportData.ReportPageName));
            AddAttribute(_reportPageElement, StringResources.ReportStringTable.Get(9350), _reportData.Landscape);

            // The width and height attributes depend only on orientation and the A3 flag;
            // RawPaperSize is written as a separate attribute after them.
            SetPaperSize(_reportPageElement, _reportData.Landscape, _reportData.IsA3);

            AddAttribute(_reportPageElement, StringResources.ReportStringTable.Get(36380), _reportData.RawPaperSize);
            AddAttribute(_reportPageElement, StringResources.ReportStringTable.Get(36408), _reportData.Watermark_Font);

            AddTopBands(_reportPageElement);
            AddMainBands(_reportPageElement);

            AddPageFooterBand(_reportPageElement);
        }

        /// <summary>
        /// Returns a fixed default name when the input is null or empty. Otherwise it trims the
        /// name, replaces one set of table entries with a common replacement, deletes another set,
        /// deletes whatever a regular expression matches, and puts a fixed prefix in front when the
        /// rgNum pattern matches what is left.
        /// </summary>
        private string GetReportPageName(string reportPageName)
        {
            string result = StringResources.ReportStringTable.Get(36440);

            if (!string.IsNullOrEmpty(reportPageName))
            {
                // The replacements run left to right, so each Replace sees the output of the ones
                // before it.
                result = reportPageName.Trim()
                    .Replace(StringResources.ReportStringTable.Get(1318), StringResources.ReportStringTable.Get(36454))
                    .Replace(StringResources.ReportStringTable.Get(36460), StringResources.ReportStringTable.Get(36454))
                    .Replace(StringResources.ReportStringTable.Get(36466), StringResources.ReportStringTable.Get(36454))
                    .Replace(StringResources.ReportStringTable.Get(36472), StringResources.ReportStringTable.Get(36454))
                    .Replace(StringResources.ReportStringTable.Get(36478), StringResources.ReportStringTable.Get(36454))
                    .Replace(StringResources.ReportStringTable.Get(2840), StringResources.ReportStringTable.Get(36454))
                    .Replace(StringResources.ReportStringTable.Get(2846), StringResources.ReportStringTable.Get(36454))
                    .Replace(StringResources.ReportStringTable.Get(35416), "")
                    .Replace(StringResources.ReportStringTable.Get(36484), "")
                    .Replace(StringResources.ReportStringTable.Get(36490), "")
                    .Replace(StringResources.ReportStringTable.Get(36496), "")
                    .Replace(StringResources.ReportStringTable.Get(36502), "")
                    .Replace(StringResources.ReportStringTable.Get(36508), "");

                string rg = StringResources.ReportStringTable.Get(36514);
                // The pattern runs after all the literal replacements, so it sees the already
                // rewritten text.
                result = System.Text.RegularExpressions.Regex.Replace(result, rg, "");

                Regex rgNum = new Regex(StringResources.ReportStringTable.Get(36642));
                if (rgNum.IsMatch(result))
                {
                    result = StringResources.ReportStringTable.Get(36678) + result;
                }
            }

            return result;
        }

        /// <summary>
        /// Walks the first sheet of the main workbook row by row and reads the marker in column 0.
        /// Band builders take the loop index by reference and move it to the last row they
        /// consumed, so the loop's i++ resumes just after that block. Fill rows, when enabled, are
        /// added after all bands so they can attach to bands that already exist on the page.
        /// </summary>
        private void AddMainBands(XElement reportPage)
        {
            unvell.ReoGrid.Worksheet sheet = _reportData.MainWorkbook.Worksheets[0];
            if (sheet == null)
            {
                return;
            }

            for (var i = 0; i < sheet.Rows; i++)
            {
                // A missing cell becomes an empty string. Split always returns at least one
                // element, so lastStr is never null: "a_b_c" gives "c", and "" gives "".
                var cellData = (sheet.GetCellData(i, 0) ?? "").ToString();
                var lastStr = cellData.Split('_').LastOrDefault();

                // The zone row whose ID equals this sheet row index; ZoneRow IDs are compared
                // directly with main-sheet row numbers.
                ZoneRow zonerow = _reportData.ZoneRows.Find(p => p.ID == i);

                // Three markers are matched by exact equality with the whole column-0 text. The
                // fourth test instead looks for a marker inside the last underscore segment, and
                // because && binds tighter than ||, it means "contains the marker", or else "empty
                // last segment and unnamed zone".
                if (cellData == StringResources.ReportStringTable.Get(25146))
                {
                    AddTableBand(reportPage, sheet, ref i);
                }
                else if (cellData == StringResources.ReportStringTable.Get(25130))
                {
                    AddDataInfoBand(reportPage, sheet, ref i);
                }
                else if (cellData == StringResources.ReportStringTable.Get(25138))
                {
                    AddHdfTableBand(reportPage, sheet, ref i);
                }
                else if (lastStr.Contains(StringResources.ReportStringTable.Get(24936)) || string.IsNullOrEmpty(lastStr) && string.IsNullOrEmpty(zonerow.Zone.Name))
                {
                    // Jumps to the zone's MainRow and builds the band from there, after which
                    // AddDataBand sets i. When the zone has no MainRow, nothing is written for
                    // this row.
                    var findRowIndex = _reportData.ZoneRows.Find(p => p.Zone?.ID == zonerow.Zone.ID && p.ZoneType == ZoneType.MainRow);
                    if (findRowIndex != null)
                    {
                        i = findRowIndex.ID;
                        AddDataBand(zonerow, reportPage, sheet, ref i);
                    }
                }
                else if (!string.IsNullOrEmpty(cellData) && zonerow.ZoneType == ZoneType.MainRow)
                {
                    // A non-empty text that matches none of the markers, on a MainRow, starts a
                    // data band at this row.
                    AddDataBand(zonerow, reportPage, sheet, ref i);
                }

            }
            if (_reportData.IsRowFill)
            {
                AddFillRows(reportPage, sheet);
            }
        }

        /// <summary>
        /// Writes one data band for the zone that starts at rowNumber, then nests under it the
        /// header band, the zone's own rows, the bands of its child zones (recursively) and the
        /// footer band. On return rowNumber points at the last row consumed, so AddMainBands
        /// continues after it. Lambdas cannot capture ref parameters, which is why the start row is
        /// copied into _rowNumber for the Find predicates.
        /// </summary>
        private void AddDataBand(ZoneRow label, XElement reportPage, unvell.ReoGrid.Worksheet currentWorksheet, ref int rowNumber)
        {
            int _rowNumber = rowNumber;
            Zone zoneInfo = _reportData.ZoneRows.Find(p => p.ID == _rowNumber)?.Zone;
            // Only the start row's height becomes the band height, even when AddRowsUntilNextLabel
            // later emits more rows into the band.
            ushort rowHeight = currentWorksheet.GetRowHeight(rowNumber);
            XElement xdata = AddChildElement(reportPage, StringResources.ReportStringTable.Get(36684));
            reportDetailCount++;

            string zoneName = "";
            var zonerow = _reportData.ZoneRows.Find(p => p.ID == _rowNumber);
            if (zonerow != null)
            {
                zoneName = zonerow.DistintID;
            }

            // The name is a fixed prefix plus the zone row's DistintID; when no zone row matches,
            // only the prefix is used.
            string resultName = StringResources.ReportStringTable.Get(30604) + zoneName;
            AddAttribute(xdata, StringResources.ReportStringTable.Get(16940), resultName);
            // The top is the current running offset. Data bands do not add to SumZoneHeight
            // themselves; only their header and footer bands do.
            AddAttribute(xdata, StringResources.ReportStringTable.Get(36704), SumZoneHeight);
            AddAttribute(xdata, StringResources.ReportStringTable.Get(36714), _reportData.ReportWidth);
            AddAttribute(xdata, StringResources.ReportStringTable.Get(36728), rowHeight);

            AddAttribute(xdata, StringResources.ReportStringTable.Get(36744), true);


            // Without a zone for the start row, only the basic attributes are written, no cells
            // are emitted and rowNumber stays unchanged.
            if (zoneInfo != null)
            {
                // Each of these three zone flags writes its attribute only when it is set; a false
                // flag writes nothing rather than false.
                if (zoneInfo.从新页开始)
                {
                    AddAttribute(xdata, StringResources.ReportStringTable.Get(36762), true);
                }
                if (zoneInfo.允许跨页断行)
                {
                    AddAttribute(xdata, StringResources.ReportStringTable.Get(36790), true);
                }
                if (zoneInfo.子项明细为空)
                {
                    AddAttribute(xdata, StringResources.ReportStringTable.Get(36810), true);
                }

                AddAttribute(xdata, StringResources.ReportStringTable.Get(36850), zoneInfo.SourceName);

                // The key joins SourceName and SourceNameXh. The first band written for a key
                // keeps it, so a later band on the same source does not replace the name that
                // aggregates will use.
                var mainConnstaintName = zoneInfo.SourceName + zoneInfo.SourceNameXh;

                if (!dataBandNames.ContainsKey(mainConnstaintName))
                {
                    dataBandNames.Add(mainConnstaintName, resultName);
                }
                // GetFilterExpression returns an empty string for a null filter, so a zone without
                // a filter still gets the attribute, with empty text.
                AddAttribute(xdata, StringResources.ReportStringTable.Get(35516), GetFilterExpression(zoneInfo?.dataFilter));
                // The header band becomes a child of this data band, and its height raises
                // SumZoneHeight before the rows and child bands below are written.
                if (zoneInfo.IsHeadRow)
                {
                    var findRowIndex = _reportData.ZoneRows.Find(p => p.Zone?.ID == zoneInfo.ID && p.ZoneType == ZoneType.HeadRow);
                    AddHeaderBand(xdata, currentWorksheet, findRowIndex.ID);
                }
                // When 数据区不显示 is set, the zone's rows are not emitted and the height attribute
                // written earlier is removed. The option value then decides the flag attribute: an
                // empty value or the first option writes false, the second option writes true, and
                // any other value writes nothing.
                if (zoneInfo.数据区不显示)
                {
                    xdata.Attribute(StringResources.ReportStringTable.Get(36728)).Remove();
                    if (string.IsNullOrEmpty(zoneInfo.数据区不显示选项) || zoneInfo.数据区不显示选项 == StringResources.ReportStringTable.Get(34482))
                    {
                        AddAttribute(xdata, StringResources.ReportStringTable.Get(36874), false);
                    }
                    else if (zoneInfo.数据区不显示选项 == StringResources.ReportStringTable.Get(35052))
                    {
                        AddAttribute(xdata, StringResources.ReportStringTable.Get(36874), true);
                    }
                }
                else
                {
                    // Emits the start row and each following row whose column 0 is empty, and
                    // moves rowNumber to the last such row.
                    AddRowsUntilNextLabel(xdata, currentWorksheet, ref rowNumber);
                    if (zoneInfo.数据源为空标题显示)
                    {
                        AddAttribute(xdata, StringResources.ReportStringTable.Get(36874), true);
                    }
                }
                // Looks up the start zone row again in order to walk its ChildRow list. Children
                // are sorted by the sheet row of their zone row, so they nest in the order they
                // appear on the sheet; a child with no zone row gets a null key, which OrderBy
                // puts first.
                var findRowIndex2 = _reportData.ZoneRows.Find(p => p.ID == _rowNumber);
                if (findRowIndex2 != null)
                {
                    foreach (Zone zone in findRowIndex2.Zone.ChildRow.OrderBy(p => _reportData.ZoneRows.Find(x => x.Zone.ID == p.ID)?.ID))
                    {
                        var findRowIndex = _reportData.ZoneRows.Find(p => p.Zone?.ID == zone.ID && p.ZoneType == ZoneType.MainRow);
                        if (findRowIndex != null)
                        {
                            // Each child moves rowNumber to its own MainRow and the recursive call
                            // advances it further, so after the loop rowNumber points at the end
                            // of the last child's block.
                            rowNumber = findRowIndex.ID;
                            AddDataBand(findRowIndex, xdata, currentWorksheet, ref rowNumber);
                        }
                    }
                }
                // The footer row is found with FirstOrDefault. When there is one, rowNumber moves
                // to it and AddFooterBand advances it to the last footer row, which becomes the
                // position handed back to the caller.
                if (zoneInfo.IsFootRow)
                {
                    var findRowIndex = _reportData.ZoneRows.FirstOrDefault(p => p.Zone?.ID == zoneInfo.ID && p.ZoneType == ZoneType.FootRow);
                    if (findRowIndex != null)
                    {
                        rowNumber = findRowIndex.ID;
                        AddFooterBand(xdata, zoneInfo, currentWorksheet, ref rowNumber);
                    }
                }
            }
        }

        /// <summary>
        /// Writes a table band whose cells come from the PageHeaderRow rows of the zone at the
        /// marker row, not from the rows that follow the marker. Its height is the sum of those
        /// rows. rowNumber moves to the last one found so the main loop skips past it; with no such
        /// rows the height is 0 and rowNumber stays at the marker.
        /// </summary>
        private void AddTableBand(XElement reportPage, unvell.ReoGrid.Worksheet currentWorksheet, ref int rowNumber)
        {
            int _rowNumber = rowNumber;
            ushort addheight = 0;
            XElement xdata = AddChildElement(reportPage, StringResources.ReportStringTable.Get(36922));
            tableCount++;
            AddAttribute(xdata, StringResources.ReportStringTable.Get(16940), StringResources.ReportStringTable.Get(36958) + tableCount);
            AddAttribute(xdata, StringResources.ReportStringTable.Get(36714), _reportData.ReportWidth);

            AddAttribute(xdata, StringResources.ReportStringTable.Get(36744), true);
            Zone zoneInfo = _reportData.ZoneRows.Find(p => p.ID == _rowNumber)?.Zone;

            if (zoneInfo != null)
            {
                if (zoneInfo.允许跨页断行)
                {
                    AddAttribute(xdata, StringResources.ReportStringTable.Get(36790), true);
                }
                // Rows are matched by their zone and row type, not by position, so they can be
                // anywhere in the sheet; they are visited in ZoneRows order.
                List<ZoneRow> zoneRowTablePageHeader = _reportData.ZoneRows.Where(p => p.Zone?.ID == zoneInfo.ID && p.ZoneType == ZoneType.PageHeaderRow).ToList();
                foreach (var firstRow in zoneRowTablePageHeader)
                {
                    AddRowCells(xdata, currentWorksheet, firstRow.ID);
                    // ushort += compiles with an implicit narrowing cast, and in the default
                    // unchecked context the sum wraps past 65535.
                    addheight += currentWorksheet.GetRowHeight(firstRow.ID);
                    rowNumber = firstRow.ID;
                }
                AddAttribute(xdata, StringResources.ReportStringTable.Get(36728), (double)addheight);

            }
        }

        /// <summary>
        /// Same pattern as AddTableBand, but it collects the zone's PageRow rows into a data-info
        /// band named with dataInfoCount.
        /// </summary>
        private void AddDataInfoBand(XElement reportPage, unvell.ReoGrid.Worksheet currentWorksheet, ref int rowNumber)
        {
            int rownum = rowNumber;
            ushort addheight = 0;
            XElement xdata = AddChildElement(reportPage, StringResources.ReportStringTable.Get(36986));
            dataInfoCount++;
            AddAttribute(xdata, StringResources.ReportStringTable.Get(16940), StringResources.ReportStringTable.Get(37022) + dataInfoCount);
            AddAttribute(xdata, StringResources.ReportStringTable.Get(36714), _reportData.ReportWidth);

            AddAttribute(xdata, StringResources.ReportStringTable.Get(36744), true);

            Zone zoneInfo = _reportData.ZoneRows.Find(p => p.ID == rownum)?.Zone;

            if (zoneInfo != null)
            {
                if (zoneInfo.允许跨页断行)
                {
                    AddAttribute(xdata, StringResources.ReportStringTable.Get(36790), true);
                }
                List<ZoneRow> zoneRowTablePageHeader = _reportData.ZoneRows.Where(p => p.Zone?.ID == zoneInfo.ID && p.ZoneType == ZoneType.PageRow).ToList();
                foreach (var firstRow in zoneRowTablePageHeader)
                {
                    AddRowCells(xdata, currentWorksheet, firstRow.ID);

                    addheight += currentWorksheet.GetRowHeight(firstRow.ID);
                    rowNumber = firstRow.ID;
                }
                AddAttribute(xdata, StringResources.ReportStringTable.Get(36728), (double)addheight);

            }
        }
        /// <summary>
        /// Same pattern for the zone's TableRow rows, but rowNumber is not advanced here, so the
        /// main loop resumes at the row right after the marker.
        /// </summary>
        private void AddHdfTableBand(XElement reportPage, unvell.ReoGrid.Worksheet currentWorksheet, ref int rowNumber)
        {
            int rownum = rowNumber;
            ushort addheight = 0;
            XElement xdata = AddChildElement(reportPage, StringResources.ReportStringTable.Get(37050));
            HDFtableCount++;
            AddAttribute(xdata, StringResources.ReportStringTable.Get(16940), StringResources.ReportStringTable.Get(37088) + HDFtableCount);
            AddAttribute(xdata, StringResources.ReportStringTable.Get(36714), _reportData.ReportWidth);

            AddAttribute(xdata, StringResources.ReportStringTable.Get(36744), true);
            Zone zoneInfo = _reportData.ZoneRows.Find(p => p.ID == rownum)?.Zone;

            if (zoneInfo != null)
            {
                if (zoneInfo.允许跨页断行)
                {
                    AddAttribute(xdata, StringResources.ReportStringTable.Get(36790), true);
                }
                List<ZoneRow> zoneRowTableTableRow = _reportData.ZoneRows.Where(p => p.Zone?.ID == zoneInfo.ID && p.ZoneType == ZoneType.TableRow).ToList();
                foreach (var firstRow in zoneRowTableTableRow)
                {
                    AddRowCells(xdata, currentWorksheet, firstRow.ID);

                    addheight += currentWorksheet.GetRowHeight(firstRow.ID);
                }
                AddAttribute(xdata, StringResources.ReportStringTable.Get(36728), (double)addheight);

            }
        }

        /// <summary>
        /// Writes a header band inside the data band from all HeadRow rows of the zone that owns
        /// rowNumber. Its top is SumZoneHeight as it stands before the call. Afterwards
        /// SumZoneHeight grows by the summed height plus the setter's 4, even when no zone is found
        /// and the sum is 0.
        /// </summary>
        private void AddHeaderBand(XElement xdata, unvell.ReoGrid.Worksheet currentWorksheet, int rowNumber)
        {
            int _rowNumber = rowNumber;
            ushort addheight = 0;
            XElement xdata2 = AddChildElement(xdata, StringResources.ReportStringTable.Get(37118));
            headerCount++;
            AddAttribute(xdata2, StringResources.ReportStringTable.Get(16940), StringResources.ReportStringTable.Get(37150) + headerCount);
            AddAttribute(xdata2, StringResources.ReportStringTable.Get(36704), SumZoneHeight);


            AddAttribute(xdata2, StringResources.ReportStringTable.Get(36714), _reportData.ReportWidth);

            AddAttribute(xdata2, StringResources.ReportStringTable.Get(36744), true);
            Zone zoneInfo = _reportData.ZoneRows.Find(p => p.ID == _rowNumber)?.Zone;

            if (zoneInfo != null)
            {
                if (zoneInfo.允许跨页断行)
                {
                    AddAttribute(xdata2, StringResources.ReportStringTable.Get(36790), true);
                }
                // 标题每页显示 sets a flag attribute; AddFooterBand uses the same attribute key for
                // 脚注每页显示.
                if (zoneInfo.标题每页显示)
                {
                    AddAttribute(xdata2, StringResources.ReportStringTable.Get(37174), true);
                }
                List<ZoneRow> zoneRowTableHeadRow = _reportData.ZoneRows.Where(p => p.Zone?.ID == zoneInfo.ID && p.ZoneType == ZoneType.HeadRow).ToList();
                foreach (var firstRow in zoneRowTableHeadRow)
                {
                    AddRowCells(xdata2, currentWorksheet, firstRow.ID);

                    addheight += currentWorksheet.GetRowHeight(firstRow.ID);
                }
                AddAttribute(xdata2, StringResources.ReportStringTable.Get(36728), (double)addheight);
            }
            SumZoneHeight += addheight;
        }

        /// <summary>
        /// Works like AddHeaderBand but for FootRow rows. It names the band with the zone's
        /// DistintID, looks the zone up again from rowNumber, and moves rowNumber to the last
        /// footer row. SumZoneHeight again grows by the footer height plus 4.
        /// </summary>
        private void AddFooterBand(XElement xdata, Zone zoneInfo, unvell.ReoGrid.Worksheet currentWorksheet, ref int rowNumber)
        {
            int _rowNumber = rowNumber;
            ushort addheight = 0;
            XElement FooterBand = AddChildElement(xdata, StringResources.ReportStringTable.Get(37212));
            footerCount++;
            AddAttribute(FooterBand, StringResources.ReportStringTable.Get(16940), StringResources.ReportStringTable.Get(30470) + zoneInfo.DistintID);
            AddAttribute(FooterBand, StringResources.ReportStringTable.Get(36704), SumZoneHeight);


            AddAttribute(FooterBand, StringResources.ReportStringTable.Get(36714), _reportData.ReportWidth);

            AddAttribute(FooterBand, StringResources.ReportStringTable.Get(36744), true);
            Zone zoneInfo2 = _reportData.ZoneRows.Find(p => p.ID == _rowNumber)?.Zone;
            if (zoneInfo2 != null)
            {
                if (zoneInfo2.允许跨页断行)
                {
                    AddAttribute(FooterBand, StringResources.ReportStringTable.Get(36790), true);
                }
                if (zoneInfo2.脚注每页显示)
                {
                    AddAttribute(FooterBand, StringResources.ReportStringTable.Get(37174), true);
                }
                List<ZoneRow> zoneRowsFooter = _reportData.ZoneRows.Where(p => p.Zone?.ID == zoneInfo2.ID && p.ZoneType == ZoneType.FootRow).ToList();
                foreach (var firstRow in zoneRowsFooter)
                {
                    AddRowCells(FooterBand, currentWorksheet, firstRow.ID);

                    addheight += currentWorksheet.GetRowHeight(firstRow.ID);
                    rowNumber = firstRow.ID;
                }
                AddAttribute(FooterBand, StringResources.ReportStringTable.Get(36728), (double)addheight);

            }
            SumZoneHeight += addheight;
        }

        /// <summary>
        /// Emits the cells of rowNumber, then recurses while the next row exists and its column 0
        /// is empty, so rowNumber ends on the last emitted row. Example: with a marker at row 5,
        /// blank labels at rows 6 and 7, and a marker at row 8, rows 5, 6 and 7 are emitted and
        /// rowNumber ends at 7. zonetype and zoneHeight reach every row unchanged.
        /// </summary>
        private void AddRowsUntilNextLabel(XElement xdata, unvell.ReoGrid.Worksheet currentWorksheet, ref int rowNumber, string zonetype = "", double zoneHeight = 0)
        {
            AddRowCells(xdata, currentWorksheet, rowNumber, zonetype, zoneHeight);
            // RowCount - 1 is the last valid row index, so the recursion stops at the end of the
            // sheet.
            if (currentWorksheet.RowCount - 1 >= rowNumber + 1)
            {
                string nextLabel = (currentWorksheet.GetCellData(rowNumber + 1, 0) ?? "").ToString();
                if (string.IsNullOrEmpty(nextLabel))
                {
                    rowNumber = rowNumber + 1;
                    AddRowsUntilNextLabel(xdata, currentWorksheet, ref rowNumber, zonetype, zoneHeight);
                }
            }
        }

        /// <summary>
        /// Adds one child band of blank text objects, FillRowHeight tall, spanning columns 1 to
        /// ColumnCount - 1. It goes into the first data-info band on the page; failing that, the
        /// first HDF table band; failing that, a new data-info band placed at SumZoneHeight. The
        /// last column's border string is copied from the last text element of the last data band.
        /// </summary>
        private void AddFillRows(XElement reportPage, unvell.ReoGrid.Worksheet currentWorksheet)
        {
            int height = this._reportData.FillRowHeight;
            string lines = string.Empty;
            // The last text element of the last data band on the page. When there is none, lines
            // stays empty.
            var columnHeader = reportPage.Elements(StringResources.ReportStringTable.Get(36684)).LastOrDefault()?.Elements(StringResources.ReportStringTable.Get(37244)).LastOrDefault();
            if (columnHeader != null)
            {
                lines = columnHeader.Attribute(StringResources.ReportStringTable.Get(37268)).Value;
            }

            // Lays out one text object per sheet column starting at 1, with Left as the running
            // sum of the earlier widths: widths 80, 60 and 100 give lefts of 0, 80 and 140.
            Action<XElement> actText = (XElement xChildBand) =>
            {
                double Left = 0;
                double Width = 0;
                for (int j = 1; j < currentWorksheet.ColumnCount; j++)
                {
                    Width = currentWorksheet.GetColumnWidth(j);
                    XElement xElement3 = base.AddChildElement(xChildBand, StringResources.ReportStringTable.Get(37244));
                    this.textCount++;
                    base.AddAttribute(xElement3, StringResources.ReportStringTable.Get(16940), StringResources.ReportStringTable.Get(1492) + this.textCount);
                    base.AddAttribute(xElement3, StringResources.ReportStringTable.Get(37382), Left);
                    Left += Width;
                    base.AddAttribute(xElement3, StringResources.ReportStringTable.Get(36714), Width);
                    base.AddAttribute(xElement3, StringResources.ReportStringTable.Get(36728), height);
                    base.AddAttribute(xElement3, StringResources.ReportStringTable.Get(1492), "");
                    base.AddAttribute(xElement3, StringResources.ReportStringTable.Get(36744), true);
                    // Only the rightmost cell takes the copied border. The others use the same
                    // table entry that GetBorderPositionText returns for BorderPositions.All.
                    if (j == currentWorksheet.ColumnCount - 1)
                    {
                        base.AddAttribute(xElement3, StringResources.ReportStringTable.Get(37268), lines);
                    }
                    else
                    {
                        base.AddAttribute(xElement3, StringResources.ReportStringTable.Get(37268), StringResources.ReportStringTable.Get(6164));
                    }
                }
            };

            // Creates the child band with the fill height and an extra flag attribute, then fills
            // it through actText. childCount and textCount keep counting from the values already
            // used on the page.
            Func<XElement, XElement> addChildBand = delegate (XElement xColumnFooterBand)
            {
                XElement xElement = base.AddChildElement(xColumnFooterBand, StringResources.ReportStringTable.Get(38332));
                this.childCount++;
                base.AddAttribute(xElement, StringResources.ReportStringTable.Get(16940), StringResources.ReportStringTable.Get(38354) + this.childCount);
                base.AddAttribute(xElement, StringResources.ReportStringTable.Get(36714), this._reportData.ReportWidth);
                base.AddAttribute(xElement, StringResources.ReportStringTable.Get(36728), height);
                base.AddAttribute(xElement, StringResources.ReportStringTable.Get(36744), true);
                base.AddAttribute(xElement, StringResources.ReportStringTable.Get(39394), true);
                actText(xElement);
                return xElement;
            };

            // XContainer.Element returns the first matching child, so only the first data-info
            // band receives the fill band.
            if (reportPage.Element(StringResources.ReportStringTable.Get(36986)) != null)
            {
                XElement xChildBand = reportPage.Element(StringResources.ReportStringTable.Get(36986));
                addChildBand(xChildBand);
            }
            else if (reportPage.Element(StringResources.ReportStringTable.Get(37050)) != null)
            {
                XElement xDetailBand = reportPage.Element(StringResources.ReportStringTable.Get(37050));
                addChildBand(xDetailBand);
            }
            else
            {
                XElement xChildBand = this.AddChildElement(reportPage, StringResources.ReportStringTable.Get(36986));
                this.dataInfoCount++;
                base.AddAttribute(xChildBand, StringResources.ReportStringTable.Get(16940), StringResources.ReportStringTable.Get(37022) + this.dataInfoCount);
                base.AddAttribute(xChildBand, StringResources.ReportStringTable.Get(36714), this._reportData.ReportWidth);
                base.AddAttribute(xChildBand, StringResources.ReportStringTable.Get(36704), this.SumZoneHeight);
                base.AddAttribute(xChildBand, StringResources.ReportStringTable.Get(36744), true);
                addChildBand(xChildBand);
            }
        }

        /// <summary>
        /// Uses the same recursion as AddRowsUntilNextLabel, but each emitted row also raises
        /// SumZoneHeight by its height plus the setter's 4; with rows of 20 and 25 the offset grows
        /// by 53. zoneHeight is passed on to the recursive calls but not to AddRowCells.
        /// </summary>
        private void AddRowsWithHeight(XElement xdata, unvell.ReoGrid.Worksheet currentWorksheet, bool canGrow, ref int rowNumber, double zoneHeight = 0)
        {

            var rowHeight = currentWorksheet.GetRowHeight(rowNumber);

            AddRowCells(xdata, currentWorksheet, rowNumber);


            SumZoneHeight += rowHeight;

            if (currentWorksheet.RowCount - 1 >= rowNumber + 1)
            {
                /// 得到下一行第一列单元格
                string nextLabel = (currentWorksheet.GetCellData(rowNumber + 1, 0) ?? "").ToString();
                /// 如果为空，就会判断子集明细行
                if (string.IsNullOrEmpty(nextLabel))
                {
                    rowNumber = rowNumber + 1;
                    AddRowsWithHeight(xdata, currentWorksheet, canGrow, ref rowNumber, zoneHeight);
                }

            }
        }

        /// <summary>
        /// In expression mode it returns the raw expression. Otherwise it joins the Value of each
        /// checked filter, each followed by a connector chosen by FilterIsAnd, applies two
        /// token-for-connector replacements, and removes the last two characters when the text ends
        /// with the connector. A null filter, or one with no checked filters, yields an empty
        /// string.
        /// </summary>
        private string GetFilterExpression(CxModel.DataFilter text)
        {
            string result = "";
            if (text != null)
            {
                if (text.UseExpresstionMode)
                {
                    result = text.Expresstion;
                }
                else
                {
                    string ch = StringResources.ReportStringTable.Get(37296);
                    if (text.FilterIsAnd)
                    {
                        ch = StringResources.ReportStringTable.Get(37304);
                    }
                    string dataFilter = "";

                    foreach (CxModel.Filter f in text.Filters)
                    {
                        if (f.IsChecked)
                        {
                            dataFilter = dataFilter + f.Value + ch;
                        }
                    }
                    // These replacements run on the joined text, so they also rewrite matching
                    // tokens inside the filter values themselves.
                    if (dataFilter.Contains(StringResources.ReportStringTable.Get(37312)))
                    {
                        dataFilter = dataFilter.Replace(StringResources.ReportStringTable.Get(37312), StringResources.ReportStringTable.Get(37304));
                    }
                    if (dataFilter.Contains(StringResources.ReportStringTable.Get(37322)))
                    {
                        dataFilter = dataFilter.Replace(StringResources.ReportStringTable.Get(37322), StringResources.ReportStringTable.Get(37296));
                    }
                    if (dataFilter.EndsWith(ch))
                    {
                        result = dataFilter.Remove(dataFilter.Length - 2, 2);
                    }
                    else
                    {
                        result = dataFilter;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 添加数据带和列属性
        /// </summary>
        /// <param name="band"></param>
        /// <param name="rowNumber"></param>
        private void AddRowCells(XElement band, unvell.ReoGrid.Worksheet currentWorksheet, int rowNumber, string zonetype = "", double zoneHeight = 0)
        {

            // Emits the cells of one sheet row as text objects into band, from column 1 on. The
            // grow flags come from TopRows for the two top-band markers, from FootRows for the
            // footer marker, and from ZoneRows otherwise, matched by row index. X starts at 0 and
            // advances by each cell's width; Y is the column-0 merge offset plus zoneHeight.
            int _rowNumber = rowNumber;
            bool canGrow = false;
            bool growToBottom = false;
            if (zonetype == StringResources.ReportStringTable.Get(24936) || zonetype == StringResources.ReportStringTable.Get(24944))
            {
                var zoneRowLable = _reportData.TopRows.Find(p => p.ID == _rowNumber);
                canGrow = zoneRowLable.自动扩大;
                growToBottom = zoneRowLable.填充至底部;
            }
            else if (zonetype == StringResources.ReportStringTable.Get(37330))
            {

                var zoneRowLable = _reportData.FootRows.Find(p => p.ID == _rowNumber);
                canGrow = zoneRowLable.自动扩大;
                growToBottom = zoneRowLable.填充至底部;
            }
            else
            {
                var zoneRowLable = _reportData.ZoneRows.Find(p => p.ID == _rowNumber);
                canGrow = zoneRowLable.自动扩大;
                growToBottom = zoneRowLable.填充至底部;
            }


            // Example: row 6 inside a column-0 merge that starts at row 4, with rows of 20, plus a
            // zoneHeight of 50, gives y = 40 + 50 = 90.
            double yheight = GetMergedOffsetHeight(currentWorksheet, _rowNumber) + zoneHeight;

            double rowheight = currentWorksheet.GetRowHeight(_rowNumber);
            double xwidth = 0;
            for (int column = 1; column < currentWorksheet.ColumnCount; column++)
            {
                // A vertical merge makes the text as tall as all merged rows: a cell merged over
                // rows 3 to 5 with heights 20, 20 and 30 gets 70. rowheight is set again for each
                // column, so one column's merge does not carry over to the next.
                var mergedRange = currentWorksheet.CheckMergedRange(RangePosition.FromCellPosition(_rowNumber, column, _rowNumber, column));

                if (mergedRange.EndRow > mergedRange.Row)
                {
                    rowheight = 0;
                    for (int i = mergedRange.Row; i < mergedRange.EndRow + 1; i++)
                    {
                        rowheight += currentWorksheet.GetRowHeight(i);
                    }
                }
                else
                {
                    rowheight = currentWorksheet.GetRowHeight(_rowNumber);
                }

                unvell.ReoGrid.Cell cell = currentWorksheet.GetCell(_rowNumber, column);
                if (cell == null)
                {
                    // Writing empty data makes the worksheet create the cell, so it can then be
                    // read for its style, margins and borders.
                    currentWorksheet.SetCellData(_rowNumber, column, "");
                    cell = currentWorksheet.GetCell(_rowNumber, column);
                }
                if (cell != null)
                {

                    // A horizontal merge widens the text to the columns it spans and moves the
                    // loop past them: a colspan of 3 at column 2 with widths 50, 60 and 70 gives
                    // 180, column becomes 4, and the loop's increment moves on to 5.
                    int secWidth = currentWorksheet.GetColumnWidth(column);
                    /// 容错处理，如果当前是合并列，就获取合并列的宽度
                    if (cell.IsMergedCell && currentWorksheet.IsValidCell(_rowNumber, column))
                    {
                        secWidth = 0;
                        var count = cell.GetColspan();
                        for (int i = 0; i < count; i++)
                        {
                            secWidth += currentWorksheet.GetColumnWidth(column + i);
                        }

                        column = column + count - 1;
                    }


                    // Covered parts of a merge are not emitted, but their width still advances x
                    // so that later cells stay in line.
                    if (!cell.IsValidCell)
                    {
                        xwidth += secWidth;
                        continue;
                    }

                    string cellText = string.Empty;
                    if (!string.IsNullOrEmpty(cell.DisplayText))
                    {
                        // Only DisplayText is looked at; an empty display text leaves cellText
                        // empty.
                        cellText = cell.DisplayText.Replace(StringResources.ReportStringTable.Get(37338), ""); ///不知道为什么有这种空格
                    }

                    // A cell containing this marker sets _skipScript, writes a single element of a
                    // different kind (named with textCount, which is not incremented), and
                    // returns, so no later columns of this row are emitted.
                    if (cellText.Contains(StringResources.ReportStringTable.Get(37344)))
                    {
                        _skipScript = true;
                        XElement xColumnHeader = this.AddChildElement(band, StringResources.ReportStringTable.Get(37358));
                        this.AddAttribute(xColumnHeader, StringResources.ReportStringTable.Get(16940), StringResources.ReportStringTable.Get(1492) + textCount);
                        this.AddAttribute(xColumnHeader, StringResources.ReportStringTable.Get(37382), xwidth);
                        if (yheight > 0)
                        {
                            this.AddAttribute(xColumnHeader, StringResources.ReportStringTable.Get(36704), yheight);
                        }

                        this.AddAttribute(xColumnHeader, StringResources.ReportStringTable.Get(36714), secWidth);

                        this.AddAttribute(xColumnHeader, StringResources.ReportStringTable.Get(36728), rowheight);
                        // Borders are read over the whole merged range of the cell, so a merged
                        // cell reports the outer borders of its block.
                        var nonUniformPos = currentWorksheet.GetRangeBorders(currentWorksheet.CheckMergedRange(cell.PositionAsRange),
                            BorderPositions.All, true);
                        this.AddAttribute(xColumnHeader, StringResources.ReportStringTable.Get(37268), GetBorderLines(nonUniformPos));
                        this.AddAttribute(xColumnHeader, StringResources.ReportStringTable.Get(36744), StringResources.ReportStringTable.Get(37394));
                        this.AddAttribute(xColumnHeader, StringResources.ReportStringTable.Get(1492), cellText.Replace(StringResources.ReportStringTable.Get(37344), ""));
                        this.AddAttribute(xColumnHeader, StringResources.ReportStringTable.Get(37406), cellText.Replace(StringResources.ReportStringTable.Get(37344), "").Replace(StringResources.ReportStringTable.Get(37430), "").Replace(StringResources.ReportStringTable.Get(37436), ""));
                        return;
                    }
                    else
                    {
                        XElement textObject = this.AddChildElement(band, StringResources.ReportStringTable.Get(37244));
                        ///字段数量
                        this.textCount++;
                        this.AddAttribute(textObject, StringResources.ReportStringTable.Get(16940), StringResources.ReportStringTable.Get(1492) + textCount);
                        // With CustomMargin the box is inset by the margins, while the running x
                        // still advances by the full cell width: x 100, secWidth 80, left margin 2
                        // and right margin 3 give a left of 102, a width of 75, and a start of 180
                        // for the next cell.
                        var xh = xwidth;
                        if (cell.CustomMargin)
                        {
                            xh += cell.LeftMargin;
                        }
                        this.AddAttribute(textObject, StringResources.ReportStringTable.Get(37382), xh);
                        ///设置X坐标
                        xwidth += secWidth;
                        ///设置Y坐标
                        var ys = yheight;
                        if (cell.CustomMargin)
                        {
                            ys += cell.TopMargin;
                        }
                        // Top is written only when it is positive, so a cell with no offset and no
                        // top margin gets no top attribute.
                        if (ys > 0)
                        {
                            this.AddAttribute(textObject, StringResources.ReportStringTable.Get(36704), ys);
                        }
                        ///设置宽度
                        double zhk = secWidth;
                        if (cell.CustomMargin)
                        {
                            zhk = zhk - cell.LeftMargin - cell.RightMargin;
                        }
                        this.AddAttribute(textObject, StringResources.ReportStringTable.Get(36714), zhk);
                        ///设置高度
                        var ks = rowheight;
                        if (cell.CustomMargin)
                        {
                            ks = ks - cell.TopMargin - cell.BottomMargin;
                        }

                        this.AddAttribute(textObject, StringResources.ReportStringTable.Get(36728), ks);

                        var nonUniformPos = currentWorksheet.GetRangeBorders(currentWorksheet.CheckMergedRange(cell.PositionAsRange),
                            BorderPositions.All, true);
                        this.AddAttribute(textObject, StringResources.ReportStringTable.Get(37268), GetBorderLines(nonUniformPos));


                        SetCellText(textObject, cell);
                        // The per-cell ForbidToGrow and ForbidToGrowBottom flags can only switch
                        // off the row's grow settings; they never switch them on.
                        bool cellCanGrow = canGrow;
                        if (cell.ForbidToGrow)
                        {
                            cellCanGrow = false;
                        }
                        bool cellGrowToBottom = growToBottom;
                        if (cell.ForbidToGrowBottom)
                        {
                            cellGrowToBottom = false;
                        }
                        this.AddAttribute(textObject, StringResources.ReportStringTable.Get(36744), cellCanGrow);
                        this.AddAttribute(textObject, StringResources.ReportStringTable.Get(37442), cellGrowToBottom);
                        // HideZeros is a report-wide setting that is repeated on each text object.
                        this.AddAttribute(textObject, StringResources.ReportStringTable.Get(37470), _reportData.HideZeros);

                        this.AddAttribute(textObject, StringResources.ReportStringTable.Get(37492), "");
                        ///如果存在自定的填充范围的标记，就根据标记进行处理
                        if (cell.CustomPadding)
                        {

                            // Padding is written only for cells with CustomPadding; the empty
                            // attribute just above is written for every text object.
                            this.AddAttribute(textObject, StringResources.ReportStringTable.Get(37522), cell.GetCellPadding());
                        }
                        this.AddAttribute(textObject, StringResources.ReportStringTable.Get(37540), cell.AutoFillTotalPages);
                        this.AddAttribute(textObject, StringResources.ReportStringTable.Get(37580), cell.Json);
                        this.AddAttribute(textObject, StringResources.ReportStringTable.Get(37592), GetHorizontalAlignment(cell));
                        this.AddAttribute(textObject, StringResources.ReportStringTable.Get(37614), GetVerticalAlignment(cell));
                        // The font text is the font name, a separator, the size and a suffix.
                        // Bold, underline and italic then add their entries in that order, and
                        // trailing commas are trimmed before the style part is appended.
                        var fontText = cell.Style.FontName + StringResources.ReportStringTable.Get(37636) + cell.Style.FontSize + StringResources.ReportStringTable.Get(37644);
                        string fontStyle = string.Empty;
                        if (cell.Style.Bold)
                        {
                            fontStyle += StringResources.ReportStringTable.Get(37652);
                        }
                        if (cell.Style.Underline)
                        {
                            fontStyle += StringResources.ReportStringTable.Get(37666);
                        }
                        if (cell.Style.Italic)
                        {
                            fontStyle += StringResources.ReportStringTable.Get(37690);
                        }
                        if (!string.IsNullOrEmpty(fontStyle))
                        {
                            fontText += StringResources.ReportStringTable.Get(37708) + fontStyle.TrimEnd(',');
                        }

                        this.AddAttribute(textObject, StringResources.ReportStringTable.Get(18826), fontText);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the text attribute. An empty display text writes an empty value and returns
        /// before anything else, including the ETable substitution, so a pending substitution waits
        /// for the next cell that has text.
        /// </summary>
        private void SetCellText(XElement textObject, unvell.ReoGrid.Cell cell)
        {
            string text = string.Empty;
            if (string.IsNullOrEmpty(cell.DisplayText))
            {
                this.AddAttribute(textObject, StringResources.ReportStringTable.Get(1492), text);
                return;
            }
            text = cell.DisplayText;
            // For date cells, DataFormatArgs is cast to DateTimeFormatArgs and the format string
            // itself is rewritten: recognized tokens are replaced by formatted pieces built from
            // the display text, one token is deleted, and the rewritten format becomes the text.
            if (cell.DataFormat == CellDataFormatFlag.DateTime)
            {
                DateTimeDataFormatter.DateTimeFormatArgs dateTimeFormatArgs = (DateTimeDataFormatter.DateTimeFormatArgs)cell.DataFormatArgs;
                string format = dateTimeFormatArgs.Format;
                format = format.Replace(StringResources.ReportStringTable.Get(37728), string.Format(StringResources.ReportStringTable.Get(37740), text));
                format = format.Replace(StringResources.ReportStringTable.Get(37770), string.Format(StringResources.ReportStringTable.Get(37776), text));
                format = format.Replace(StringResources.ReportStringTable.Get(37808), string.Format(StringResources.ReportStringTable.Get(37814), text));
                format = format.Replace(StringResources.ReportStringTable.Get(37842), "");
                if (format.Contains(StringResources.ReportStringTable.Get(37848)))
                {
                    format = format.Replace(StringResources.ReportStringTable.Get(37848), string.Format(StringResources.ReportStringTable.Get(37854), text));
                }
                if (format.Contains(StringResources.ReportStringTable.Get(37884)))
                {
                    format = format.Replace(StringResources.ReportStringTable.Get(37884), string.Format(StringResources.ReportStringTable.Get(37854), text));
                }
                if (format.Contains(StringResources.ReportStringTable.Get(37892)))
                {
                    format = format.Replace(StringResources.ReportStringTable.Get(37892), string.Format(StringResources.ReportStringTable.Get(37900), text));
                }
                if (format.Contains(StringResources.ReportStringTable.Get(37934)))
                {
                    format = format.Replace(StringResources.ReportStringTable.Get(37934), string.Format(StringResources.ReportStringTable.Get(37942), text));
                }
                text = format;
            }
            // ETable is set by ParseAggregateLabel after it rewrites a label into hdfSource. The
            // next cell written with text gets hdfSource instead of its own text, wrapped in
            // delimiters when hdfSource contains any of four entries, and the flag is then cleared
            // so only that one cell is replaced.
            if (this.ETable)
            {
                if (this.hdfSource.Contains(StringResources.ReportStringTable.Get(36484))
                    || this.hdfSource.Contains(StringResources.ReportStringTable.Get(36478)) || this.hdfSource.Contains(StringResources.ReportStringTable.Get(37976))
                    || this.hdfSource.Contains(StringResources.ReportStringTable.Get(37982)))
                {
                    text = StringResources.ReportStringTable.Get(37430) + this.hdfSource + StringResources.ReportStringTable.Get(37436);
                }
                else
                {
                    text = this.hdfSource;
                }
                this.ETable = false;
            }

            this.AddAttribute(textObject, StringResources.ReportStringTable.Get(1492), text);
        }

        /// <summary>
        /// A null count returns s unchanged and an empty s returns an empty string. Otherwise a
        /// fixed entry is repeated j times (zero times for 0 or a negative count), and s is wrapped
        /// between fixed opening, middle and closing entries.
        /// </summary>
        private string WrapWithIndent(string s, short? j)
        {
            if (!j.HasValue)
            {
                return s;
            }
            if (string.IsNullOrEmpty(s))
            {
                return "";
            }
            string addStr = "";
            for (int i = 0; i < (int)j; i++)
            {
                addStr += StringResources.ReportStringTable.Get(19224);
            }
            return StringResources.ReportStringTable.Get(37988) + addStr + StringResources.ReportStringTable.Get(38020) + s + StringResources.ReportStringTable.Get(38030);
        }

        /// <summary>
        /// Returns how far rowNumber sits below the start of a column-0 merge, as the sum of the
        /// heights of the merged rows above it. Example: a merge from row 4 with rows of 20 and
        /// rowNumber 6 gives 40. The first row of a merge, or a row outside any merge, gives 0.
        /// </summary>
        private double GetMergedOffsetHeight(unvell.ReoGrid.Worksheet currentWorksheet, int rowNumber)
        {
            double rtn = 0.0;
            var cellToCheck = currentWorksheet.GetCell(rowNumber, 0);
            double height = 0;
            var mergedRange = currentWorksheet.GetMergedCellOfRange(cellToCheck);
            if (cellToCheck != null && cellToCheck.InsideMergedRange)
            {
                for (int i = mergedRange.PositionAsRange.StartPos.Row; i < rowNumber; i++)
                {
                    height = currentWorksheet.GetRowHeight(i);
                    rtn += height;
                }
            }

            return rtn;
        }

        /// <summary>
        /// Scans a label for aggregate calls that match one of two patterns and turns each distinct
        /// call into an aggregate element under _dataSourcesElement. It then copies the label into
        /// hdfSource, with each call replaced by its generated aggregate name between fixed
        /// delimiters, and sets ETable so the next text cell written by SetCellText shows the
        /// rewritten label. A label that matches neither pattern leaves all state untouched.
        /// </summary>
        private void ParseAggregateLabel(string name, string printOn)
        {


            // The patterns come from the string table; only whether they match and their first
            // capture group are used.
            Regex rg1 = new Regex(StringResources.ReportStringTable.Get(38038));
            Regex rg2 = new Regex(StringResources.ReportStringTable.Get(38072));
            Regex rgChinese = new Regex(StringResources.ReportStringTable.Get(38110));
            if (!rg1.IsMatch(name) && !rg2.IsMatch(name))
            {
                return;
            }
            Func<string, string> addAggregate = str =>
            {
                string currentZoneName2 = string.Empty;
                string args = string.Empty;
                bool flag = false;
                bool flag2 = false;
                // rg1 is tried first, so text that matches both patterns is handled as rg1. The
                // first capture group holds the comma-separated arguments.
                if (rg1.IsMatch(str))
                {
                    args = rg1.Match(str).Groups[1].Value;
                    flag = true;
                }
                else if (rg2.IsMatch(str))
                {
                    args = rg2.Match(str).Groups[1].Value;
                    flag2 = true;
                }

                string[] array = args.Split(',');
                // rg1 calls need at least two arguments and rg2 calls need at least three. Shorter
                // ones create nothing and return an empty name, so the caller does not record
                // them.
                if ((flag && array.Count() < 2) || (flag2 && array.Count() < 3))
                {
                    return "";
                }

                XElement xTotal = this.AddChildElement(this._dataSourcesElement, StringResources.ReportStringTable.Get(36222));
                // aggregateIndex advances only when an element is actually created, so generated
                // names stay consecutive across calls.
                currentZoneName2 = StringResources.ReportStringTable.Get(39428) + this.aggregateIndex.ToString();
                this.AddAttribute(xTotal, StringResources.ReportStringTable.Get(16940), currentZoneName2);
                this.aggregateIndex = this.aggregateIndex + 1;
                string sourceName = str;
                // rg1 takes its expression from the second argument and rg2 from the last. Example
                // for rg2 with the arguments a,b,c,d: the expression is d, the condition is built
                // from b and c, and the evaluator is looked up with a.
                if (flag)
                {
                    sourceName = array[1];
                }
                else if (flag2)
                {
                    sourceName = array[array.Length - 1];
                }
                this.AddAttribute(xTotal, StringResources.ReportStringTable.Get(36236), sourceName);
                if (flag2)
                {
                    string condition = string.Empty;
                    // The middle arguments are concatenated, each followed by a fixed entry.
                    // Trailing commas are then trimmed and one entry is replaced throughout before
                    // the text is written as the condition.
                    for (int k = 1; k < array.Count() - 1; k++)
                    {
                        condition = string.Concat(condition, array[k], StringResources.ReportStringTable.Get(36490));
                    }

                    condition = condition.TrimEnd(',').Replace(StringResources.ReportStringTable.Get(37842), StringResources.ReportStringTable.Get(39442));
                    this.AddAttribute(xTotal, StringResources.ReportStringTable.Get(36282), condition);
                }
                // The first argument must equal a key recorded by AddDataBand (SourceName plus
                // SourceNameXh); otherwise no evaluator attribute is written. This lookup only
                // finds keys for data bands already built.
                if (this.dataBandNames.ContainsKey(array[0]))
                {
                    this.AddAttribute(xTotal, StringResources.ReportStringTable.Get(36260), this.dataBandNames[array[0]].ToString());
                }
                this.AddAttribute(xTotal, StringResources.ReportStringTable.Get(36320), printOn);
                return currentZoneName2;
            };
            string text = string.Empty;
            Hashtable hashtable = new Hashtable();
            // The label is cut at four separator entries. Pieces that match rgChinese are skipped,
            // and the rest get a fixed prefix when it is missing. When splitting on the closing
            // entry gives more than one piece, only the first piece plus the closing entry is
            // kept.
            string[] seperators = new string[4]
            {
                StringResources.ReportStringTable.Get(38148),
                StringResources.ReportStringTable.Get(38162),
                StringResources.ReportStringTable.Get(38176),
                StringResources.ReportStringTable.Get(38190)
            };
            string[] array2 = name.Split(seperators, StringSplitOptions.RemoveEmptyEntries);
            foreach (string si in array2)
            {
                if (!rgChinese.IsMatch(si))
                {
                    text = si;
                    if (!si.Contains(StringResources.ReportStringTable.Get(38204)))
                    {
                        text = StringResources.ReportStringTable.Get(38204) + si;
                    }
                    string[] seperators2 = new string[1]
                    {
                        StringResources.ReportStringTable.Get(38030)
                    };
                    string[] array3 = text.Split(seperators2, StringSplitOptions.RemoveEmptyEntries);
                    if (array3.Count() > 1)
                    {
                        text = array3[0] + StringResources.ReportStringTable.Get(38030);
                    }

                    // The hashtable removes duplicates, so a call repeated in the label creates
                    // one aggregate. Calls rejected by addAggregate are not recorded and stay as
                    // written in hdfSource.
                    if (!hashtable.ContainsKey(text))
                    {
                        string currentZone = addAggregate(text);
                        if (!string.IsNullOrEmpty(currentZone))
                        {
                            hashtable.Add(text, currentZone);
                        }
                    }
                }
            }
            hdfSource = name;
            // Each recorded call text is replaced at every occurrence in the copy by its aggregate
            // name between fixed delimiters.
            foreach (string dd in hashtable.Keys)
            {
                hdfSource = hdfSource.Replace(dd, StringResources.ReportStringTable.Get(37430) + hashtable[dd].ToString() + StringResources.ReportStringTable.Get(37436));
            }
            ETable = true;
        }


        /// <summary>
        /// Set by ParseAggregateLabel and cleared by the next SetCellText call that reaches the
        /// substitution step.
        /// </summary>
        private bool ETable = false;
        /// <summary>
        /// The label text as rewritten by ParseAggregateLabel; SetCellText reads it while ETable is
        /// set.
        /// </summary>
        private string hdfSource;
        private string pageSize;

        /// <summary>
        /// Walks the first sheet of the top workbook and reads each row's column-0 text through its
        /// merged cell. A title marker builds a report-title band when TitleShowCondition is empty
        /// or the first option, nothing for the second option, and a combined title and page-header
        /// band for the third. A page-header marker builds a page header unless NoShowPageTop is
        /// set. The builders advance i past their rows.
        /// </summary>
        private void AddTopBands(XElement xReportPage)
        {
            string cellString = string.Empty;
            unvell.ReoGrid.Worksheet currentWorksheet = this._reportData.TopWorkbook.Worksheets[0];
            for (int i = 0; i < currentWorksheet.Rows; i++)
            {
                // Rows inside a column-0 merge report the text of the merge's first cell.
                var cellx = currentWorksheet.GetMergedCellOfRange(currentWorksheet.GetCell(i, 0));
                cellString = cellx.DisplayText;
                if (cellString == StringResources.ReportStringTable.Get(24936))
                {
                    if (string.IsNullOrEmpty(this._reportData.TitleShowCondition) || this._reportData.TitleShowCondition == StringResources.ReportStringTable.Get(34184))
                    {
                        this.AddReportTitleBand(xReportPage, currentWorksheet, ref i);
                    }
                    else if (this._reportData.TitleShowCondition == StringResources.ReportStringTable.Get(34196))
                    {
                    }
                    else if (this._reportData.TitleShowCondition == StringResources.ReportStringTable.Get(33900))
                    {
                        this.AddTitlePageHeaderBand(xReportPage, currentWorksheet, ref i);
                    }
                }
                else if (cellString == StringResources.ReportStringTable.Get(24944) && this._reportData.NoShowPageTop == false)
                {
                    this.AddPageHeaderBand(xReportPage, currentWorksheet, ref i);
                }
            }
        }
        /// <summary>
        /// Writes a report-title band from the marker row and the blank-labelled rows after it; the
        /// title marker passed as zonetype makes AddRowCells take the grow flags from TopRows. The
        /// height is the sum of the rows from firstRow through the last row consumed, both
        /// included.
        /// </summary>
        private void AddReportTitleBand(XElement reportPage, unvell.ReoGrid.Worksheet currentWorksheet, ref int rowNumber)
        {
            XElement xPageHeaderBand = this.AddChildElement(reportPage, StringResources.ReportStringTable.Get(38216));
            this.reportTitleCount++;
            base.AddAttribute(xPageHeaderBand, StringResources.ReportStringTable.Get(16940), StringResources.ReportStringTable.Get(38250) + this.reportTitleCount);
            base.AddAttribute(xPageHeaderBand, StringResources.ReportStringTable.Get(36714), this._reportData.ReportWidth);
            base.AddAttribute(xPageHeaderBand, StringResources.ReportStringTable.Get(36744), true);
            int firstRow = rowNumber;
            this.AddRowsUntilNextLabel(xPageHeaderBand, currentWorksheet, ref rowNumber, StringResources.ReportStringTable.Get(24936));
            int lastRow = rowNumber;
            ushort rowsHeight = 0;
            for (int i = firstRow; i <= lastRow; i++)
            {
                rowsHeight += currentWorksheet.GetRowHeight(i);
            }

            base.AddAttribute(xPageHeaderBand, StringResources.ReportStringTable.Get(36728), (double)rowsHeight);
        }

        /// <summary>
        /// Same as AddReportTitleBand, but for the page-header marker, using a page-header element
        /// and names from pageHeaderCount.
        /// </summary>
        private void AddPageHeaderBand(XElement reportPage, unvell.ReoGrid.Worksheet currentWorksheet, ref int rowNumber)
        {
            XElement xPageHeaderBand = this.AddChildElement(reportPage, StringResources.ReportStringTable.Get(38276));
            this.pageHeaderCount++;
            base.AddAttribute(xPageHeaderBand, StringResources.ReportStringTable.Get(16940), StringResources.ReportStringTable.Get(38308) + this.pageHeaderCount);
            base.AddAttribute(xPageHeaderBand, StringResources.ReportStringTable.Get(36714), this._reportData.ReportWidth);
            base.AddAttribute(xPageHeaderBand, StringResources.ReportStringTable.Get(36744), true);
            int firstRow = rowNumber;
            this.AddRowsUntilNextLabel(xPageHeaderBand, currentWorksheet, ref rowNumber, StringResources.ReportStringTable.Get(24944));
            int lastRow = rowNumber;
            ushort rowsHeight = 0;
            for (int i = firstRow; i <= lastRow; i++)
            {
                rowsHeight += currentWorksheet.GetRowHeight(i);
            }

            base.AddAttribute(xPageHeaderBand, StringResources.ReportStringTable.Get(36728), (double)rowsHeight);
        }
        /// <summary>
        /// Puts the title block and, unless NoShowPageTop is set, the block right after it into one
        /// page-header band. The cells of the second block are shifted down by the height of the
        /// title block: title rows of 20 and 30 give an offset of 50 for the following rows. The
        /// final height is then summed over every row from firstRow to the last one consumed.
        /// </summary>
        private void AddTitlePageHeaderBand(XElement reportPage, unvell.ReoGrid.Worksheet currentWorksheet, ref int rowNumber)
        {
            XElement xPageHeaderBand = this.AddChildElement(reportPage, StringResources.ReportStringTable.Get(38276));
            this.pageHeaderCount++;
            base.AddAttribute(xPageHeaderBand, StringResources.ReportStringTable.Get(16940), StringResources.ReportStringTable.Get(38308) + this.pageHeaderCount);
            base.AddAttribute(xPageHeaderBand, StringResources.ReportStringTable.Get(36714), this._reportData.ReportWidth);
            base.AddAttribute(xPageHeaderBand, StringResources.ReportStringTable.Get(36744), true);
            int firstRow = rowNumber;
            this.AddRowsUntilNextLabel(xPageHeaderBand, currentWorksheet, ref rowNumber, StringResources.ReportStringTable.Get(24944));
            ushort heightToAdd = 0;
            for (int i = firstRow; i <= rowNumber; i++)
            {
                heightToAdd += currentWorksheet.GetRowHeight(i);
            }
            // The second block is taken whatever its column-0 marker is; only the end of the sheet
            // or NoShowPageTop stops it.
            if (!this._reportData.NoShowPageTop && currentWorksheet.RowCount - 1 >= rowNumber + 1)
            {
                rowNumber = rowNumber + 1;
                AddRowsUntilNextLabel(xPageHeaderBand, currentWorksheet, ref rowNumber, StringResources.ReportStringTable.Get(24944), heightToAdd);
            }
            int lastRow = rowNumber;

            heightToAdd = 0;
            for (int i = firstRow; i <= lastRow; i++)
            {
                heightToAdd += currentWorksheet.GetRowHeight(i);
            }

            base.AddAttribute(xPageHeaderBand, StringResources.ReportStringTable.Get(36728), (double)heightToAdd);
        }
        /// <summary>
        /// Creates a child band placed at SumZoneHeight, as tall as the row at rowIndex, holding
        /// that row's cells.
        /// </summary>
        private XElement AddChildBand(XElement reportPage, unvell.ReoGrid.Worksheet currentWorksheet, int rowIndex, bool hasPageHeader = false, bool extraOption = false)
        {
            XElement xChildBand = this.AddChildElement(reportPage, StringResources.ReportStringTable.Get(38332));
            this.childCount++;
            base.AddAttribute(xChildBand, StringResources.ReportStringTable.Get(16940), StringResources.ReportStringTable.Get(38354) + this.childCount);
            base.AddAttribute(xChildBand, StringResources.ReportStringTable.Get(36704), this.SumZoneHeight);
            base.AddAttribute(xChildBand, StringResources.ReportStringTable.Get(36714), this._reportData.ReportWidth);
            base.AddAttribute(xChildBand, StringResources.ReportStringTable.Get(36728), currentWorksheet.GetRowHeight(rowIndex));
            base.AddAttribute(xChildBand, StringResources.ReportStringTable.Get(36744), true);
            this.AddRowCells(xChildBand, currentWorksheet, rowIndex);
            return xChildBand;
        }

        /// <summary>
        /// Writes a single page-footer band with a fixed name from every row of the foot workbook's
        /// first sheet. Its top is SumZoneHeight after all header and footer bands have added to
        /// it. Its height is summed in a double, so it cannot wrap like the ushort sums elsewhere.
        /// Passing the footer marker as zonetype makes AddRowCells read FootRows.
        /// </summary>
        private void AddPageFooterBand(XElement xReportPage)
        {

            unvell.ReoGrid.Worksheet currentWorksheet = this._reportData.FootWorkbook.Worksheets[0];
            if (currentWorksheet == null)
            {
                return;
            }

            double cellHeight = 0;
            XElement xPageFooterBand = this.AddChildElement(xReportPage, StringResources.ReportStringTable.Get(38368));
            this.AddAttribute(xPageFooterBand, StringResources.ReportStringTable.Get(16940), StringResources.ReportStringTable.Get(38400));
            this.AddAttribute(xPageFooterBand, StringResources.ReportStringTable.Get(36704), this.SumZoneHeight);
            this.AddAttribute(xPageFooterBand, StringResources.ReportStringTable.Get(36714), this._reportData.ReportWidth);
            for (int i = 0; i < currentWorksheet.Rows; i++)
            {
                cellHeight += currentWorksheet.GetRowHeight(i);
                AddRowCells(xPageFooterBand, currentWorksheet, i, StringResources.ReportStringTable.Get(37330));
            }
            this.AddAttribute(xPageFooterBand, StringResources.ReportStringTable.Get(36728), (double)cellHeight);
        }

        /// <summary>
        /// Writes one of four fixed width and height pairs: landscape A3 gives 420 by 295, other
        /// landscape 297 by 208, portrait A3 297 by 418, and other portrait 210 by 295.
        /// </summary>
        private void SetPaperSize(XElement reportPage, bool isLandscape, bool isA3)
        {
            if (isLandscape)
            {
                if (isA3)
                {
                    AddAttribute(reportPage, StringResources.ReportStringTable.Get(38426), 420);
                    AddAttribute(reportPage, StringResources.ReportStringTable.Get(38450), 295);
                    return;
                }
                AddAttribute(reportPage, StringResources.ReportStringTable.Get(38426), 297);
                AddAttribute(reportPage, StringResources.ReportStringTable.Get(38450), 208);

                return;
            }
            if (isA3)
            {
                AddAttribute(reportPage, StringResources.ReportStringTable.Get(38426), 297);
                AddAttribute(reportPage, StringResources.ReportStringTable.Get(38450), 418);
                return;
            }
            AddAttribute(reportPage, StringResources.ReportStringTable.Get(38426), 210);
            AddAttribute(reportPage, StringResources.ReportStringTable.Get(38450), 295);
        }

        /// <summary>
        /// Returns an empty string for null. Otherwise it builds the text from FontName and fixed
        /// entries, adding one more entry when IsBold is set.
        /// </summary>
        private string GetFontText(CxModel.CellContentInfo font)
        {
            if (font == null)
                return "";
            string resultFont = "";
            if (font.FontName != null)
                resultFont = resultFont + font.FontName + StringResources.ReportStringTable.Get(37636);
            resultFont = resultFont + font.FontName + StringResources.ReportStringTable.Get(38476);
            if (font.IsBold)
                resultFont += StringResources.ReportStringTable.Get(38488);
            return resultFont;
        }

        /// <summary>
        /// Maps a nullable vertical position to the same table entries GetVerticalAlignment uses
        /// for top, middle and bottom. Null, or any value not listed, gives an empty string.
        /// </summary>
        private string GetVerticalAlignText(CxModel.VerticalPosition? position)
        {
            if (!position.HasValue)
                return "";
            string alignText = "";
            CxModel.VerticalPosition? value = position;
            if (value.HasValue)
            {
                switch (value.GetValueOrDefault())
                {
                    case CxModel.VerticalPosition.TopAlign:
                        alignText = StringResources.ReportStringTable.Get(36704);
                        break;
                    case CxModel.VerticalPosition.MiddleAlign:
                        alignText = StringResources.ReportStringTable.Get(38516);
                        break;
                    case CxModel.VerticalPosition.BottonSAlign:
                        alignText = StringResources.ReportStringTable.Get(38532);
                        break;
                }
            }
            return alignText;
        }

        /// <summary>
        /// Maps a nullable horizontal position to the same table entries GetHorizontalAlignment
        /// uses for left, center and right. Null, or any value not listed, gives an empty string.
        /// </summary>
        private string GetHorizontalAlignText(CxModel.HorizontalPosition? position)
        {
            if (!position.HasValue)
                return "";
            string text = "";
            CxModel.HorizontalPosition? value = position;
            if (value.HasValue)
            {
                switch (value.GetValueOrDefault())
                {
                    case CxModel.HorizontalPosition.LeftAlign:
                        text = StringResources.ReportStringTable.Get(37382);
                        break;
                    case CxModel.HorizontalPosition.CenterAlign:
                        text = StringResources.ReportStringTable.Get(38516);
                        break;
                    case CxModel.HorizontalPosition.RightAlign:
                        text = StringResources.ReportStringTable.Get(38548);
                        break;
                }
            }
            return text;
        }

        /// <summary>
        /// Builds the border text from the four sides, each adding its entry only when its line
        /// style is Solid, so dashed or other styles count as no border. An all-sides result
        /// collapses to the entry for BorderPositions.All, and an empty result becomes the entry
        /// for None.
        /// </summary>
        private string GetBorderLines(RangeBorderInfoSet borders)
        {
            string rtn = "";
            if (borders.Left.Style == BorderLineStyle.Solid)
            {
                rtn += StringResources.ReportStringTable.Get(38562);
            }
            if (borders.Right.Style == BorderLineStyle.Solid)
            {
                rtn += StringResources.ReportStringTable.Get(38578);
            }
            if (borders.Top.Style == BorderLineStyle.Solid)
            {
                rtn += StringResources.ReportStringTable.Get(38596);
            }
            if (borders.Bottom.Style == BorderLineStyle.Solid)
            {
                rtn += StringResources.ReportStringTable.Get(38610);
            }
            // When the text ends with the entry that also separates font name and size in
            // AddRowCells, its last two characters are removed.
            if (rtn.EndsWith(StringResources.ReportStringTable.Get(37636)))
            {
                rtn = rtn.Remove(rtn.Length - 2, 2);
            }
            // The four tested entries are the ones GetBorderPositionText returns for Left, Right,
            // Top and Bottom.
            if (rtn.Contains(StringResources.ReportStringTable.Get(37382))
                && rtn.Contains(StringResources.ReportStringTable.Get(38548)) && rtn.Contains(StringResources.ReportStringTable.Get(36704)) && rtn.Contains(StringResources.ReportStringTable.Get(38532)))
            {
                rtn = StringResources.ReportStringTable.Get(6164);
            }
            else if (rtn == "")
            {
                rtn = StringResources.ReportStringTable.Get(17128);
            }
            return rtn;
        }

        /// <summary>
        /// General and Left share the left entry. Any value other than the named ones falls back to
        /// the same entry as Center.
        /// </summary>
        private string GetHorizontalAlignment(unvell.ReoGrid.Cell cell)
        {
            string alignment = "";
            unvell.ReoGrid.ReferenceCellStyle style = cell.Style;
            switch (style.HAlign)
            {
                case unvell.ReoGrid.ReoGridHorAlign.General:
                    alignment = StringResources.ReportStringTable.Get(37382);
                    break;
                case unvell.ReoGrid.ReoGridHorAlign.Left:
                    alignment = StringResources.ReportStringTable.Get(37382);
                    break;
                case unvell.ReoGrid.ReoGridHorAlign.Center:
                    alignment = StringResources.ReportStringTable.Get(38516);
                    break;
                case unvell.ReoGrid.ReoGridHorAlign.Right:
                    alignment = StringResources.ReportStringTable.Get(38548);
                    break;
                default:
                    alignment = StringResources.ReportStringTable.Get(38516);
                    break;
            }
            return alignment;
        }

        /// <summary>
        /// General and Top share the top entry. Any value other than the named ones falls back to
        /// the same entry as Middle.
        /// </summary>
        private string GetVerticalAlignment(unvell.ReoGrid.Cell cell)
        {
            string wrAlignment = "";

            unvell.ReoGrid.ReferenceCellStyle style = cell.Style;

            switch (style.VAlign)
            {
                case unvell.ReoGrid.ReoGridVerAlign.General:
                    wrAlignment = StringResources.ReportStringTable.Get(36704);
                    break;
                case unvell.ReoGrid.ReoGridVerAlign.Top:
                    wrAlignment = StringResources.ReportStringTable.Get(36704);
                    break;
                case unvell.ReoGrid.ReoGridVerAlign.Middle:

                    wrAlignment = StringResources.ReportStringTable.Get(38516);
                    break;
                case unvell.ReoGrid.ReoGridVerAlign.Bottom:

                    wrAlignment = StringResources.ReportStringTable.Get(38532);
                    break;
                default:
                    wrAlignment = StringResources.ReportStringTable.Get(38516);
                    break;
            }

            return wrAlignment;
        }

        /// <summary>
        /// Maps one BorderPositions value to a table entry. A combination without its own case
        /// keeps the starting entry, which is the same as None.
        /// </summary>
        private string GetBorderPositionText(BorderPositions position)
        {
            string rtnCellPos = StringResources.ReportStringTable.Get(17128);
            switch (position)
            {
                case BorderPositions.None:
                    rtnCellPos = StringResources.ReportStringTable.Get(17128);
                    break;
                case BorderPositions.Top:
                    rtnCellPos = StringResources.ReportStringTable.Get(36704);
                    break;
                case BorderPositions.Bottom:
                    rtnCellPos = StringResources.ReportStringTable.Get(38532);
                    break;
                case BorderPositions.Left:
                    rtnCellPos = StringResources.ReportStringTable.Get(37382);
                    break;
                case BorderPositions.Right:
                    rtnCellPos = StringResources.ReportStringTable.Get(38548);
                    break;
                case BorderPositions.InsideHorizontal:
                    rtnCellPos = StringResources.ReportStringTable.Get(38630);
                    break;
                case BorderPositions.InsideVertical:
                    rtnCellPos = StringResources.ReportStringTable.Get(38666);
                    break;
                case BorderPositions.Slash:
                    rtnCellPos = StringResources.ReportStringTable.Get(38698);
                    break;
                case BorderPositions.Backslash:
                    rtnCellPos = StringResources.ReportStringTable.Get(38712);
                    break;
                case BorderPositions.LeftRight:
                    rtnCellPos = StringResources.ReportStringTable.Get(38734);
                    break;
                case BorderPositions.TopBottom:
                    rtnCellPos = StringResources.ReportStringTable.Get(38756);
                    break;
                case BorderPositions.Outside:
                    rtnCellPos = StringResources.ReportStringTable.Get(38778);
                    break;
                case BorderPositions.InsideAll:
                    rtnCellPos = StringResources.ReportStringTable.Get(38796);
                    break;
                case BorderPositions.All:
                    rtnCellPos = StringResources.ReportStringTable.Get(6164);
                    break;
            }

            return rtnCellPos;
        }

        /// <summary>
        /// Builds the tree and writes it to path. Call it at most once per instance: a second call
        /// would add a second root element to the same XDocument, which XDocument does not allow,
        /// and neither the counters nor dataBandNames are cleared between calls.
        /// </summary>
        public void SaveDocument(string path)
        {
            AddRoot();

            _document.Save(path);
        }
        /// <summary>
        /// Reads ProductVersion from a DLL expected in the application's base directory. When the
        /// file is missing it returns an empty string.
        /// </summary>
        private string GetDesignerVersion()
        {
            string dllFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, StringResources.ReportStringTable.Get(38818));
            if (!File.Exists(dllFile))
            {
                return "";
            }
            var versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(dllFile);

            string _version = versionInfo.ProductVersion;
            return _version;
        }
    }
}
