// The list handlers of the bag, map-items and overview tabs.
using System;
using System.Windows.Forms;
using net.zaltaro.game.logic.msg;
using App.Game;
using App.Session2;
using GameDataCache;
using df;

namespace GameClient2
{
	public partial class MainForm
	{
		/// <summary>
		/// Lists the current account's bag: row number, goods title, type id and count. With no
		/// account or no bag the list stays empty.
		/// </summary>
		private void OnRefreshBagClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			BagListView.Items.Clear();
			if(CurrentAccount==null){
				return;
			}
			GameState state=SessionState.GetState(CurrentAccount);
			if(state.BagInfo==null){
				return;
			}
			for(int i=0; i<state.BagInfo.goods.Count; i++){
				BagItem bag=(BagItem)state.BagInfo.goods[i];
				StatsRecord pi=(StatsRecord)DataCache.GoodsById[bag.typeid];
				ListViewItem item=BagListView.Items.Add(""+(i+1));
				item.SubItems.Add(pi==null?"":pi.Title);
				item.SubItems.Add(""+bag.typeid);
				item.SubItems.Add(""+bag.count);
			}
		}

		private void OnBagColumnClick(object sender, ColumnClickEventArgs e)
		{
			SortByColumn(BagListView, e.Column);
		}

		private void OnItemColumnClick(object sender, ColumnClickEventArgs e)
		{
			SortByColumn(MapItemList, e.Column);
		}

		// The pattern of OnGuestDefinitionColumnClick: the same column again reverses the order,
		// another column sorts ascending; the first column is then renumbered 1..n.
		private void SortByColumn(ListView list, int column)
		{
			if(column==columnSorter.SortColumn){
				if(columnSorter.Order==SortOrder.Ascending){
					columnSorter.Order=SortOrder.Descending;
				}
				else{
					columnSorter.Order=SortOrder.Ascending;
				}
			}
			else{
				columnSorter.SortColumn=column;
				columnSorter.Order=SortOrder.Ascending;
			}
			list.Sort();
			for(int i=0; i<list.Items.Count; i++){
				list.Items[i].Text=(i+1)+"";
			}
		}

		/// <summary>
		/// Lists the items of the map chosen in MapItemsMapSelector (its index is the map index
		/// under which VisitTable keeps the account's maps): row number, title, prop type, position,
		/// direction, the goods on it (title, count, money), item id and its count as SaveMapFile
		/// writes it (1, 2 with auto-collect, 4 with an extra slot). A map not visited yet, or no
		/// account, leaves the list empty.
		/// </summary>
		private void OnMapSelectionChanged(object sender, EventArgs e)
		{
			MapItemList.Items.Clear();
			if(CurrentAccount==null){
				return;
			}
			GameState state=SessionState.GetState(CurrentAccount);
			MseMapInfo mi=(MseMapInfo)state.VisitTable[MapItemsMapSelector.SelectedIndex];
			if(mi==null){
				return;
			}
			for(int i=0; i<mi.items.Count; i++){
				ItemOnMap iom=(ItemOnMap)mi.items[i];
				StatsRecord pi=(StatsRecord)DataCache.GoodsById[iom.propid];
				StatsRecord goods=(StatsRecord)DataCache.GoodsById[iom.goodsid];
				int cnt=1;
				if(DataCache.HasAutoCollectPowerUp(mi, iom.id)){
					cnt=2;
				}
				if(DataCache.HasExtraSlotPowerUp(mi, iom.id)){
					cnt=4;
				}
				ListViewItem item=MapItemList.Items.Add(""+(i+1));
				item.SubItems.Add(pi==null?""+iom.propid:pi.Title);
				item.SubItems.Add(pi==null?"":DataCache.GetPropTypeLabel(pi.Level));
				item.SubItems.Add(iom.posX+","+iom.posY);
				item.SubItems.Add(""+iom.direction);
				item.SubItems.Add(goods==null?"":goods.Title);
				item.SubItems.Add(""+iom.goodscount);
				item.SubItems.Add(""+iom.goodsmoney);
				item.SubItems.Add(iom.id);
				item.SubItems.Add(""+cnt);
			}
		}

		/// <summary>The overview link: runs every list refresher.</summary>
		private void RefreshAllLists()
		{
			RefreshGuestLists(null, null);
			OnRefreshBagClicked(null, null);
			OnMapSelectionChanged(null, null);
			LoadGuestDefinitions(null, null);
			LoadItemLists();
			LoadStatistics();
		}

		/// <summary>Shows the current player's name, level and money; nothing with no account.</summary>
		private void ShowInfoDialog(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if(CurrentAccount==null){
				return;
			}
			GameState state=SessionState.GetState(CurrentAccount);
			MessageBox.Show("名称:"+state.Name+"\r\n等级:"+state.Level+"\r\n金钱:"+state.Money);
		}
	}
}
