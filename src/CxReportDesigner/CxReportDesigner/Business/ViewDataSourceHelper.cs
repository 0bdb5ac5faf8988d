/*
 * Builds a tree of view data sources from an XML configuration file, once per instance, filtered
 * by the version and department values passed in. GetViewDataSources stores the filter values and
 * runs InitDataSources, which creates one root node for each matching top-level DataSource
 * element. InitDataSource fills each node from the element's attributes and recurses into nested
 * elements, applying MatchRationVersion at every level. Besides the returned roots, the
 * DataSources property collects a flat list of the nodes that have child elements.
 */
using CxModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using System.Windows.Forms;
namespace CxReportDesigner.Business
{
    /// <summary>
    /// 视图数据来源辅助类
    /// </summary>
    public class ViewDataSourceHelper
    {
        /// <summary>
        ///  获取得到的视图数据来源
        /// </summary>
        public List<ViewDataSource> DataSources { get; set; }

        /// <summary>
        /// 顶层视图数据来源
        /// </summary>
        private List<ViewDataSource> RootDataSources { get; set; }

        /// <summary>
        /// 是否已初始化数据
        /// </summary>
        private bool IsInitData = false;

        /// <summary>
        /// 方剂版本
        /// </summary>
        private string RationVersion = null;

        /// <summary>
        /// 生产单位ID
        /// </summary>
        private string SjjMs = null;

        /// <summary>
        /// 获取视图数据来源
        /// </summary>
        /// <param name="dataSources">表格数据来源列表</param>
        /// <param name="rationVersion">方剂版本（用于视图数据源过滤）</param>
        /// <param name="sJjMs">生产单位ID</param>
        /// <returns></returns>
        public List<ViewDataSource> GetViewDataSources(List<TableDataSource> dataSources,string rationVersion,string sJjMs)
        {
            // Only the first call loads; later calls ignore their arguments and return the cached
            // roots. The flag is set even if loading failed, because InitDataSources shows a
            // message instead of throwing, so a failed load is not retried on this instance.
            if (!IsInitData)
            {
                // DataSources is created here before loading because InitDataSource appends to it.
                this.DataSources = new List<ViewDataSource>();
                RationVersion = rationVersion;
                SjjMs = sJjMs;
                InitDataSources(dataSources);
                IsInitData = true;
            }
            return RootDataSources;

        }

        /// <summary>
        ///  初始化数据来源
        /// </summary>
        private void InitDataSources(List<TableDataSource> dataSources)
        {
            try
            {
                RootDataSources = new List<ViewDataSource>();
                // The file is looked up under the base directory for MainForm.BaseZyPath; when it
                // does not exist, the root list stays empty and no message is shown.
                var viewDataXMLPath = Path.Combine(QDPath.GetBaseDirectory(MainForm.BaseZyPath), AppConfig.ViewDataSourceXMLPath);
                if (File.Exists(viewDataXMLPath))
                {
                    var rootEle = XElement.Load(viewDataXMLPath);
                    var eles = rootEle.Elements("DataSource");
                    foreach (XElement ele in eles)
                    {
                        // A rejected top-level element drops its whole subtree, since its children
                        // are never visited.
                        if (!MatchRationVersion(ele)) { continue; }
                        ViewDataSource viewDataSource = new ViewDataSource();
                        // The node joins the root list before it is filled, so if parsing throws
                        // partway, a partly filled node stays in the list.
                        RootDataSources.Add(viewDataSource);
                        InitDataSource(ele, viewDataSource, dataSources);
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("视图数据源配置读取失败：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        ///  判断方剂版本是否匹配
        /// </summary>
        /// <param name="ele"></param>
        /// <returns></returns>
        private bool MatchRationVersion(XElement ele)
        {
            bool isMatch = true;

            //匹配方剂版本
            if (string.IsNullOrEmpty(RationVersion)) { return isMatch; }
            
            //决定方剂版
            string ver = ele.Attribute("screen")?.Value ?? "";

            //生产单位
            string sjjms = ele.Attribute("department")?.Value ?? "";
             if(sjjms == null) { sjjms = ""; }

            // A missing or empty screen attribute matches any version, while department is a
            // substring test against the stored department value. With version "A" and department
            // value "02", screen="" department="01,02" matches, but screen="B" or department="01"
            // does not.
            if (!string.IsNullOrEmpty(ver) && ver != RationVersion)//不符合版本
            {
                isMatch = false;
            }
            if (!sjjms.Contains(SjjMs))//不符合版本、生产单位
            {
                isMatch = false;
            }
            return isMatch;
        }

        /// <summary>
        /// 初始化数据来源
        /// </summary>
        /// <param name="ele">节点XML元素</param>
        /// <param name="dataSource">数据来源</param>
        /// <param name="dataSources">所有数据来源</param>
        private void InitDataSource(XElement ele, ViewDataSource dataSource,List<TableDataSource> dataSources)
        {
            string name = ele.Attribute("name")?.Value ?? "";
            // Convert.ToBoolean accepts "true" or "false" in any letter case; other text throws,
            // and InitDataSources catches that, which ends the whole load.
            bool isDataSource =Convert.ToBoolean( ele.Attribute("isDataSource")?.Value ?? "false");
            string linkedDataSourceName = ele.Attribute("linkedDataSource")?.Value ?? "";
            dataSource.ID = ele.Attribute("id")?.Value ?? "";
            dataSource.Name = name;
            dataSource.LinkedDataSourceName = linkedDataSourceName;
            dataSource.IsDataSource = isDataSource;
            if (dataSources != null)
            {
                // The match is an exact, case-sensitive name comparison; with no match the link
                // stays null, and with duplicate names the first table wins.
                dataSource.LinkedDataSource = dataSources.Find(p=>linkedDataSourceName==p.Name);
            }
            dataSource.FilterStr = ele.Attribute("filterStr")?.Value ?? "";
            dataSource.ParentColumns = ele.Attribute("parent")?.Value ?? "";
            dataSource.ChildColumns = ele.Attribute("child")?.Value ?? "";
            dataSource.DataRange = ele.Attribute("dataRange")?.Value ?? "";
            //处理子集数据源
            if (ele.HasElements)
            {
                if (ele.Elements("DataSource") != null)
                {
                    foreach (XElement subEle in ele.Elements("DataSource"))
                    {
                        if (!MatchRationVersion(subEle)) { continue; }
                        ViewDataSource sousource = new ViewDataSource();
                        dataSource.Items.Add(sousource);
                        InitDataSource(subEle, sousource, dataSources);
                    }
                }
                if (ele.Elements("ViewColumn") != null)
                {
                    foreach (XElement subEle in ele.Elements("ViewColumn"))
                    {
                        ViewColumn viewColumn = new ViewColumn();
                        dataSource.ViewColumns.Add(viewColumn);
                        viewColumn.Caption = subEle.Attribute("caption")?.Value ?? "";
                        viewColumn.Name = subEle.Attribute("name")?.Value ?? "";
                    }

                    // Elements never returns null, so both checks above always pass and any
                    // element with child elements is added here, even one without ViewColumn
                    // children. It is added after its nested sources were processed, so
                    // descendants appear in DataSources before their ancestors.
                    DataSources.Add(dataSource);

                }
            }
        }
    }
}
