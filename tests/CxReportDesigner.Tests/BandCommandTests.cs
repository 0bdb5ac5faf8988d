using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using CxModel;
using CxModel.Model;
using CxReportDesigner.Business;
using CxReportDesigner.Forms;
using Xunit;

namespace CxReportDesigner.Tests
{
    /// <summary>
    /// 带区：右侧数据源面板与右键菜单的增加父级/子级/同级节点、编辑数据源
    /// </summary>
    public class BandCommandTests
    {
        /// <summary>
        /// One indentation level in the band labels; a band two levels deep is prefixed with Sp +
        /// Sp.
        /// </summary>
        private const string Sp = "     ";

        [Fact]
        public void RightPanelBindsClickedBandAndFieldPanelFollows()
        {
            using (var session = new DesignerSession())
            {
                var data = session.Form.ReportData;
                // A pick made while the Top grid is clicked must not bind a band, so the first
                // zone's source stays empty.
                session.Click(session.Top, 0, 1);
                CommandHelper.BindFromRightPanel(session, "措施项目");
                Assert.Equal("", data.Zones[0].SourceName);

                session.Click(session.Main, 0, 1);
                CommandHelper.BindFromRightPanel(session, "单位工程");

                Zone zone = Assert.Single(data.Zones);
                Assert.Equal("单位工程", zone.SourceName);
                Assert.Equal("Dwgc", zone.DataRange);
                Assert.Equal(new[] { "单位工程" }, CommandHelper.Labels(session));
                CommandHelper.AssertRows(session, (zone, ZoneType.MainRow));
                // The field panel must switch to the bound source and show its columns, such as
                // Mc.
                var fields = CommandHelper.Field<TreeView>(session.Form.Designer._EditFieldForm, "tvDbField");
                Assert.Equal("单位工程", fields.Nodes[0].Text);
                Assert.Contains(fields.Nodes[0].Nodes.Cast<TreeNode>(), n => n.Text == "Mc");
            }
        }

        [Fact]
        public void DataSourceWithoutIsDataSourceAttributeLoadsAsNotDataSource()
        {
            // BaseZyPath is static. It is restored and the temp folder deleted in finally, so
            // later tests read the real source file again.
            string saved = MainForm.BaseZyPath;
            string dir = Path.Combine(Path.GetTempPath(), "cxview-" + System.Guid.NewGuid().ToString("N"));
            XElement root = XElement.Load(Path.Combine(QDPath.GetBaseDirectory(saved), AppConfig.ViewDataSourceXMLPath));
            // Only the attribute is removed from one source. That source must still load, as not a
            // data source, with its columns intact.
            root.Descendants("DataSource").Single(e => (string)e.Attribute("name") == "分部分项").Attribute("isDataSource").Remove();
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(dir, AppConfig.ViewDataSourceXMLPath)));
            root.Save(Path.Combine(dir, AppConfig.ViewDataSourceXMLPath));
            try
            {
                MainForm.BaseZyPath = dir;
                List<ViewDataSource> sources = new ViewDataSourceHelper().GetViewDataSources(null, null, null);
                Assert.Equal(new[] { "单位工程", "措施项目", "人材机汇总" }, sources.Select(s => s.Name));
                Assert.False(sources[0].Items.Single().IsDataSource);
                Assert.NotEmpty(sources[0].Items.Single().ViewColumns);
            }
            finally
            {
                MainForm.BaseZyPath = saved;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void RationVersionWithoutJiJiaMoShiStillLoadsSources()
        {
            ParameterClass parameterClass = Program.CreateParameterClass();
            // A version passed with the default JiJiaMoShi must still yield the same three
            // top-level sources.
            List<ViewDataSource> sources = new ViewDataSourceHelper().GetViewDataSources(null, "2018", parameterClass.JiJiaMoShi);
            Assert.Equal(new[] { "单位工程", "措施项目", "人材机汇总" }, sources.Select(s => s.Name));
        }

        [Fact]
        public void ClonedZoneKeepsItsOwnChildListAndLoopID()
        {
            var zone = new Zone();
            zone.ChildRow.Add(new Zone());
            // The clone must get its own ChildRow list, so adding to it leaves the original with
            // one child. It must also get a new DistintID.
            Zone clone = zone.Clone();
            clone.ChildRow.Add(new Zone());
            Assert.Single(zone.ChildRow);
            Assert.NotEqual(zone.DistintID, clone.DistintID);
        }

        [Fact]
        public void NewReportStartsWithNoClickedBandInRightPanel()
        {
            using (var session = CommandHelper.Nested())
            {
                session.Click(session.Main, 2, 1);
                // NewReport must clear the band clicked before it, so the later pick binds
                // nothing.
                session.Form.NewReport();
                CommandHelper.BindFromRightPanel(session, "单位工程");

                Assert.Equal("", Assert.Single(session.Form.ReportData.Zones).SourceName);
            }
        }

        [Fact]
        public void AddChildOffersChildrenOfSourceAndAddsRowsAndRelation()
        {
            using (var session = new DesignerSession())
            {
                var data = session.Form.ReportData;
                session.Click(session.Main, 0, 1);
                CommandHelper.BindFromRightPanel(session, "单位工程");
                session.Click(session.Main, 0, 2, MouseButtons.Right);
                // Only children of the clicked band's source are offered. head: true adds the
                // header row labelled with the page-header suffix.
                var offered = CommandHelper.Range("分部分项", head: true);
                session.Menu(session.Main, "增加子级节点");

                Assert.Equal(new[] { "分部分项" }, offered);
                Zone root = Assert.Single(data.Zones);
                Zone child = Assert.Single(root.ChildRow);
                Assert.Same(root, child.Parent);
                Assert.Equal(new[] { "单位工程", Sp + "分部分项   宽：表格页头行", Sp + "分部分项" }, CommandHelper.Labels(session));
                CommandHelper.AssertRows(session, (root, ZoneType.MainRow), (child, ZoneType.HeadRow), (child, ZoneType.MainRow));
                Relation relation = Assert.Single(data.Relations);
                // The relation links the parent's Id to the child's DwgcId, and the child stores
                // the relation's ID.
                Assert.Equal(new[] { "单位工程", "分部分项", "Id", "DwgcId" },
                    new[] { relation.ParentDataSource, relation.ChildDataSource, relation.ParentColumns, relation.ChildColumns });
                Assert.Equal(relation.ID, child.RelationID);
            }
        }

        [Fact]
        public void AddSiblingOfChildGoesAfterItsRowsUnderTheSameParent()
        {
            using (var session = CommandHelper.Nested())
            {
                var data = session.Form.ReportData;
                session.Click(session.Main, 2, 1, MouseButtons.Right);
                var offered = CommandHelper.Range("分部分项", foot: true);
                session.Menu(session.Main, "增加同级节点");

                // A sibling of a child is offered every source. Picking the child's own source
                // names the new band with the suffix 1.
                Assert.Equal(new[] { "单位工程", "分部分项", "措施项目", "人材机汇总" }, offered);
                Zone root = Assert.Single(data.Zones);
                Assert.Equal(2, root.ChildRow.Count);
                Zone child = root.ChildRow[0], sibling = root.ChildRow[1];
                Assert.Same(root, sibling.Parent);
                Assert.Equal(new[] { "单位工程", Sp + "分部分项   宽：表格页头行", Sp + "分部分项", Sp + "分部分项1", Sp + "分部分项1   宽：表格页脚行" },
                    CommandHelper.Labels(session));
                CommandHelper.AssertRows(session, (root, ZoneType.MainRow), (child, ZoneType.HeadRow), (child, ZoneType.MainRow),
                    (sibling, ZoneType.MainRow), (sibling, ZoneType.FootRow));
                // Adding a sibling creates no new relation; the count stays at one.
                Assert.Single(data.Relations);
            }
        }

        [Fact]
        public void AddSiblingFromSecondMainRowGoesRightAfterTheBand()
        {
            using (var session = new DesignerSession())
            {
                var data = session.Form.ReportData;
                session.Click(session.Main, 0, 1);
                CommandHelper.BindFromRightPanel(session, "单位工程");
                session.Click(session.Main, 0, 2, MouseButtons.Right);
                // The blank row gives the root band a second main row, which the later click on
                // row 1 targets.
                session.Menu(session.Main, "下方插入空行");
                session.Click(session.Main, 0, 2, MouseButtons.Right);
                CommandHelper.Range("措施项目", foot: true);
                session.Menu(session.Main, "增加同级节点");
                session.Click(session.Main, 1, 2, MouseButtons.Right);
                CommandHelper.Range("人材机汇总");
                session.Menu(session.Main, "增加同级节点");

                Zone root = data.Zones[0], measures = data.Zones[1], summary = data.Zones[2];
                // The band added from the second main row lands right after the root's rows, ahead
                // of the band added earlier.
                CommandHelper.AssertRows(session, (root, ZoneType.MainRow), (root, ZoneType.MainRow), (summary, ZoneType.MainRow),
                    (measures, ZoneType.MainRow), (measures, ZoneType.FootRow));
                // The sort puts the names in a fixed order, so this checks which sources are
                // exported, not the order they are exported in.
                Assert.Equal(new[] { "单位工程", "人材机汇总", "措施项目" },
                    session.Export().Descendants("DataBand").Select(b => (string)b.Attribute("DataSource")).OrderBy(n => n != "单位工程").ThenBy(n => n != "人材机汇总"));
            }
        }

        [Fact]
        public void AddParentWrapsTheBandItselfReindentsItsTreeAndPutsFootAfterIt()
        {
            using (var session = CommandHelper.Nested())
            {
                var data = session.Form.ReportData;
                Zone root = data.Zones[0], child = root.ChildRow[0];
                session.Click(session.Main, 0, 1, MouseButtons.Right);
                CommandHelper.Range("人材机汇总", foot: true);
                // The new parent wraps the clicked band with its whole subtree, and its foot row
                // goes after all of it.
                session.Menu(session.Main, "增加父级节点");

                Zone parent = Assert.Single(data.Zones);
                Assert.Same(root, Assert.Single(parent.ChildRow));
                Assert.Same(parent, root.Parent);
                Assert.Same(child, Assert.Single(root.ChildRow));
                Assert.Equal(new[] { "人材机汇总", Sp + "单位工程", Sp + Sp + "分部分项   宽：表格页头行", Sp + Sp + "分部分项", "人材机汇总   宽：表格页脚行" },
                    CommandHelper.Labels(session));
                CommandHelper.AssertRows(session, (parent, ZoneType.MainRow), (root, ZoneType.MainRow), (child, ZoneType.HeadRow),
                    (child, ZoneType.MainRow), (parent, ZoneType.FootRow));
                // Wrapping in a parent adds no relation.
                Assert.Single(data.Relations);
            }
        }

        [Fact]
        public void EditSourceOfChildOffersParentsChildrenAndAddsFootRow()
        {
            using (var session = CommandHelper.Nested())
            {
                var data = session.Form.ReportData;
                Zone root = data.Zones[0], child = root.ChildRow[0];
                // Cell text set before editing the source must survive the edit.
                session.Main.CurrentWorksheet.SetCellData(2, 1, "#分部分项[Xmmc]#");
                session.Click(session.Main, 2, 1, MouseButtons.Right);
                var offered = CommandHelper.Range("分部分项", head: true, foot: true);
                session.Menu(session.Main, "编辑数据源");

                Assert.Equal(new[] { "分部分项" }, offered);
                // Editing keeps the same zone and only adds the foot row requested by foot: true.
                Assert.True(child.IsFootRow);
                Assert.Equal("#分部分项[Xmmc]#", session.Main.CurrentWorksheet.GetCellData(2, 1));
                Assert.Equal(Sp + "分部分项   宽：表格页脚行", CommandHelper.Labels(session)[3]);
                CommandHelper.AssertRows(session, (root, ZoneType.MainRow), (child, ZoneType.HeadRow), (child, ZoneType.MainRow),
                    (child, ZoneType.FootRow));
                Assert.Same(child, Assert.Single(root.ChildRow));
                Assert.Single(data.Relations);
            }
        }

        [Fact]
        public void SourceListOpensAgainOnTheFirstClickAfterAPick()
        {
            using (var session = new DesignerSession())
            {
                bool reopened = false;
                session.Click(session.Main, 0, 1);
                CommandHelper.BindFromRightPanel(session, "单位工程");
                session.Click(session.Main, 0, 1, MouseButtons.Right);
                CommandHelper.Range("措施项目", picked: form =>
                {
                    // Clicking select again after a pick must show the source list on that first
                    // click.
                    DesignerSession.Invoke(form, "btnSelectSource_Click", CommandHelper.Field<Button>(form, "btnSelectSource"), System.EventArgs.Empty);
                    reopened = CommandHelper.Field<SourceForm>(form, "sourceForm").Visible;
                });
                session.Menu(session.Main, "编辑数据源");

                Assert.True(reopened);
                Assert.Equal("措施项目", session.Form.ReportData.Zones[0].SourceName);
            }
        }

        [Fact]
        public void CancelledOrBlankNamedBandDialogChangesNothing()
        {
            using (var session = CommandHelper.Nested())
            {
                var data = session.Form.ReportData;
                string[] labels = CommandHelper.Labels(session);
                session.Click(session.Main, 2, 1, MouseButtons.Right);
                CommandHelper.When<RangeForm>(form => DesignerSession.Invoke(form, "btnCancel_Click", null, System.EventArgs.Empty));
                session.Menu(session.Main, "增加子级节点");
                CommandHelper.When<RangeForm>(form =>
                {
                    // OK must refuse a whitespace-only name and leave the dialog open to be
                    // cancelled.
                    CommandHelper.Field<TextBox>(form, "txtSourceName").Text = "  ";
                    DesignerSession.Invoke(form, "btnOK_Click", null, System.EventArgs.Empty);
                    DesignerSession.Invoke(form, "btnCancel_Click", null, System.EventArgs.Empty);
                });
                session.Menu(session.Main, "增加子级节点");

                // Neither the cancel nor the blank name may change labels, children or relations.
                Assert.Equal(labels, CommandHelper.Labels(session));
                Assert.Empty(data.Zones[0].ChildRow[0].ChildRow);
                Assert.Single(data.Relations);
            }
        }
    }
}
