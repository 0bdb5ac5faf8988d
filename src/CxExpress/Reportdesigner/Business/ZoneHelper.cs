/*
 * Keeps a report designer's tree of zones and its flat list of display rows in step. SetZoneRows
 * walks myReportDesignerData.Zones depth-first and writes rows into the ZoneRows field: for each
 * zone an optional head row, its main row, its descendants' rows, then optional foot, page and
 * table rows, numbered consecutively. Most lookups, though, read myReportDesignerData.ZoneRows.
 * The Add*Zone methods reshape the tree, and the index helpers compute where a zone's rows sit in
 * that order so blank rows can be inserted or removed, after which IDs are renumbered to
 * positions. Deletion helpers clear row flags and drop relations, while UpdZoneSource rebinds a
 * zone to a data source, rebuilds its relation and assigns a per-source sequence suffix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Data;

namespace CxReportDesigner.Business
{
    public partial class ZoneHelper
    {
        /// <summary>
        /// 设计器报表数据
        /// </summary>
        public CxModel.ReportDesignerData myReportDesignerData;

        /// <summary>
        /// 节点行
        /// </summary>
        public List<CxModel.Model.ZoneRow> ZoneRows = new List<CxModel.Model.ZoneRow>();

        /// <summary>
        /// 查找基本
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public CxModel.Model.ZoneRow FindZoneRow(int id)
        {
            // Returns null when no row has this ID; after InsetTempZoneRow or DelTempZoneRow an ID
            // equals the row's position in the list.
            return this.myReportDesignerData.ZoneRows.FirstOrDefault<CxModel.Model.ZoneRow>(p => p.ID == id);
        }


        /// <summary>
        /// 把业务节点格式化成基本节点
        /// </summary>
        public void SetZoneRows()
        {
            // id is captured by the recursive lambda, so numbering continues across nested calls
            // instead of restarting at each level.
            int id = 0;
            // The list is rebuilt from scratch, so calling this again does not duplicate rows.
            ZoneRows.Clear();
            // Declared as null first so the lambda body can refer to itself and recurse.
            Action<List<CxModel.Model.Zone>> act = null;
            act = zones =>
            {
                // Local to each call, so after the recursive act returns it still holds this
                // zone's main row ID, which the trailing foot, page and table rows use as
                // ParentID.
                int parentid= -1;//记录上革新节点ID 增加页表与合计的关联

                foreach (CxModel.Model.Zone olddata in zones)
                {
                    if (olddata.IsHeadRow)
                    {
                        // The head row comes before its main row and points forward to it: its
                        // ParentID is id+1, the ID the main row receives next.
                        AddZoneRow(id, CxModel.Model.ZoneType.HeadRow, olddata, id+1);
                        id++;
                    }

                    // The main row keeps the default ParentID of -1.
                    AddZoneRow(id, CxModel.Model.ZoneType.MainRow, olddata);
                    parentid = id;
                    id++;

                    // Descendant rows are placed between the main row and the trailing rows.
                    // Example: zone A with head and foot flags and one plain child B gives A head
                    // 0 (parent 1), A main 1, B main 2, A foot 3 (parent 1).
                    act(olddata.ChildRow);

                    // Trailing rows are emitted in the fixed order foot, page, table;
                    // GetZoneRowIndexByType's offsets rely on this order.
                    if (olddata.IsFootRow)
                    {
                        AddZoneRow(id, CxModel.Model.ZoneType.FootRow, olddata, parentid);
                        id++;
                    }
                    if (olddata.IsPageRow)
                    {
                        AddZoneRow(id, CxModel.Model.ZoneType.PageRow, olddata, parentid);
                        id++;
                    }
                    if (olddata.IsTableRow)
                    {
                        AddZoneRow(id, CxModel.Model.ZoneType.TableRow, olddata, parentid);
                        id++;
                    }
                }

            };
            act(myReportDesignerData.Zones);
        }
        /// <summary>
        /// 增加节点行
        /// </summary>
        /// <param name="id"></param>
        /// <param name="zonetype"></param>
        /// <param name="zone"></param>
        private void AddZoneRow(int id, CxModel.Model.ZoneType zonetype, CxModel.Model.Zone zone,int parentid= -1)
        {
            // Rows are appended in call order, so during SetZoneRows each row's ID equals its
            // position in ZoneRows.
            CxModel.Model.ZoneRow zr = new CxModel.Model.ZoneRow();
            zr.ID = id;
            zr.SourceName = zone.SourceName;
            zr.ZoneType = zonetype;
            zr.Zone = zone;
            zr.ParentID = parentid;

            this.ZoneRows.Add(zr);
        }
        /// <summary>
        /// 业务方法，增加父级节点
        /// </summary>
        /// <param name="zone"></param>
        /// <param name="NewZone"></param>
        public void AddParentZone(CxModel.Model.Zone zone, CxModel.Model.Zone NewZone)
        {
            // Wraps zone in NewZone: NewZone takes zone's place among its siblings and zone is
            // appended as a child of NewZone, one indentation step deeper.
            CxModel.Model.Zone parentzone = zone.GetParentZone();
            if (parentzone != null)
            {
                CxModel.Model.Zone _zone = parentzone;
                // zone must be in its parent's ChildRow; a FindIndex result of -1 makes Insert
                // throw ArgumentOutOfRangeException.
                int index = _zone.ChildRow.FindIndex(p => p.ID == zone.ID);
                NewZone.SetParentZone(_zone);
                NewZone.StartSpace = _zone.StartSpace + ZoneHelper.space;
                // Inserting at zone's old index pushes zone down one place, so the later Remove
                // still finds it and NewZone ends up exactly where zone was.
                _zone.ChildRow.Insert(index, NewZone);
                CxModel.Model.Zone _newzone = zone;
                _newzone.SetParentZone(NewZone);
                _newzone.StartSpace = NewZone.StartSpace + ZoneHelper.space;
                NewZone.ChildRow.Add(_newzone);
                _zone.ChildRow.Remove(zone);
            }
            else
            {
                // Root case: the same swap is done in the root list, and NewZone's StartSpace is
                // left as the caller set it.
                int index = this.myReportDesignerData.Zones.FindIndex(p => p.ID == zone.ID);
                this.myReportDesignerData.Zones.Insert(index, NewZone);
                CxModel.Model.Zone _newzone = zone;
                _newzone.SetParentZone(NewZone);
                _newzone.StartSpace = NewZone.StartSpace + ZoneHelper.space;
                NewZone.ChildRow.Add(_newzone);
                this.myReportDesignerData.Zones.Remove(zone);
            }
        }
        /// <summary>
        /// 业务方法，增加子级节点
        /// </summary>
        /// <param name="zone"></param>
        /// <param name="NewZone"></param>
        public void AddChildZone(CxModel.Model.Zone zone, CxModel.Model.Zone NewZone)
        {
            // NewZone becomes the last child of zone, one indentation step deeper; no ZoneRow is
            // created here.
            NewZone.SetParentZone(zone);
            NewZone.StartSpace = zone.StartSpace + ZoneHelper.space;

            zone.ChildRow.Add(NewZone);
        }

        /// <summary>
        /// 业务方法，增加同级节点
        /// </summary>
        /// <param name="zone"></param>
        /// <param name="NewZone"></param>
        public CxModel.Model.Zone AddSameLevelZone(CxModel.Model.Zone zone, CxModel.Model.Zone NewZone)
        {
            // NewZone is appended after the last sibling, not directly after zone. The return
            // value is the parent, or null when zone is a root; in that case NewZone goes to the
            // end of the root list and neither its parent nor its StartSpace is set.
            CxModel.Model.Zone ozone = null;
            CxModel.Model.Zone parentzone = zone.GetParentZone();
            if (parentzone != null)
            {
                ozone = parentzone;
                NewZone.SetParentZone(ozone);
                NewZone.StartSpace = ozone.StartSpace + ZoneHelper.space;

                ozone.ChildRow.Add(NewZone);
            }
            else
            {
                this.myReportDesignerData.Zones.Add(NewZone);
            }
            return ozone;
        }

        /// <summary>
        /// 增加同级节点时 增加到同级节点的末尾的时候取得节点INDEX
        /// </summary>
        /// <param name="rowid"></param>
        /// <param name="zone"></param>
        public int GetSameLevelLastIndex(int rowid, CxModel.Model.Zone zone)
        {
            // When rowid is zone's main row ID, the result is that ID plus zone's own main and
            // foot rows minus one, plus every row of every descendant. Example: main at 5 with a
            // foot and one child that has only a main row gives 5+2-1+1 = 7, the foot row in
            // SetZoneRows order (5 main, 6 child, 7 foot).
            List<CxModel.Model.ZoneRow> zoneRows = this.myReportDesignerData.ZoneRows;

            var leavecount = zoneRows.Count(p => p.Zone.ID.Equals(zone.ID) && (p.ZoneType == CxModel.Model.ZoneType.MainRow||
                p.ZoneType== CxModel.Model.ZoneType.FootRow));

            int index = rowid + leavecount-1;
            Action<List<CxModel.Model.Zone>> act = null;
            act = list =>
            {
                foreach (CxModel.Model.Zone child in list)
                {
                    // Counts all row types of the descendant, including head, page and table rows.
                    index+= zoneRows.Count(p => p.Zone.ID.Equals(child.ID));
                    if (child.ChildRow.Count > 0)
                        act(child.ChildRow);
                }
            };
            act(zone.ChildRow);
            return index;
        }
        /// <summary>
        /// 增加同级节点时 增加到同级节点的末尾的时候取得节点INDEX
        /// </summary>
        /// <param name="zone"></param>
        public int GetLevelLastIndex(CxModel.Model.Zone zone)
        {

            int index = 0;
            // Picks the last zone at zone's level: the parent's last child, or the last root. That
            // level must be non-empty and the last zone must have a main row, because otherwise
            // lastzone or zr is null and the lookups below throw.
            CxModel.Model.Zone parentzone = zone.GetParentZone();
            CxModel.Model.Zone lastzone;
            if (parentzone!=null)
            {
                lastzone = parentzone.ChildRow.LastOrDefault();
            }
            else
            {
                lastzone = this.myReportDesignerData.Zones.LastOrDefault();

            }

            // Result is that sibling's main row ID plus its own foot, page and table rows; its
            // descendants' rows are not counted. Example: main at 7 with foot and page gives 9.
            CxModel.Model.ZoneRow zr= myReportDesignerData.ZoneRows.FirstOrDefault(p=>p.Zone?.ID== lastzone.ID&&p.ZoneType== CxModel.Model.ZoneType.MainRow);
            index = zr.ID;

            var leavecount = myReportDesignerData.ZoneRows.Count(p => p.Zone?.ID == lastzone.ID && (p.ZoneType == CxModel.Model.ZoneType.FootRow || p.ZoneType == CxModel.Model.ZoneType.PageRow || p.ZoneType == CxModel.Model.ZoneType.TableRow));
            index += leavecount;

            return index;
        }

        /// <summary>
        /// 通过设计节点和ZONE的类型查到关联的ZONEROW
        /// </summary>
        /// <param name="zone"></param>
        /// <param name="zoneType"></param>
        /// <returns></returns>
        public CxModel.Model.ZoneRow GetZoneRow(CxModel.Model.Zone zone, CxModel.Model.ZoneType zoneType)
        {
            // Rows without a Zone are skipped; returns null when the zone has no row of that type.
            return this.myReportDesignerData.ZoneRows.FirstOrDefault(p => p.Zone != null &&
                p.Zone.ID == zone.ID && p.ZoneType == zoneType);
        }
        /// <summary>
        /// 取得设计节点行的名称
        /// </summary>
        /// <param name="zone"></param>
        /// <param name="title"></param>
        /// <returns></returns>
        public string GetRowName(CxModel.Model.Zone zone,string title)
        {
            // The label is StartSpace, then SourceName, then the sequence suffix, so source
            // "Orders" with suffix "1" reads "Orders1". A non-empty title is appended after three
            // spaces and a width label.
            if (string.IsNullOrEmpty(title))
                return zone.StartSpace + zone.SourceName + zone.SourceNameXh;
            else
                return zone.StartSpace + zone.SourceName + zone.SourceNameXh + "   宽：" + title;
        }

        /// <summary>
        /// 取得设计节点行号
        /// </summary>
        /// <param name="zone"></param>
        /// <param name="zoneType"></param>
        /// <returns></returns>
        public int GetZoneRowIndexByType(CxModel.Model.Zone zone,CxModel.Model.ZoneType zoneType)
        {
            // The zone must have a main row, or .ID on the null result throws; counting starts
            // from that row's ID.
            int index = GetZoneRow(zone, CxModel.Model.ZoneType.MainRow).ID;
            int icount = 0;
            Action<List<CxModel.Model.Zone>> act = null;
            // Each descendant contributes its main row plus one row for each set flag, matching
            // what SetZoneRows emits for it.
            act = list =>
            {
                foreach (CxModel.Model.Zone child in list)
                {
                    icount++;
                    if (child.IsHeadRow)
                        icount++;
                    if (child.IsFootRow)
                        icount++;
                    if (child.IsPageRow)
                        icount++;
                    if (child.IsTableRow)
                        icount++;

                    act(child.ChildRow);
                }
            };
            act(zone.ChildRow);
            index += icount;
            // Offsets follow the foot, page, table order. Example: main at 4, one child with a
            // foot (2 rows), zone has foot and page: PageRow gives 4+2+2 = 8 (5 child main, 6
            // child foot, 7 foot, 8 page). HeadRow and MainRow get no offset.
            if (zoneType == CxModel.Model.ZoneType.FootRow)
            {
                index++;
            }
            else if (zoneType == CxModel.Model.ZoneType.PageRow)
            {
                if (zone.IsFootRow)
                    index += 2;
                else
                    index++;
            }
            else if (zoneType == CxModel.Model.ZoneType.TableRow)
            {
                if (zone.IsFootRow && zone.IsPageRow)
                    index += 3;
                else if (zone.IsFootRow || zone.IsPageRow)
                    index += 2;
                else
                    index++;
            }
            return index;
        }

        /// <summary>
        /// 插入一个空行
        /// </summary>
        /// <param name="index"></param>
        public void InsetTempZoneRow(int index)
        {
            // Inserts a blank row with no Zone; index may range from 0 to Count, otherwise Insert
            // throws. Every row's ID is then reset to its position.
            CxModel.Model.ZoneRow zr = new CxModel.Model.ZoneRow();
            this.myReportDesignerData.ZoneRows.Insert(index, zr);
            int i = 0;
            foreach (CxModel.Model.ZoneRow zone in this.myReportDesignerData.ZoneRows)
            {
                zone.ID = i;
                i++;
            }
        }

        /// <summary>
        /// 删除一个临时行
        /// </summary>
        /// <param name="index"></param>
        public void DelTempZoneRow(int index)
        {
            // index must be below Count; the remaining rows are renumbered so IDs again equal
            // positions.
            this.myReportDesignerData.ZoneRows.RemoveAt(index);
            int i = 0;
            foreach (CxModel.Model.ZoneRow zone in this.myReportDesignerData.ZoneRows)
            {
                zone.ID = i;
                i++;
            }
        }

        /// <summary>
        /// DATA是基本信息
        /// </summary>
        /// <param name="zone"></param>
        /// <returns></returns>
        public bool IsDelRow(CxModel.Model.Zone zone)
        {
            // Returns false only when zone is a root and no row belonging to another zone has a
            // non-empty SourceName; every child zone yields true.
            bool baseRow = true;

            CxModel.Model.Zone parentzone = zone.GetParentZone();
            if (parentzone == null&&!this.myReportDesignerData.ZoneRows.Any(p => p.Zone.ID != zone.ID && !string.IsNullOrEmpty(p.Zone.SourceName)))
            {
                baseRow = false;
            }

            return baseRow;
        }
        /// <summary>
        /// 删除行中的节点类型
        /// </summary>
        /// <param name="zonerow"></param>
        public bool DelZoneType(CxModel.Model.ZoneRow zonerow)
        {
            bool delnode = false;
            // Counts rows of the same zone and type. Only when exactly one exists is the matching
            // flag cleared and true returned, so the next SetZoneRows omits that row. MainRow has
            // no case and returns true without changing a flag; zero or several matches return
            // false.
            int count=this.myReportDesignerData.ZoneRows.Count(p=>p.Zone.ID==zonerow.Zone.ID&&p.ZoneType==zonerow.ZoneType);
            if (count==1)
            {
                switch (zonerow.ZoneType)
                {
                    case CxModel.Model.ZoneType.FootRow:
                        zonerow.Zone.IsFootRow = false;
                        break;
                    case CxModel.Model.ZoneType.HeadRow:
                        zonerow.Zone.IsHeadRow = false;
                        break;
                    case CxModel.Model.ZoneType.PageRow:
                        zonerow.Zone.IsPageRow = false;
                        break;
                    case CxModel.Model.ZoneType.TableRow:
                        zonerow.Zone.IsTableRow = false;
                        break;
                }
                delnode = true;
            }

            return delnode;
        }

        /// <summary>
        /// 获取删除的行
        /// </summary>
        /// <param name="zone"></param>
        /// <returns></returns>
        public ArrayList GetDelRows(CxModel.Model.Zone zone)
        {
            // Collects the ID of zone and of every descendant, each parent before its children.
            ArrayList array = new ArrayList();
            array.Add(zone.ID);

            Action<List<CxModel.Model.Zone>> act = null;
            act = list =>
            {
                foreach (CxModel.Model.Zone child in list)
                {
                    array.Add(child.ID);
                    if (child.ChildRow.Count > 0)
                        act(child.ChildRow);
                }
            };
            act(zone.ChildRow);

            // Besides collecting IDs, this removes the relations of zone and its descendants from
            // Relations.
            DelRelation(zone, true, array);

            // The IDs are sorted with the default comparer, so the result is in Guid order, not
            // tree order.
            array.Sort();
            return array;
        }
        /// <summary>
        /// 清理无关系
        /// </summary>
        /// <param name="zone"></param>
        /// <param name="loopchild"></param>
        private void DelRelation(CxModel.Model.Zone zone,bool loopchild, ArrayList delrows)
        {
            // Gathers the non-empty RelationID of zone and of all descendants, since Guid.Empty
            // means a zone has no relation, then removes each matching relation. IDs with no
            // matching relation are ignored.
            ArrayList realids = new ArrayList();
            if (zone.RelationID!= Guid.Empty)
            {
                realids.Add(zone.RelationID);
            }

            Action<List<CxModel.Model.Zone>> act = null;
            act = list =>
            {
                foreach (CxModel.Model.Zone child in list)
                {
                    if (child.RelationID != Guid.Empty)
                    {
                        realids.Add(child.RelationID);
                    }
                    if (child.ChildRow.Count > 0)
                        act(child.ChildRow);
                }
            };
            act(zone.ChildRow);
            foreach (Guid id in realids)
            {
                CxModel.Relation relation = this.myReportDesignerData.Relations.FirstOrDefault(p => p.ID == id);
                if (relation != null)
                {
                    this.myReportDesignerData.Relations.Remove(relation);
                }
            }
        }

       
        /// <summary>
        /// 创建一个数据行
        /// </summary>
        /// <param name="zone"></param>
        /// <param name="zoneType"></param>
        /// <returns></returns>
        public CxModel.Model.ZoneRow AddDataRow(CxModel.Model.Zone zone,CxModel.Model.ZoneType zoneType)
        {
            // The row is only built and returned; it is not added to any list, and ID and ParentID
            // keep their defaults.
            CxModel.Model.ZoneRow zr = new CxModel.Model.ZoneRow();
            zr.Zone = zone;
            zr.ZoneType = zoneType;
            return zr;
        }

        /// <summary>
        /// 更新节点数据源
        /// </summary>
        /// <param name="zone"></param>
        /// <param name="SourceName"></param>
        /// <param name="viewDataSource"></param>
        public void UpdZoneSource(CxModel.Model.Zone zone, string SourceName, CxModel.ViewDataSource viewDataSource)
        {
            // Rebinds zone to the new source and view settings before the relation and suffix are
            // rebuilt.
            zone.SourceName = SourceName;
            zone.DataRange = viewDataSource.DataRange;
            zone.ViewDataSource = viewDataSource;

            #region 清场

            // Clears all filters and detaches every child zone from this zone.
            zone.dataFilter.Filters.Clear();
            zone.ChildRow.Clear();

            #endregion 清场

            #region 关系重新建立

            string ParentDataSource = string.Empty;
            // Only zones that already had a relation get a new one. A root passes an empty parent
            // source, so the relation name becomes "->" plus SourceName.
            if (zone.RelationID != Guid.Empty)
            {
                if (zone.GetParentZone() != null)
                {
                    CxModel.Model.Zone parentzone = zone.GetParentZone();
                    ParentDataSource = parentzone.SourceName;
                }
                // The old relation is removed before the new one is added, leaving at most one
                // relation from this path for the zone.
                DelRelation(zone.RelationID);

                CxModel.Relation relation = AddRelation(ParentDataSource, SourceName, viewDataSource);
                zone.RelationID = relation.ID;
                zone.ParentRelationSource = ParentDataSource;
            }
            #endregion 关系重新建立

            zone.SourceNameXh = GetSourceNameXh(SourceName);

            UpdZone(zone);
        }

        /// <summary>
        /// 取得数据序列号Xh
        /// </summary>
        /// <param name="dataSource"></param>
        /// <returns></returns>
        private string GetSourceNameXh(string dataSource)
        {
            // htSourceName maps each source name to the highest suffix handed out so far. Entries
            // are first pruned and capped against the current main rows, then the counter for
            // dataSource is advanced.
            Hashtable myhtSourceName = this.myReportDesignerData.htSourceName;
            List<string> usersourcename = myReportDesignerData.ZoneRows.Where(p => p.ZoneType == CxModel.Model.ZoneType.MainRow).Select(n => n.Zone?.SourceName).ToList();

            // Keys are copied first because a Hashtable cannot be modified while its Keys
            // collection is being enumerated.
            ArrayList array = new ArrayList();
            foreach (string k in myhtSourceName.Keys)
            {
                array.Add(k);
            }
            foreach (string key in array)
            {
                // A name that no main row uses any longer is dropped, so its next use starts again
                // with an empty suffix.
                if (!usersourcename.Contains(key))
                {
                    myhtSourceName.Remove(key);
                }
                else
                {
                    // Finds the highest numeric suffix still in use for this name; int.Parse
                    // throws if a suffix is not a number.
                    List<CxModel.Model.ZoneRow> list2 = myReportDesignerData.ZoneRows.Where(p => p.ZoneType == CxModel.Model.ZoneType.MainRow && p.Zone?.SourceName == key).ToList();
                    int xh = 0;
                    foreach (var zone in list2)
                    {
                        if (!string.IsNullOrEmpty(zone.Zone.SourceNameXh))
                        {
                            int txh = int.Parse(zone.Zone.SourceNameXh);
                            if (txh > xh)
                                xh = txh;
                        }
                    }
                    // The counter is lowered to that highest suffix so freed numbers are reused.
                    // Example: counter 3 but only suffixes "" and "1" remain gives counter 1, and
                    // the next use gets "2".
                    int xh2= int.Parse(myhtSourceName[key].ToString());
                    if (xh2> xh)
                        myhtSourceName[key] = xh;
                }
            }

            string xhstr = string.Empty;
            // The first use of a name returns an empty suffix and stores 0; later uses return "1",
            // "2" and so on.
            if (myhtSourceName.ContainsKey(dataSource))
            {
                int xh = int.Parse(myhtSourceName[dataSource].ToString());
                xh += 1;
                myhtSourceName[dataSource] = xh;
                xhstr = xh.ToString();
            }
            else
            {
                myhtSourceName.Add(dataSource, 0);
            }
            return xhstr;
        }
        /// <summary>
        /// 删除关系
        /// </summary>
        /// <param name="id"></param>
        public void DelRelation(Guid id)
        {
            // Removes only the first relation with this ID and does nothing when none matches.
            CxModel.Relation relation = this.myReportDesignerData.Relations.FirstOrDefault(p => p.ID == id);
            if (relation != null)
            {
                this.myReportDesignerData.Relations.Remove(relation);
            }
        }

        /// <summary>
        /// 增加关系
        /// </summary>
        /// <param name="ParentDataSource"></param>
        /// <param name="ChildDataSource"></param>
        /// <param name="viewDataSource"></param>
        /// <returns></returns>
        public CxModel.Relation AddRelation(string ParentDataSource, string ChildDataSource, CxModel.ViewDataSource viewDataSource)
        {
            // Named "parent->child"; the parent and child column lists are taken from
            // viewDataSource and the relation is appended to Relations.
            CxModel.Relation relation = new CxModel.Relation();
            relation.Name = ParentDataSource + "->" + ChildDataSource;
            relation.ParentDataSource = ParentDataSource;
            relation.ChildDataSource = ChildDataSource;

            relation.ParentColumns = viewDataSource.ParentColumns;
            relation.ChildColumns = viewDataSource.ChildColumns;
            this.myReportDesignerData.Relations.Add(relation);

            return relation;
        }


        /// <summary>
        /// 取得设计节点
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public CxModel.Model.Zone GetZone(Guid id)
        {
            // Each level checks its own list first, then descends into each child list in order;
            // returns null when no zone has the ID.
            Func<List<CxModel.Model.Zone>, CxModel.Model.Zone> func = null;
            func = list =>
            {
                var zone = list.Find(p => p.ID == id);
                if (zone != null)
                    return zone;

                foreach (var zonex in list)
                {
                    if (zonex.ChildRow.Any())
                    {
                        zone = func(zonex.ChildRow);
                        if (zone != null)
                            return zone;
                    }
                }

                // Reached only when neither this level nor any subtree matched, so zone is null
                // here.
                return zone;
            };
            return func(this.myReportDesignerData.Zones);
        }

        /// <summary>
        /// 更新设计节点
        /// </summary>
        /// <param name="zone"></param>
        public void UpdZone(CxModel.Model.Zone zone)
        {
            CxModel.Model.Zone myzone = GetZone(zone.ID);
            if (myzone != null)
            {
                myzone = zone;
            }

        }

        /// <summary>
        /// 清理空子节点
        /// </summary>
        /// <param name="parent"></param>
        public void DelNoChildZone(CxModel.Model.Zone parent)
        {
            // Removes from parent's direct children every child that no row references, whatever
            // the row type; deeper levels are not examined.
            ArrayList array = new ArrayList();
            foreach (CxModel.Model.Zone child in parent.ChildRow)
            {
                CxModel.Model.ZoneRow zr = this.myReportDesignerData.ZoneRows.FirstOrDefault(p => p.Zone.ID == child.ID);
                if (zr == null)
                    array.Add(child);
            }
            // Removal happens in a second loop because changing ChildRow while enumerating it with
            // foreach would throw.
            foreach (CxModel.Model.Zone child in array)
            {
                parent.ChildRow.Remove(child);
            }
        }
    }
}
