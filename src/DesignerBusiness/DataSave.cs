/*
 * Saves a report design as a single .Cxrp archive. The three workbooks and a JSON dump of the
 * design data are written into a working folder named by path. That folder is compressed to path
 * plus ".Cxrp" and then deleted.
 */
using CxModel;
using System.IO;
using unvell.ReoGrid.IO;
using unvell.ReoGrid;
using Newtonsoft.Json;
using CxModel.XMLEntity;

namespace CxReportDesigner.Business
{
    /// <summary>
    /// 保存操作类
    /// </summary>
    public class DataSave
    {
        /// <summary>
        /// 保存对象
        /// </summary>
        public void SaveCxrp(ReportDesignerData myReportDesignerData,string path)
        {
            if (!Directory.Exists(path))
            {
                // A failure to create the folder is swallowed here, leaving the workbook saves
                // below to fail instead.
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch { }
            }
            myReportDesignerData.TopWorkbook.Save(Path.Combine(path,"TopWorkbook.rgf"), FileFormat.ReoGridFormat);
            myReportDesignerData.MainWorkbook.Save(Path.Combine(path, "MainWorkbook.rgf"), FileFormat.ReoGridFormat);
            myReportDesignerData.FootWorkbook.Save(Path.Combine(path, "FootWorkbook.rgf"), FileFormat.ReoGridFormat);
            SaveDesignData(Path.Combine(path, "ReportInfo.xml"), myReportDesignerData);
            // For path Reports\A the archive is Reports\A.Cxrp. The folder is removed only after
            // compression returns.
            ZipHelper.CompressionFile(path, path + ".Cxrp", "123", null);
            //压缩文件
            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);//删除文件夹
            }
        }

        private void SaveDesignData(string fileName,ReportDesignerData designerData)
        {
            if (!File.Exists(fileName))
            {
                FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite);
                fs.Close();
            }
            JsonSerializerSettings setting = new JsonSerializerSettings();
            // Loops in the object graph are skipped. With references preserved, each shared object
            // is written once with $id, and later uses point to it by $ref.
            setting.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
            setting.PreserveReferencesHandling = PreserveReferencesHandling.Objects;
            // The file holds JSON despite its .xml name, and WriteAllText replaces the empty file
            // created above.
            File.WriteAllText(fileName, JsonConvert.SerializeObject(designerData, setting));
        }
    }
}
