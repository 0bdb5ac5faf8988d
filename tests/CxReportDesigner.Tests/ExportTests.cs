/*
 * Builds reports through the designer, exports them and checks the resulting XML. The checks cover
 * the dictionary's table sources, relation, parameters and totals, and the bands with their data
 * sources, texts and filter. They also cover the vertical spacing of the header and footer bands.
 * Each test starts from CommandHelper.Nested, whose main grid holds a root band and a child band,
 * and reads the exported root through DesignerSession.Export.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using CxModel;
using CxModel.Model;
using CxReportDesigner.Models.DataModels;
using unvell.ReoGrid;
using Xunit;

namespace CxReportDesigner.Tests
{
    public class ExportTests
    {
        /// <summary>
        /// 设计一张报表：标题行、页面顶部行、单位工程带区及其子级分部分项、页计行、总计行、聚合、过滤条件
        /// </summary>
        private static DesignerSession Design()
        {
            // Cells are filled through EditActiveCell: row 0 carries the root band's fields in
            // columns 1 and 2, and row 2 carries the child band's field in column 1.
            DesignerSession session = CommandHelper.Nested();
            ReportDesignerData data = session.Form.ReportData;
            session.Form.Designer.EditActiveCell(new CellPosition(0, 1), "#单位工程[Mc]#");
            session.Form.Designer.EditActiveCell(new CellPosition(0, 2), "Round(#单位工程[Zj]#)");
            session.Form.Designer.EditActiveCell(new CellPosition(2, 1), "#分部分项[Xmmc]#");
            // SetTitleRow runs before the top grid's cell 0,1 is written, and the test then
            // expects that text inside ReportTitleBand.
            session.Form.Designer.SetTitleRow(true);
            session.Top.CurrentWorksheet.SetCellData(0, 1, "工程汇总表");
            session.Form.Designer.SetPageTopRow(true);
            session.Form.Designer.SetPageCountRow(true);
            session.Form.Designer.SetTableCountRow(true);
            // The aggregate and the filter go straight into ReportData instead of through a
            // dialog; export must still turn them into a Total element and the root band's Filter
            // attribute.
            data.Aggregates.Add(new jAggregate { id = "1", Name = "合计1", TotalType = "Sum", Expression = "[单位工程.Zj]" });
            data.Zones[0].dataFilter.Filters.Add(new Filter { Key = "造价大于零", Value = "[单位工程.Zj] > 0", IsChecked = true });
            return session;
        }

        [Fact]
        public void ExportWritesDictionaryAndBandsOfDesignedReport()
        {
            using (var session = Design())
            {
                // Points export at sample.db next to the test binaries; the columns of 单位工程 are
                // then expected in the order Id, Bh, Mc, Zj.
                session.Form.ParameterClass.ReportDataPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.db");

                XElement report = session.Export();

                Assert.Equal("Report", report.Name.LocalName);
                XElement dictionary = report.Element("Dictionary");
                XElement table = dictionary.Elements("TableDataSource").Single(p => (string)p.Attribute("Name") == "单位工程");
                Assert.Equal(new[] { "Id", "Bh", "Mc", "Zj" }, table.Elements("Column").Select(p => (string)p.Attribute("Name")));
                Assert.Contains(dictionary.Elements("TableDataSource"), p => (string)p.Attribute("Name") == "分部分项");
                XElement relation = dictionary.Elements("Relation").Single();
                Assert.Equal("单位工程", (string)relation.Attribute("ParentDataSource"));
                Assert.Equal("分部分项", (string)relation.Attribute("ChildDataSource"));
                Assert.NotEmpty(dictionary.Elements("Parameter"));
                Assert.NotEmpty(dictionary.Elements("Total"));
                XElement page = report.Element("ReportPage");
                Assert.Contains("工程汇总表", page.Element("ReportTitleBand").Descendants("TextObject").Select(p => (string)p.Attribute("Text")));
                Assert.NotNull(page.Element("PageHeaderBand"));
                // Descendants yields elements in document order, so First is the outer band, and
                // the child band is the only DataBand nested inside it.
                XElement band = page.Descendants("DataBand").First();
                Assert.Equal("单位工程", (string)band.Attribute("DataSource"));
                XElement childBand = band.Descendants("DataBand").Single();
                Assert.Equal("分部分项", (string)childBand.Attribute("DataSource"));
                Assert.Equal("#分部分项[Xmmc]#", (string)childBand.Element("TextObject").Attribute("Text"));
                Assert.Contains("[单位工程.Zj] > 0", (string)band.Attribute("Filter"));
                // The first two text objects of the root band follow the edited columns 1 and 2 of
                // row 0, in that order.
                Assert.Equal(new[] { "#单位工程[Mc]#", "Round(#单位工程[Zj]#)" }, band.Elements("TextObject").Select(p => (string)p.Attribute("Text")).Take(2));
                Assert.NotNull(page.Descendants("ColumnFooterBand").SingleOrDefault());
                Assert.NotNull(page.Descendants("ReportSummaryBand").SingleOrDefault());
                Assert.NotNull(page.Element("PageFooterBand"));
            }
        }

        /// <summary>
        /// 带区的上边（空为 0）
        /// </summary>
        private static double Top(XElement band)
        {
            string top = (string)band.Attribute("Top");
            // A Top attribute holding an empty string counts as 0; any other value is parsed as a
            // number.
            return top == "" ? 0 : double.Parse(top);
        }

        [Fact]
        public void BandsAfterHeaderAndFooterStartBelowTheirHeights()
        {
            using (var session = CommandHelper.Nested())
            {
                session.Click(session.Main, 2, 1, MouseButtons.Right);
                // Right-clicking row 2 selects the child band; CommandHelper.Range is set up
                // before the menu command runs, asking for a head and a foot for 分部分项.
                CommandHelper.Range("分部分项", head: true, foot: true);
                session.Menu(session.Main, "编辑数据源");

                XElement page = session.Export().Element("ReportPage");
                XElement header = page.Descendants("DataHeaderBand").Single();
                XElement footer = page.Descendants("DataFooterBand").Single();
                // Each band starts 4 below the one above it: a header with empty Top and Height 20
                // puts the footer at Top 24, and the page footer follows the footer in the same
                // way.
                Assert.Equal(Top(header) + (double)header.Attribute("Height") + 4, Top(footer));
                Assert.Equal(Top(footer) + (double)footer.Attribute("Height") + 4, Top(page.Element("PageFooterBand")));
            }
        }

        [Fact]
        public void ExportWithoutReportDatabaseKeepsTableSources()
        {
            using (var session = Design())
            {
                // ReportDataPath is not set here, and the table source added by hand is the only
                // TableDataSource exported, with its single column Mc.
                var kept = new TableDataSource { Name = "单位工程", ReferenceName = "单位工程" };
                kept.Columns.Add(new Column { Name = "Mc", DataType = typeof(string) });
                session.Form.ReportData.TableDataSources.Add(kept);

                XElement report = session.Export();

                XElement table = report.Element("Dictionary").Elements("TableDataSource").Single();
                Assert.Equal("单位工程", (string)table.Attribute("Name"));
                Assert.Equal("Mc", (string)table.Element("Column").Attribute("Name"));
            }
        }
    }
}
