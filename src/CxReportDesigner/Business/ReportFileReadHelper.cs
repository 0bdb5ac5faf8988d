/*
 * Opens a saved report package by extracting it into a temp folder, reading the serialized report
 * metadata, and loading the top, main and foot workbooks from the extracted files. The
 * ParameterClass overload fills parameters and view data sources from the configured help data.
 * The overload with DataTables builds table sources from the caller's tables. The path-only
 * overload stops after reading the metadata. Both full loads then replace the data filters for the
 * given RationVersion and JiJiaMoShi. Every overload extracts into the same temp subfolder.
 */
using CxModel;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;

namespace CxReportDesigner.Business
{
    public class ReportFileReadHelper
    {
        /// <summary>
        /// 报表文件读取Helper
        /// </summary>
        /// <param name="path"></param>
        /// <param name="parameterClass"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public static ReportDesignerData LoadMyReportFile(string path, ParameterClass parameterClass)
        {
            //准备临时文件夹
            string TempParentPath = Path.Combine(QDPath.GetTempPath(), "temp");
            // Creation errors are ignored, so a folder that could not be made surfaces later, when
            // extraction or reading fails.
            if (!Directory.Exists(TempParentPath))
            {
                try
                {
                    Directory.CreateDirectory(TempParentPath);
                }
                catch
                {
                }
            }

            //文件解压
            ZipHelper.UnZip(path, TempParentPath);
            // The entry named ReportInfo.xml holds JSON and is read with Json.NET; the workbook
            // objects come from this deserialization and are filled from their .rgf files next.
            ReportDesignerData LoadData = JsonConvert.DeserializeObject<ReportDesignerData>(File.ReadAllText(Path.Combine(TempParentPath, "ReportInfo.xml")));
            LoadData.TopWorkbook.Load(Path.Combine(TempParentPath, "TopWorkbook.rgf"));
            LoadData.MainWorkbook.Load(Path.Combine(TempParentPath, "MainWorkbook.rgf"));
            LoadData.FootWorkbook.Load(Path.Combine(TempParentPath, "FootWorkbook.rgf"));

			// Runs before the helpers so that files saved without a title condition get a default.
			CheckTitleShowCondition(LoadData);

			//添加帮助类中配置的数据
			loadConfigDataSourceHelpData(LoadData, parameterClass);

			//设置数据过滤条件
			loadDataFilters(LoadData, parameterClass.RationVersion, parameterClass.JiJiaMoShi);
            
            //将加载的参数信息赋值到对应的位置
            LoadData.ParameterClass = parameterClass;

            return LoadData;
        }

		/// <summary>
		/// 设置一老版本兼容性问题
		/// </summary>
		/// <param name="LoadData"></param>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		private static void CheckTitleShowCondition(ReportDesignerData LoadData)
		{
			//设置标题显示条件
			if (string.IsNullOrEmpty(LoadData.TitleShowCondition))
			{
				// Reports saved without a title display condition get this default value.
				LoadData.TitleShowCondition = "第一页";
			}
		}

		/// <summary>
		/// 报表设计器调用时使用的方法
		/// </summary>
		/// <param name="path"></param>
		/// <param name="tables"></param>
		/// <param name="parametersDic"></param>
		/// <param name="basePath"></param>
		/// <param name="rationVersion"></param>
		/// <param name="sJjMs"></param>
		/// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public static ReportDesignerData LoadMyReportFile(string path, Dictionary<string, DataTable> tables, Dictionary<string, string> parametersDic, string basePath, string rationVersion, string sJjMs)
        {
            //准备临时文件夹
            string TempParentPath = Path.Combine(QDPath.GetTempPath(), "temp");
            if (!Directory.Exists(TempParentPath))
            {
                try
                {
                    Directory.CreateDirectory(TempParentPath);
                }
                catch
                {
                }
            }
            ZipHelper.UnZip(path, TempParentPath);
            ReportDesignerData LoadData = JsonConvert.DeserializeObject<ReportDesignerData>(File.ReadAllText(Path.Combine(TempParentPath, "ReportInfo.xml")));
            LoadData.TopWorkbook.Load(Path.Combine(TempParentPath, "TopWorkbook.rgf"));
            LoadData.MainWorkbook.Load(Path.Combine(TempParentPath, "MainWorkbook.rgf"));
            LoadData.FootWorkbook.Load(Path.Combine(TempParentPath, "FootWorkbook.rgf"));

            //参数信息
            LoadData.ParameterClass = new ParameterClass() { BasePath=basePath,  BaseZyPath = basePath };

			//添加数据
			loadSourceData(LoadData, tables, parametersDic, rationVersion, sJjMs);

            //加载数据过滤关系
            loadDataFilters(LoadData, rationVersion, sJjMs);

            return LoadData;
        }

        /// <summary>
        ///从文件中打开
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public static ReportDesignerData LoadMyReportFile(string path)
        {
            //准备临时文件夹
            string TempParentPath = Path.Combine(QDPath.GetTempPath(), "temp");
            if (!Directory.Exists(TempParentPath))
            {
                try
                {
                    Directory.CreateDirectory(TempParentPath);
                }
                catch
                {
                }
            }
            ZipHelper.UnZip(path, TempParentPath);
            // Only the metadata is read; the workbooks are not loaded and no parameters, sources
            // or filters are refreshed.
            ReportDesignerData LoadData = JsonConvert.DeserializeObject<ReportDesignerData>(File.ReadAllText(Path.Combine(TempParentPath, "ReportInfo.xml")));

            return LoadData;
        }

        /// <summary>
        /// 加载数据过滤关系
        /// </summary>
        /// <param name="LoadData"></param>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		internal static void loadDataFilters(ReportDesignerData LoadData, string rationVersion, string sJjMs)
        {
            // Replaces any filters read from the file with the set for this version and
            // JiJiaMoShi.
            LoadData.DataFilters = DataFilterHelper.GetDataFilters(rationVersion, sJjMs);
        }

        /// <summary>
        /// 加载数据增加数据的并集关系
        /// </summary>
        /// <param name="LoadData"></param>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		private static void loadViewTableRelationInfo(ReportDesignerData LoadData)
        {
            LoadData.ViewTableRelation = ViewRelationTableHelper.GetViewTableRelations();
        }

        /// <summary>
        /// 添加数据源帮助类中的数据
        /// </summary>
        /// <param name="LoadData"></param>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		internal static void loadConfigDataSourceHelpData(ReportDesignerData LoadData, ParameterClass parameterClass)
        {
            //加载数据，增加自定义参数数据，
            LoadData.Parameters.Clear();
            foreach (var item in parameterClass.PublicParameterDic)
            {
                Parameter newParameter = new Parameter();
                newParameter.Name = item.Key;
                newParameter.DataType = item.Value;
                LoadData.Parameters.Add(newParameter);
            }

            //添加数据集
            ViewDataSourceHelper viewDataSourceHelper = new ViewDataSourceHelper();
            // Passing null for the tables builds the view sources from config alone; DataSources
            // is read from the helper after this call.
            LoadData.ViewDataSources = viewDataSourceHelper.GetViewDataSources(null, parameterClass.RationVersion, parameterClass.JiJiaMoShi);
            LoadData.DataSources = viewDataSourceHelper.DataSources;
        }

        /// <summary>
        /// 添加表格数据
        /// </summary>
        /// <param name="DataSources"></param>
        /// <param name="LoadData"></param>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		private static void loadSourceData(ReportDesignerData LoadData, Dictionary<string, DataTable> DataSources, Dictionary<string, string> parametersDic, string rationVersion, string sJjMs)
        {
            //清空表格集合数据
            LoadData.TableDataSources.Clear();
            //添加新的表格数据
            foreach (var key in DataSources.Keys)
            {
                var table = DataSources[key];
                TableDataSource tableDataSource = new TableDataSource();
                LoadData.TableDataSources.Add(tableDataSource);
                tableDataSource.Name = key;
                tableDataSource.ReferenceName = key;

				// Tables without a column collection still get a TableDataSource, with no columns.
				if (table.Columns != null)
				{
					foreach (DataColumn item in table.Columns)
					{
						var column = new Column();
						tableDataSource.Columns.Add(column);
						column.Name = item.Caption;
						column.DataType = item.DataType;
					}
				}
            }

            //加载数据，增加自定义参数数据，
            LoadData.Parameters.Clear();
            foreach (var item in parametersDic)
            {
                Parameter newParameter = new Parameter();
                newParameter.Name = item.Key;
                newParameter.DataType = item.Value;
                LoadData.Parameters.Add(newParameter);
            }

            //添加数据集
            ViewDataSourceHelper viewDataSourceHelper = new ViewDataSourceHelper();
            // Uses the TableDataSources just rebuilt above, so that step has to come first;
            // DataSources is read from the helper afterwards.
            LoadData.ViewDataSources = viewDataSourceHelper.GetViewDataSources(LoadData.TableDataSources, rationVersion, sJjMs);
            LoadData.DataSources = viewDataSourceHelper.DataSources;
        }
    }
}
