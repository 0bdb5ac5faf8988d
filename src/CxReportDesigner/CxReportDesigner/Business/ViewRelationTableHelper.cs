/*
 * Loads the tree of view-to-table relations from an XML file once and caches it in static fields
 * shared by the whole process. GetViewTableRelations triggers InitViewTableRelations on the first
 * call, which makes one relation per top-level DataSource element. The recursive
 * InitViewTableRelation then copies the name, parent and child columns and builds the nested
 * relations. Unlike the view data sources, no version or department filter is applied.
 */
using CxModel;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.IO;
using System.Windows.Forms;

namespace CxReportDesigner.Business
{
    /// <summary>
    /// 视图关系表辅助类
    /// </summary>
    public class ViewRelationTableHelper
    {
        /// <summary>
        /// Null until the first GetViewTableRelations call; after that, the same list instance is
        /// returned to every caller.
        /// </summary>
        private static List<ViewTableRelation> ViewTableRelations;

        private static bool IsInitData = false;

        /// <summary>
        /// 获取视图表关系
        /// </summary>
        /// <returns></returns>
        public static List<ViewTableRelation> GetViewTableRelations()
        {
            // The flag is set after a load attempt even if it failed, since InitViewTableRelations
            // reports errors in a message box; the partial or empty list is then returned for the
            // rest of the process.
            if (!IsInitData)
            {
                InitViewTableRelations();
                IsInitData = true;
            }
            return ViewTableRelations;
        }


        /// <summary>
        /// 初始化视图表关系
        /// </summary>
        private static void InitViewTableRelations()
        {
            try
            {
                ViewTableRelations = new List<ViewTableRelation>();
                // The file is resolved under MainForm.BasePath, not the BaseZyPath used for view
                // data sources; a missing file leaves an empty list.
                var viewDataXMLPath = Path.Combine(QDPath.GetBaseDirectory(MainForm.BasePath), AppConfig.ViewDataSourceRelationXMLPath);
                if (File.Exists(viewDataXMLPath))
                {
                    var rootEle = XElement.Load(viewDataXMLPath);
                    var eles = rootEle.Elements("DataSource");
                    foreach (XElement ele in eles)
                    {
                        ViewTableRelation viewTableRelation = new ViewTableRelation();
                        ViewTableRelations.Add(viewTableRelation);
                        InitViewTableRelation(ele, viewTableRelation);
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("视图关系配置读取失败：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 初始化视图表关系
        /// </summary>
        /// <param name="ele">节点XML元素</param>
        /// <param name="viewTableRelation">视图表关系</param>
        internal static void InitViewTableRelation(XElement ele, ViewTableRelation viewTableRelation)
        {
            string name = ele.Attribute("name")?.Value ?? "";
            viewTableRelation.Name = name;
            viewTableRelation.ParentColumns = ele.Attribute("parent")?.Value ?? "";
            viewTableRelation.ChildColumns = ele.Attribute("child")?.Value ?? "";
            // Only nested DataSource elements become child relations; other child elements are
            // ignored.
            if (ele.HasElements)
            {
                foreach (XElement subEle in ele.Elements("DataSource"))
                {
                    ViewTableRelation subRelation = new ViewTableRelation();
                    viewTableRelation.Items.Add(subRelation);
                    InitViewTableRelation(subEle, subRelation);
                }
            }
        }
    }
}
