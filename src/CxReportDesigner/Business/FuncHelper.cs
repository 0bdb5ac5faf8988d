/*
 * Reads function categories and their function entries from an XML config file in the designer's
 * base directory and returns them as a list of FuncType objects, each holding its FuncItem
 * entries. The base directory comes from QDPath.GetBaseDirectory applied to MainForm.BasePath, so
 * a null BasePath falls back to the application's own directory. If reading fails, the user sees
 * an error box and the caller still gets the list as it stood at the failure.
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
    public class FuncHelper
    {
        /// <summary>
        /// 用于加载函数配置数据
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public List<FuncType> LoadConfigData()
        {
            List<FuncType> list = new List<FuncType>();
            try
            {
                string filePath = Path.Combine(QDPath.GetBaseDirectory(MainForm.BasePath), "配置文件/FuncConfigFile.xml");
                // A missing config file is not an error: no message is shown and an empty list is
                // returned.
                if (File.Exists(filePath))
                {
                    XElement configFile = XElement.Load(filePath);
                    IEnumerable<XElement> typeElementLists = configFile.Elements("FuncType");
                    foreach (XElement typeElement in typeElementLists)
                    {
                        //添加类别
                        FuncType funcType = new FuncType();
                        // A FuncType element without a Name attribute makes Attribute return null,
                        // and the NullReferenceException lands in the catch below.
                        funcType.TypeName = typeElement.Attribute("Name").Value;
                        // The category is added before its items are read, so if an item throws,
                        // the half-filled category is still in the returned list.
                        list.Add(funcType);

                        //添加函数
                        IEnumerable<XElement> funcElementLists = typeElement.Elements("FuncItem");
                        foreach (XElement funcElement in funcElementLists)
                        {
                            FuncItem funcItem = new FuncItem();
                            funcItem.ItemName = funcElement.Attribute("Name").Value;
                            funcItem.Content = funcElement.Attribute("Content").Value;
                            // SystemVariables is optional and keeps the FuncItem default when
                            // absent; when present, bool.Parse accepts only "true" or "false" in
                            // any case and throws otherwise.
                            if (funcElement.Attribute("SystemVariables") != null)
                            {
                                funcItem.SystemVariables = bool.Parse(funcElement.Attribute("SystemVariables").Value);
                            }
                            funcType.FuncItems.Add(funcItem);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is shown but not rethrown, so categories read before the failure are
                // still returned.
                MessageBox.Show("函数配置读取失败：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return list;
        }
    }
}
