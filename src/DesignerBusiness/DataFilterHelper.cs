/*
 * Reads the data filter list from DataFilterConfig.xml in the base directory once, then serves it
 * from static fields. The first call to GetDataFilters stores its version and mode arguments and
 * runs init. For each DataFilter element, init asks check whether it applies, then copies its Name
 * and its Filter children into the list.
 */
using CxModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using CxMessageBox;
using System.Windows.Forms;
using unvell.ReoGrid;
using CxModel.XMLEntity;

namespace CxReportDesigner.Business
{
    /// <summary>
    /// 处理数据过滤
    /// </summary>
    public class DataFilterHelper
    {
        /// <summary>
        /// Set after the first load, so later calls return the same list and ignore their
        /// arguments.
        /// </summary>
        private static bool flag = false;

        private static string _rationVersion;
        private static string _sJjMs;
        static List<DataFilter> _dataFilters;

        public static List<DataFilter> GetDataFilters(string rationVersion, string sJjMs)
        {
            if (!flag)
            {
                _rationVersion = rationVersion;
                _sJjMs = sJjMs;
                init();
                flag = true;
            }
            return _dataFilters;
        }

        private static void init()
        {
            try
            {
                // The list is created before the file is read. A missing file therefore yields an
                // empty list, and a failure partway keeps the filters already added.
                _dataFilters = new List<DataFilter>();

                string dataFilterFilePath = Path.Combine(QDPath.GetBaseDirectory(MainForm.BaseZyPath), "DataFilterConfig.xml");
                if (File.Exists(dataFilterFilePath))
                {
                    XElement xeDataFilters = XElement.Load(dataFilterFilePath);
                    IEnumerable<XElement> dataFilters = xeDataFilters.Elements("DataFilter");
                    foreach (var item in dataFilters)
                    {
                        if (check(item))
                        {
                            DataFilter dataFilter = new DataFilter();
                            dataFilter.Name = item.Attribute("Name")?.Value ?? "";
                            _dataFilters.Add(dataFilter);
                            IEnumerable<XElement> filters = item.Elements("Filter");
                            foreach (var item_fit in filters)
                            {
                                Filter filter = new Filter();
                                filter.Key = item_fit.Attribute("Key")?.Value ?? "";
                                filter.Value = item_fit.Attribute("Value")?.Value ?? "";
                                // bool.Parse accepts only true/false text in any case; other text
                                // throws and ends loading through the catch below.
                                filter.IsChecked = bool.Parse(item_fit.Attribute("IsChecked")?.Value ?? "false");
                                dataFilter.Filters.Add(filter);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("数据过滤配置读取失败：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private static bool check(XElement v)
        {
            bool result = true;
            // With no version given, every DataFilter element is accepted.
            if (string.IsNullOrEmpty(_rationVersion))
            {
                return result;
            }
            string rationVersion = v.Attribute("RationVersion")?.Value ?? "";
            string sJjMs = v.Attribute("SJjMs")?.Value ?? "";

            if (string.IsNullOrEmpty(sJjMs))
            {
                sJjMs = "";
            }
            // && binds tighter than ||. An element is rejected when it names a different
            // RationVersion, or when its SJjMs text contains the current mode. An element without
            // RationVersion is kept unless the second test matches.
            if (!string.IsNullOrEmpty(rationVersion) && rationVersion != _rationVersion || sJjMs.Contains(_sJjMs))
            {
                result = false;
            }
            return result;
        }
    }
}
