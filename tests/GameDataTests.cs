/*
 * Checks the main window's data tabs against prepared session state and the data file. Each test
 * fills a GameState in SessionState under its own account key, then opens MainForm through
 * FormDriver, sets CurrentAccount, calls a handler by name and reads the rows back from the
 * ListView; Dialogs.Answer collects any dialogs raised along the way. Sorting is checked only
 * after ShowTab. The remaining tests call DataCache and ListViewColumnSorter directly.
 */
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using App.Game;
using App.Session2;
using GameDataCache;
using net.zaltaro.game.logic.msg;
using Xunit;

namespace GameClient2.Tests
{
    public class GameDataTests
    {
        /// <summary>
        /// Returns the cell texts of row i in column order, first column included.
        /// </summary>
        private static string[] Row(ListView list, int i)
        {
            return list.Items[i].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
        }

        /// <summary>
        /// Returns column c's text from every row in the list's current display order, which is
        /// what the sort tests compare.
        /// </summary>
        private static string[] Column(ListView list, int c)
        {
            return list.Items.Cast<ListViewItem>().Select(it => it.SubItems[c].Text).ToArray();
        }

        /// <summary>
        /// Formats points as "x,y" joined by single spaces, so (4,4) and (4,3) give "4,4 4,3"; an
        /// empty list gives an empty string.
        /// </summary>
        private static string Cells(ArrayList cells)
        {
            return string.Join(" ", cells.Cast<PointXY>().Select(p => p.x + "," + p.y));
        }

        /// <summary>
        /// Every test uses a distinct account key, so state one test leaves in SessionState does
        /// not feed another.
        /// </summary>
        private static MainForm OpenAs(string qq)
        {
            MainForm form = FormDriver.Open();
            FormDriver.Set(form, "CurrentAccount", qq);
            return form;
        }

        // A list sorts once its tab has been shown, as when the user clicks its header.
        private static void ShowTab(MainForm form, string tab)
        {
            FormDriver.Get<TabControl>(form, "MainTabs").SelectedTab = FormDriver.Get<TabPage>(form, tab);
            // Lets the queued tab-change messages run before the next step reads the list.
            Application.DoEvents();
        }

        /// <summary>
        /// Item a carries both kinds of power-up, b only kind 1 and c none; the map list's last
        /// column and the power-up checks read this back.
        /// </summary>
        private static MseMapInfo MapWithPowerUps()
        {
            var map = new MseMapInfo();
            map.items.Add(new ItemOnMap { id = "a", propid = 702, posX = 2, posY = 3, direction = 1, goodsid = 406, goodscount = 5, goodsmoney = 60 });
            map.items.Add(new ItemOnMap { id = "b", propid = 700, posX = 4, posY = 1, direction = 3 });
            map.items.Add(new ItemOnMap { id = "c", propid = 706, posX = 5, posY = 1, direction = 9 });
            map.powerup.Add(new ShelfPowerUp { itemId = "a", kind = 2 });
            map.powerup.Add(new ShelfPowerUp { itemId = "a", kind = 1 });
            map.powerup.Add(new ShelfPowerUp { itemId = "b", kind = 1 });
            return map;
        }

        [Fact]
        public void GuestTabListsSpecialAndActiveGuestsWithTheirGear()
        {
            GameState state = SessionState.GetState("gd-guests");
            state.Level = 12;
            state.SpecialGuests = new MseSpecialGuest();
            state.SpecialGuests.specialinfo.Add(new SpecialGuestInfo { mapId = 1, starLvl = 3, style = 0, state = 1 });
            state.SpecialGuests.specialinfo.Add(new SpecialGuestInfo { mapId = 0, starLvl = 7, style = 0, state = 0 });
            state.ActiveGuests = new MseActivetyGuest();
            state.ActiveGuests.randGuest.AddRange(new[] { 3, 6 });
            state.ActiveGuests.randGuestState.AddRange(new[] { 1, 0 });
            MainForm form = OpenAs("gd-guests");

            FormDriver.Call(form, "RefreshGuestLists", null, null);

            ListView special = FormDriver.Get<ListView>(form, "SpecialGuestList");
            // Row 0 is the map 1 guest with state 1, shown as 保留; the first column numbers the
            // rows from 1.
            Assert.Equal(new[] { "1", "美食家", "保留", "2", "12", "无道具", "砍价术", "飞行力+3", "金删愿望+15" }, Row(special, 0));
            // Star 7 clamps to 5; level 12 takes map 0's entry from level 10.
            Assert.Equal(new[] { "2", "富豪", "售出", "1", "20", "安全帽", "闪购术", "雨衣", "飞行力+10", "金删愿望+50", "赠送力+10" }, Row(special, 1));
            ListView active = FormDriver.Get<ListView>(form, "ActiveGuestList");
            // Active rows join the guest's name with its state, 1 giving 保留 and 0 giving 售出, as
            // with guest ids 3 and 6 here.
            Assert.Equal(new[] { "1", "工人保留", "4", "飞行力+2" }, Row(active, 0));
            Assert.Equal(new[] { "2", "游客售出", "2" }, Row(active, 1));
            form.Close();
        }

        [Fact]
        public void MapItemsTabListsTheChosenMapsItemsAndSortsThem()
        {
            GameState state = SessionState.GetState("gd-map");
            state.VisitTable[1] = MapWithPowerUps();
            MainForm form = OpenAs("gd-map");
            ListView list = FormDriver.Get<ListView>(form, "MapItemList");

            // Choosing index 1 shows VisitTable[1] at once, with no refresh click; index 2 has no
            // map stored, so the list empties.
            FormDriver.Get<ComboBox>(form, "MapItemsMapSelector").SelectedIndex = 1;

            Assert.Equal(new[] { "1", "冰柜", "冰柜", "2,3", "1", "面包", "5", "60", "a", "4" }, Row(list, 0));
            Assert.Equal(new[] { "2", "木货架", "货架", "4,1", "3", "", "0", "0", "b", "2" }, Row(list, 1));
            // Column 9 reads 4 for a, which has both power-ups, 2 for b with kind 1, and 1 for c
            // with none.
            Assert.Equal("1", Row(list, 2)[9]);
            ShowTab(form, "FourthTab");
            // Sorting column 9 ascending gives 1, 2, 4, so the id column reads c, b, a.
            FormDriver.Call(form, "OnItemColumnClick", list, new ColumnClickEventArgs(9));
            Assert.Equal(new[] { "c", "b", "a" }, Column(list, 8));

            FormDriver.Get<ComboBox>(form, "MapItemsMapSelector").SelectedIndex = 2;
            Assert.Empty(list.Items);
            form.Close();
        }

        [Fact]
        public void BagTabListsGoodsWithCountsAndSortsNumbersAsNumbers()
        {
            GameState state = SessionState.GetState("gd-bag");
            state.BagInfo = new MseBagInfo();
            state.BagInfo.goods.Add(new BagItem { typeid = 700, count = 3 });
            state.BagInfo.goods.Add(new BagItem { typeid = 406, count = 12 });
            state.BagInfo.goods.Add(new BagItem { typeid = 710, count = 2 });
            MainForm form = OpenAs("gd-bag");
            ListView bag = FormDriver.Get<ListView>(form, "BagListView");

            FormDriver.Call(form, "OnRefreshBagClicked", null, null);
            Assert.Equal(new[] { "2", "面包", "406", "12" }, Row(bag, 1));
            ShowTab(form, "FifthTab");

            // The first click sorts ascending by value, giving 2, 3, 12; a text sort would give
            // 12, 2, 3.
            FormDriver.Call(form, "OnBagColumnClick", bag, new ColumnClickEventArgs(3));
            Assert.Equal(new[] { "2", "3", "12" }, Column(bag, 3));
            // The numbering column stays 1, 2, 3 after the sort, so the numbers are reassigned
            // rather than moved with their rows: item 710 was third and is now first.
            Assert.Equal(new[] { "1", "2", "3" }, Column(bag, 0));
            // A second click on the same column flips the sort to descending.
            FormDriver.Call(form, "OnBagColumnClick", bag, new ColumnClickEventArgs(3));
            Assert.Equal(new[] { "12", "3", "2" }, Column(bag, 3));
            form.Close();
        }

        [Fact]
        public void OverviewWithoutAccountLeavesAccountListsEmptyAndFillsDataLists()
        {
            MainForm form = FormDriver.Open();

            // With no account set, both handlers run without raising any dialog.
            var seen = Dialogs.Answer(() =>
            {
                FormDriver.Call(form, "OnRefreshAllClicked", null, null);
                FormDriver.Call(form, "ShowInfoDialog", null, null);
            });

            Assert.Empty(seen);
            foreach (string name in new[] { "BagListView", "MapItemList", "SpecialGuestList", "ActiveGuestList" })
            {
                Assert.Empty(FormDriver.Get<ListView>(form, name).Items);
            }
            // Only the lists fed by the data file fill: 11 guest definitions and 4 statistics
            // rows.
            Assert.Equal(11, FormDriver.Get<ListView>(form, "GuestDefinitionList").Items.Count);
            Assert.Equal(4, FormDriver.Get<ListView>(form, "StatisticsList").Items.Count);
            form.Close();
        }

        [Fact]
        public void InfoLinkShowsThePlayersNameLevelAndMoney()
        {
            GameState state = SessionState.GetState("gd-info");
            state.Name = "店长";
            state.Level = 7;
            state.Money = 1500;
            MainForm form = OpenAs("gd-info");

            var seen = Dialogs.Answer(() => FormDriver.Call(form, "ShowInfoDialog", null, null));

            // The dialog holds three lines joined by CRLF, in the order name, level, money.
            Assert.Equal(new[] { "名称:店长\r\n等级:7\r\n金钱:1500" }, seen);
            form.Close();
        }

        [Fact]
        public void GuestDefinitionTabListsEveryDefinitionWithGear()
        {
            MainForm form = FormDriver.Open();
            ListView list = FormDriver.Get<ListView>(form, "GuestDefinitionList");

            FormDriver.Call(form, "LoadGuestDefinitions", null, null);

            Assert.Equal(11, list.Items.Count);
            string[] worker = Enumerable.Range(0, 11).Select(i => Row(list, i)).Single(r => r[1] == "工人");
            // These are columns 2 to 7 of the worker row; two of its texts come back in the
            // "hidden:" form.
            Assert.Equal(new[] { "4", "2", "安全帽", "hidden:1199852732", "雨衣", "hidden:18055926602" }, worker.Skip(2).Take(6));
            Assert.Equal("雨天来", worker[10]);
            form.Close();
        }

        [Fact]
        public void GoodsTabsListBothCategories()
        {
            MainForm form = FormDriver.Open();
            ListView props = FormDriver.Get<ListView>(form, "PropList");
            ListView goods = FormDriver.Get<ListView>(form, "GoodsList");

            // Two quick clicks, the second on refresh: each list is filled once.
            FormDriver.Call(form, "OnLoadItemsClicked", null, null);
            FormDriver.Call(form, "OnRefreshItemsClicked", null, null);

            // Loading runs in the background, so the test waits until both counts are reached.
            Assert.True(Dialogs.Wait(() => props.Items.Count == 12 && goods.Items.Count == 7));
            // This short second wait must time out, which shows that neither list gained a second
            // copy.
            Assert.False(Dialogs.Wait(() => props.Items.Count > 12 || goods.Items.Count > 7, 1));
            string[] fridge = Enumerable.Range(0, 12).Select(i => Row(props, i)).Single(r => r[1] == "大冰柜");
            Assert.Equal(new[] { "4", "45", "冰柜", "900", "4" }, fridge.Skip(2));
            string[] skill = Enumerable.Range(0, 7).Select(i => Row(goods, i)).Single(r => r[1] == "闪购术");
            Assert.Equal(new[] { "3", "12", "9", "4", "4" }, skill.Skip(2));
            form.Close();
        }

        [Fact]
        public void StatisticsTabListsGoodsWithPointsPerTier()
        {
            MainForm form = FormDriver.Open();
            ListView list = FormDriver.Get<ListView>(form, "StatisticsList");

            FormDriver.Call(form, "OnLoadStatisticsClicked", null, null);
            FormDriver.Call(form, "OnLoadStatisticsClicked", null, null);

            Assert.True(Dialogs.Wait(() => list.Items.Count == 4));
            // Two clicks again leave a single set of four rows.
            Assert.False(Dialogs.Wait(() => list.Items.Count > 4, 1));
            string[] bread = Enumerable.Range(0, 4).Select(i => Row(list, i)).Single(r => r[1] == "面包");
            // The last column is 30 divided by 4 as a float, formatted with the same ToString so
            // the decimal separator follows the culture.
            Assert.Equal(new[] { "4", "30", (30f / 4f).ToString() }, bread.Skip(2));
            form.Close();
        }

        [Fact]
        public void SorterComparesNumbersAsNumbersTextAsTextAndNoneKeepsOrder()
        {
            var a = new ListViewItem(new[] { "1", "9", "b" });
            var b = new ListViewItem(new[] { "2", "10", "a" });
            var sorter = new ListViewColumnSorter { SortColumn = 1 };
            // With Order left at its default the comparer returns 0 for every pair, so sorting
            // leaves the rows as they are.
            Assert.Equal(0, sorter.Compare(a, b));
            sorter.Order = SortOrder.Ascending;
            // Ascending compares 9 and 10 as numbers, so a comes first; compared as text, "9"
            // would follow "10".
            Assert.True(sorter.Compare(a, b) < 0);
            sorter.SortColumn = 2;
            // Column 2 holds text, and b sorts after a; descending then inverts the sign.
            Assert.True(sorter.Compare(a, b) > 0);
            sorter.Order = SortOrder.Descending;
            Assert.True(sorter.Compare(a, b) < 0);
        }

        [Fact]
        public void ItemsReachTheCellsInFrontOfThemForEachDirection()
        {
            DataCache.Load();
            // With the item at (3,4), direction 1 reaches x+1 and direction 9 reaches x-1,
            // directions 3 and 5 reach y+1 and direction 7 reaches y-1; repeated cells stay in the
            // list.
            Assert.Equal("4,4 4,3", Cells(DataCache.GetAdjacentCellsForDirection(1, 2, 0, 3, 4)));
            Assert.Equal("2,4", Cells(DataCache.GetAdjacentCellsForDirection(9, 0, 0, 3, 4)));
            Assert.Equal("3,5 2,5", Cells(DataCache.GetAdjacentCellsForDirection(3, 7, 0, 3, 4)));
            Assert.Equal("3,3 3,3", Cells(DataCache.GetAdjacentCellsForDirection(7, 6, 1, 3, 4)));
            Assert.Equal("3,5 3,5 3,5 3,5", Cells(DataCache.GetAdjacentCellsForDirection(5, 2, 2, 3, 4)));
            // Direction 0 reaches no cell.
            Assert.Empty(DataCache.GetAdjacentCellsForDirection(0, 2, 0, 3, 4));
        }

        [Fact]
        public void PowerUpChecksMatchTheItemAndTheKind()
        {
            MseMapInfo map = MapWithPowerUps();
            // Kind 1 counts as auto-collect and kind 2 as extra slot; b has only kind 1.
            Assert.True(DataCache.HasAutoCollectPowerUp(map, "b"));
            Assert.False(DataCache.HasExtraSlotPowerUp(map, "b"));
            Assert.True(DataCache.HasExtraSlotPowerUp(map, "a"));
            Assert.False(DataCache.HasAutoCollectPowerUp(map, "c"));
        }

        [Fact]
        public void MapGeometryAndSpecialGuestsFollowTheDataFile()
        {
            DataCache.Load();
            Assert.Equal(12, DataCache.GetGridWidth(0, 1));
            // Both calls return 0 here instead of throwing, so callers must treat 0 as no grid.
            Assert.Equal(0, DataCache.GetGridHeight(1, 0));
            Assert.Equal(0, DataCache.GetGridWidth(2, 5));
            Assert.Equal("4,0 5,0 10,0 11,0", Cells(DataCache.GetNeutralCells(0, 1)));
            Assert.Empty(DataCache.GetNeutralCells(1, 1));
            Assert.Equal("0,0 3,2", Cells(DataCache.GetBlockedCells(2)));
            Assert.Equal("美食家", DataCache.FindSpecialGuest(10, 0, 1, 0).Name);
            Assert.Equal("明星", DataCache.FindSpecialGuest(9, 0, 1, 0).Name);
            // When no guest matches, the call returns null rather than throwing.
            Assert.Null(DataCache.FindSpecialGuest(1, 3, 1, 0));
            Assert.Equal(703, DataCache.GetGoodsIdForPropType(3));
        }
    }
}
