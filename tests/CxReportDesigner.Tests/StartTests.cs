/*
 * Checks the designer's start state and two behaviours outside the panels. A new report has one
 * root zone whose ZoneRow tags row 0 of the main grid; malformed config files each raise a message
 * box; inserting a row shifts cell data, tags and merges down. The config test points MainForm's
 * static BasePath and BaseZyPath at a temporary folder and restores them in finally, so later
 * tests see the original paths.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using CxModel.Model;
using CxReportDesigner.Business;
using unvell.ReoGrid;
using Xunit;

namespace CxReportDesigner.Tests
{
    public class StartTests
    {
        [Fact]
        public void NewReportTagsBandRowWithRootZoneAndClicksDoNotThrow()
        {
            using (var session = new DesignerSession())
            {
                var data = session.Form.ReportData;
                Assert.Single(data.Zones);
                Assert.NotEmpty(data.ViewDataSources);
                // Column 0 of a band row carries its ZoneRow in the cell Tag.
                var zoneRow = Assert.IsType<ZoneRow>(session.Main.CurrentWorksheet.Cells[0, 0].Tag);
                Assert.Equal(ZoneType.MainRow, zoneRow.ZoneType);
                Assert.Same(data.Zones[0], zoneRow.Zone);
                Assert.Same(data.MainWorkbook.Worksheets[0], session.Main.CurrentWorksheet);

                session.Click(session.Main, 0, 1);
                // Left and right clicks on either grid must not throw, and the top grid's focus
                // follows the click.
                session.Click(session.Main, 0, 2, MouseButtons.Right);
                session.Click(session.Top, 0, 1);
                Assert.Equal(new CellPosition(0, 1), session.Top.CurrentWorksheet.FocusPos);
            }
        }

        [Fact]
        public void MalformedConfigFilesAreReportedNotSwallowed()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(folder, "配置文件"));
            foreach (string name in new[] { "ViewDataSource.xml", "FuncConfigFile.xml", "PaperConfigFile.xml" })
            {
                // The XML is left unclosed, so each loader fails to parse its file.
                File.WriteAllText(Path.Combine(folder, "配置文件", name), "<Root><DataSource>");
            }
            string basePath = MainForm.BasePath, baseZyPath = MainForm.BaseZyPath;
            MainForm.BasePath = MainForm.BaseZyPath = folder;
            var seen = new List<string>();
            try
            {
                foreach (Action load in new Action[] {
                    () => new ViewDataSourceHelper().GetViewDataSources(null, null, ""),
                    () => new FuncHelper().LoadConfigData(),
                    () => new PaperHelper().LoadConfigData() })
                {
                    // A fresh hook per loader records the text of its message box; three entries
                    // prove none of the failures was swallowed.
                    CommandHelper.MessageBox(DialogResult.OK, (title, text) => seen.Add(text));
                    load();
                }
            }
            finally
            {
                // Stops the hooks before restoring the paths.
                CommandHelper.Stop();
                MainForm.BasePath = basePath;
                MainForm.BaseZyPath = baseZyPath;
                Directory.Delete(folder, true);
            }
            Assert.Equal(3, seen.Count);
            Assert.StartsWith("视图数据源配置读取失败", seen[0]);
        }

        [Fact]
        public void InsertRowMovesCellsTagsAndMergesBelow()
        {
            using (var session = new DesignerSession())
            {
                Worksheet sheet = session.Main.CurrentWorksheet;
                // After appending, rows 0 to 2 exist; rows 1 and 2 get band tags and row 2 holds
                // data and a one-by-two merge.
                sheet.AppendRows(2);
                for (int r = 1; r < 3; r++)
                {
                    sheet.Cells[r, 0].Tag = new ZoneRow { ID = r, ZoneType = ZoneType.MainRow, Zone = session.Form.ReportData.Zones[0] };
                }
                sheet.SetCellData(2, 1, "下方");
                sheet.Ranges[new RangePosition(2, 2, 1, 2)].Merge();
                object belowTag = sheet.Cells[2, 0].Tag;

                session.Click(session.Main, 1, 1);
                // Inserting below row 1 pushes old row 2 to row 3, taking its data, the same Tag
                // object and its merge.
                session.Menu(session.Main, "下方插入空行");

                Assert.Equal(4, sheet.RowCount);
                Assert.Equal("下方", sheet.GetCellData(3, 1));
                Assert.Same(belowTag, sheet.Cells[3, 0].Tag);
                Assert.True(sheet.GetCell(3, 2).IsMergedCell);
                // GetCell may return null for a cell that does not exist, so null counts as not
                // merged.
                Assert.False(sheet.GetCell(2, 2)?.IsMergedCell ?? false);
                // The clicked row keeps its ZoneRow tied to the root zone.
                var inserted = Assert.IsType<ZoneRow>(sheet.Cells[1, 0].Tag);
                Assert.Same(session.Form.ReportData.Zones[0], inserted.Zone);
            }
        }
    }
}
