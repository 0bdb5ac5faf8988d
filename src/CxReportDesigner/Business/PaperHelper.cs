/*
 * Reads paper definitions from an XML config file in the designer's base directory into a list of
 * PaperItem, one for each top-level PaperItem element. Name, direction and width are copied as raw
 * attribute strings, so nothing is parsed or checked here.
 */
using CxModel.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Linq;

namespace CxReportDesigner.Business
{
    public class PaperHelper
    {
        /// <summary>
        /// 用于加载纸张配置数据
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public List<PaperItem> LoadConfigData()
        {
            List<PaperItem> list = new List<PaperItem>();
            try
            {
                string filePath = Path.Combine(QDPath.GetBaseDirectory(MainForm.BasePath), "配置文件/PaperConfigFile.xml");
                // A missing file gives an empty list and shows no message.
                if (File.Exists(filePath))
                {
                    var configFile = XElement.Load(filePath);
                    var typeElementLists = configFile.Elements("PaperItem");
                    foreach (var typeElement in typeElementLists)
                    {
                        PaperItem paperItem = new PaperItem();
                        // Name, Direction and Width are all required; a missing attribute throws
                        // in the catch below, and items read before it stay in the list.
                        paperItem.ItemName = typeElement.Attribute("Name").Value;
                        paperItem.Direction = typeElement.Attribute("Direction").Value;
                        paperItem.Width = typeElement.Attribute("Width").Value;
                        list.Add(paperItem);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("纸张配置读取失败：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return list;
        }
    }
}
