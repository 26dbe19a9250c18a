/*
 * Draws a walked path on the map grid, imports a map file and applies it through server messages,
 * and fills and sorts the form's list views. RunPathAnimation steps a marker across the grid,
 * paints each step into Canvas and puts MapBitmap back into MapPictureBox every 50 ms.
 * OnSolveClicked copies the auto-match checkbox into autoMatch and starts ImportMapFile on a new
 * thread. ImportMapFile reads and decrypts a JSON map, selects that map through ConnectionManager,
 * and builds one MceSetItem from the account's items, which it sends only when every item gets
 * used. The Load methods fill the lists from DataCache, and the column-click handlers sort them
 * through the one shared columnSorter and renumber the first column.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using net.zaltaro.game.logic.msg;
using Jayrock.Json;
using Jayrock.Json.Conversion;
using System.IO;
using System.Threading;
using net.zaltaro.common;
using App.Game;
using App.Net.Transport;
using App.Session2;
using App.StringsC;
using Diagnostics2;
using GameDataCache;
using Game.Players;
using Persistence;
using df;

namespace GameClient2
{
	public partial class MainForm : System.Windows.Forms.Form
	{

		/// <summary>
		/// Animates a walk from EndCell and stops one column past StartCell on the same
		/// row. At each step it tries left, up, right, then down, and takes the first open
		/// neighbour that does not reverse the previous move.
		/// </summary>
		private void RunPathAnimation() 
		{
			try
			{
				// now is a separate PointXY holding EndCell's coordinates, so moving the marker
				// leaves EndCell unchanged.
				PointXY now=new PointXY();
				now.x=EndCell.x;
				now.y=EndCell.y;

				// used records every cell stepped onto. Stepping onto a recorded cell again shows
				// a message and ends the walk.
				ArrayList used=new ArrayList();

				// top holds the direction of the last move: 0 up, 1 right, 2 down, 3 left, and -1
				// before the first move. Each branch refuses the neighbour that would undo that
				// move.
				int top=-1;

				// count accumulates over the whole walk and is drawn under the grid at the end.
				int count=0;

				bool stopped=false;
					
				while (true)
				{
					// The 50 ms pause sets the pace, and assigning MapBitmap on each pass shows
					// the circles drawn since the last pass.
					Thread.Sleep(50);
					MapPictureBox.Image=MapBitmap;

					// Each pass adds the number of TileList entries equal to the current cell, so
					// a cell listed twice in TileList counts twice.
					for(int i=0;i<TileList.Count;i++){
						PointXY p=(PointXY)TileList[i];
						if (p.Equals(now) )
						{
							count++;
						}
					}

						// The goal test comes after counting, so the final cell is counted too.
						// Setting stopped suppresses the closing message.
						if (now.x==StartCell.x+1 && now.y==StartCell.y)
						{
							stopped=true;
							break;
						}

						// A fresh c is made on each pass because the accepted c object itself is
						// stored in used, and reusing it would change the stored entry.
						PointXY c=new PointXY();
						c.x=now.x-1;
						c.y=now.y;
						// A neighbour is open when it is not in OccupiedCells and lies inside the
						// grid.
						if (!OccupiedCells.Contains(c) && c.y>=0 && c.x<GridColumns && c.x>=0)
						{
							if (top!=1)// do not reverse the last move
							{

								if (used.Contains(c))
								{
									MessageBox.Show(ResourceStrings.ReadResourceString(1015202777, 923011187, 476872059));
									stopped=true;
									break;
								}
								

								now.x=c.x;
								now.y=c.y;

								// Columns are drawn mirrored, so column 0 sits at the right edge.
								// Example: GridColumns=10, CellWidth=30 and now.x=2 give
								// px=(10-1-2)*30+8=218. With CellWidth=30 the circle is inset 4 px
								// and is 14 px wide.
								int px=(GridColumns-1-now.x)*CellWidth+8;
								int py=now.y*CellHeight+8;

								Canvas.FillEllipse(Brushes.Green,px+4,py+4,CellWidth-16,CellHeight-16);
								used.Add(c);

								top=3;

								continue;
							}
						}


						// The upward candidate is tried second. Only y decreases here, so y>=0 is
						// its row bound.
						c.x=now.x;
						c.y=now.y-1;
						if (!OccupiedCells.Contains(c) && c.y>=0 && c.x<GridColumns)
						{
							if (top!=2)// do not reverse the last move
							{

								if (used.Contains(c))
								{
									MessageBox.Show(ResourceStrings.ReadResourceString(1993379215, 923011199, 476872059));
									stopped=true;
									break;
								}
								

								now.x=c.x;
								now.y=c.y;

								int px=(GridColumns-1-now.x)*CellWidth+8;
								int py=now.y*CellHeight+8;

								Canvas.FillEllipse(Brushes.Green,px+4,py+4,CellWidth-16,CellHeight-16);
								used.Add(c);

								top=0;

								continue;
							}
						}

						// The rightward candidate is tried third and makes top 1, which then
						// blocks an immediate step left.
						c.x=now.x+1;
						c.y=now.y;
						if (!OccupiedCells.Contains(c) && c.y>=0 && c.x<GridColumns && c.x>=0)
						{
							if (top!=3)// do not reverse the last move
							{

								if (used.Contains(c))
								{
									MessageBox.Show(ResourceStrings.ReadResourceString(272874190, 923011195, 476872059));
									stopped=true;
									break;
								}
								

								now.x=c.x;
								now.y=c.y;

								int px=(GridColumns-1-now.x)*CellWidth+8;
								int py=now.y*CellHeight+8;

								Canvas.FillEllipse(Brushes.Green,px+4,py+4,CellWidth-16,CellHeight-16);
								used.Add(c);

								top=1;

								continue;
							}
						}

						
						// The downward candidate is tried last and is the only one tested against
						// GridRows, since only it increases y.
						c.x=now.x;
						c.y=now.y+1;
						if (!OccupiedCells.Contains(c) && c.y>=0 && c.y<GridRows && c.x<GridColumns && c.x>=0)
						{
							if (top!=0)// do not reverse the last move
							{

								if (used.Contains(c))
								{
									MessageBox.Show(ResourceStrings.ReadResourceString(354544249, 923011175, 476872059));
									stopped=true;
									break;
								}
								

								now.x=c.x;
								now.y=c.y;

								int px=(GridColumns-1-now.x)*CellWidth+8;
								int py=now.y*CellHeight+8;

								Canvas.FillEllipse(Brushes.Green,px+4,py+4,CellWidth-16,CellHeight-16);
								used.Add(c);

								top=2;

								continue;
							}
						}

						// Reached when no candidate is open or every open one would undo the last
						// move. stopped stays false, so the closing message below is shown.
						break; 
				}

				// The message appears only when the walk stalled, not when it reached the goal or
				// revisited a cell.
				if(!stopped){
					MessageBox.Show(ResourceStrings.ReadResourceString(55956276, 923011093, 476872049)) ;
				}

				// Puts the text 26 px below the grid. With CellHeight=30 and GridRows=10 that is
				// y=326.
				int textY=CellHeight*GridRows+26;
				// The label is a resource string followed by count. The font is disposed as soon
				// as the text is drawn.
				Font font=new Font(ResourceStrings.ReadResourceString(1012373957, 923011089, 476872059),9f,FontStyle.Regular);
				Canvas.DrawString(ResourceStrings.ReadResourceString(134438010, 923011077, 476872051)+count,font,Brushes.Red,200f,textY);
				font.Dispose();

			}
			catch (Exception)
			{
			}	
		}

        
		#region PaintBackground
		/// <summary>
		/// Draws RenderedImage at the form's origin when it is set. Any exception while drawing is
		/// ignored.
		/// </summary>
		private void PaintBackground(Object sender, System.Windows.Forms.PaintEventArgs e) 
		{
			try 
			{
				if (RenderedImage != null) 
				{
					e.Graphics.DrawImage(RenderedImage, 0, 0);
				}
			} 
			catch
			{
				;
			}
		}
		#endregion

		#region OnSolveClicked
		private void OnSolveClicked(object sender,System.EventArgs e)
		{
			// autoMatch is set before the thread starts, so ImportMapFile sees the checkbox state
			// of this click.
			if(AutoMatchCheckBox.Checked){
				autoMatch=true;
			}else{
				autoMatch=false;
			}
			
			
			// The import runs off the UI thread, so its server round trips and message boxes do
			// not block the form.
			new Thread(new ThreadStart(this.ImportMapFile)).Start();
		}
		#endregion
		
		#region ImportMapFile
		private void ImportMapFile()
		{
			// hmSession records whether AutoUpdate was on. AutoUpdate is switched off for the
			// import, and the finally block turns it back on only in that case, including on early
			// returns.
			bool hmSession=false;
			String servantId =CurrentAccount;
			// The cast expects SessionState.Profiles to hold a UserProfile for CurrentAccount.
			UserProfile session=(UserProfile)SessionState.Profiles[servantId];
			if(session.AutoUpdate){
				session.AutoUpdate=false;
				hmSession=true;
			}
			try
			{
				if(LoadedFilePath==null)
				{
					MessageBox.Show(ResourceStrings.ReadResourceString(1206406268, 923011589, 476872047));
					return;
				}
				bool check=false;
				GameState hero=SessionState.GetState(servantId);
						
				FileInfo file=new FileInfo(LoadedFilePath);
				// 读取JSON文件
				StreamReader sr=file.OpenText(); 
				String json=sr.ReadToEnd();
				sr.Close();

				try{
					// If decryption fails the import stops, unless the title box holds one
					// specific value. In that case the raw file text is parsed as JSON.
					json=net.zaltaro.common.JJMUtil.DesDecrypt(json);
				}catch{
					MessageBox.Show(ResourceStrings.ReadResourceString(2031343805, 923012055, 476872013));
					
					if(MapFileTitleTextBox.Text!= ResourceStrings.ReadResourceString(1938766747, 923012037, 476872049)){
						return;
					}
				}

				// The user can still cancel here, after decryption and before any message is sent.
				if (System.Windows.Forms.DialogResult.Cancel== MessageBox.Show(ResourceStrings.ReadResourceString(1022357824, 923012001, 476871963), ResourceStrings.ReadResourceString(1892922511, 923012013, 476872059), MessageBoxButtons.OKCancel))
				{
					return;
				}

				// The root must be a JSON object. The map index read here is sent to the server as
				// index+1, and perLvl must equal the hero's level or the import ends.
				JsonObject map=(JsonObject)JsonConvert.Import(json);			
				int mapPathIndex=int.Parse(map[ResourceStrings.ReadResourceString(2075866607, 923011927, 476872053)].ToString());
										
				int perLvl=int.Parse(map[ResourceStrings.ReadResourceString(398158076, 923011923, 476872059)].ToString());
				// Up to five attempts are made. Each sends init, detail, select and detail again,
				// then compares hero.MapInfo.mapindex with the file's index directly. Example: a
				// file index of 4 is sent as 5 and succeeds when mapindex reads 4. A level
				// mismatch ends the import at once; otherwise the next attempt repeats the sends.
				for(int ii=0;ii<5;ii++){

					Logger.WriteLog(servantId,ResourceStrings.ReadResourceString(350808564, 923011905, 476872049)+(mapPathIndex+1)+ResourceStrings.ReadResourceString(1010274483, 923011953, 476872047));

					net.zaltaro.game.logic.msg.MceInit init=new net.zaltaro.game.logic.msg.MceInit();
					ConnectionManager.SendMessage(servantId,init,true);

					net.zaltaro.game.logic.msg.MceMapDetail detail=new net.zaltaro.game.logic.msg.MceMapDetail();
					ConnectionManager.SendMessage(servantId,detail,true);

					net.zaltaro.game.logic.msg.MceSelectMap msg=new net.zaltaro.game.logic.msg.MceSelectMap();
					msg.id=hero.Key;
					msg.index=(mapPathIndex+1);
					msg.hasIndex=true;
					ConnectionManager.SendMessage(servantId,msg,true);
					ConnectionManager.SendMessage(servantId,detail,true);
						
					if(hero.MapInfo.mapindex==mapPathIndex){
						check=true;
						break;
					}else{
						if(hero.MapInfo.perfactLvl!=perLvl){
							MessageBox.Show(ResourceStrings.ReadResourceString(781561877, 923011947, 476872037)+perLvl+ResourceStrings.ReadResourceString(1160576680, 923011841, 476872041)+hero.MapInfo.perfactLvl+ResourceStrings.ReadResourceString(727417734, 923011895, 476872049));
							return;
						}
					}	
				}
				// After five attempts without a matching index, the import ends without sending
				// anything.
				if(!check){
					MessageBox.Show(ResourceStrings.ReadResourceString(519412197, 923011883, 476872035)+(mapPathIndex+1)+ResourceStrings.ReadResourceString(1632564102, 923011285, 476872061));
					return;
				}

				// mapItems is a working copy of the hero's items. Matched items are removed from
				// it, so each item is placed at most once, and what remains decides whether
				// anything is sent.
				ArrayList mapItems=new ArrayList();
				
				for(int i=0;i<hero.MapInfo.items.Count;i++){
					mapItems.Add(hero.MapInfo.items[i]);							
				}

				// The named field holds an array. Each element is parsed back into map, which
				// replaces the root object from here on.
				JsonArray items=(JsonArray)JsonConvert.Import(map[ResourceStrings.ReadResourceString(122641295, 923011289, 476872051)].ToString());
				MceSetItem setitem=new MceSetItem();
					
				for( int i=0;i<items.Count;i++ ){
					map=(JsonObject)JsonConvert.Import(items[i].ToString());
						
					// Each entry supplies x, y, type and direction for one placement.
					int mapX=int.Parse(map[ResourceStrings.ReadResourceString(568914392, 923011291, 476872061)].ToString());
					int mapY=int.Parse(map[ResourceStrings.ReadResourceString(453604390, 923011269, 476872061)].ToString());
					int mapType=int.Parse(map[ResourceStrings.ReadResourceString(1397793875, 923011277, 476872055)].ToString());
					int mapDir=int.Parse(map[ResourceStrings.ReadResourceString(1971947086, 923011275, 476872057)].ToString());
					bool fh=false;
						
					// First pass: take the first item whose Level equals the entry's type.
					// Removing it inside the loop is harmless because the loop breaks right after.
					for(int j=0;j<mapItems.Count;j++){
						net.zaltaro.game.logic.msg.ItemOnMap item=(net.zaltaro.game.logic.msg.ItemOnMap)mapItems[j];
						StatsRecord prop=(StatsRecord)DataCache.GoodsById[item.propid];
						if(prop.Level==mapType){
							net.zaltaro.game.logic.msg.SetItem action=new net.zaltaro.game.logic.msg.SetItem();
							action.fromtype=0;
							action.direction=mapDir;
							action.id=item.id;
							action.hasId=true;
							action.typeId=item.propid;
							action.x=mapX;
							action.y=mapY;
							setitem.actions.Add(action);					 
							fh=true;
							mapItems.Remove(item);
							break;
						}

							
					}
						
					// The second pass runs only with autoMatch. Levels fall into two groups,
					// {0,1,6} and all others, and any item may stand in for an entry type of its
					// own group. Example: for type 1 with no level-1 item left, a level-6 item is
					// used.
					if(!fh && autoMatch){
							
						for(int j=0;j<mapItems.Count;j++){
								
							net.zaltaro.game.logic.msg.ItemOnMap item=(net.zaltaro.game.logic.msg.ItemOnMap)mapItems[j];
							StatsRecord prop=(StatsRecord)DataCache.GoodsById[item.propid];
								
								
							if(prop.Level==0 || prop.Level==1 || prop.Level==6){
								if(mapType==0 || mapType==1 || mapType==6){
									net.zaltaro.game.logic.msg.SetItem action=new net.zaltaro.game.logic.msg.SetItem();
									action.fromtype=0;
									action.direction=mapDir;
									action.id=item.id;
									action.hasId=true;
									action.typeId=item.propid;
									action.x=mapX;
									action.y=mapY;
									setitem.actions.Add(action);					 
									fh=true;
									mapItems.Remove(item);
									break;
								}
							}
							if(prop.Level!=0 && prop.Level!=1 && prop.Level!=6){
							
								if(mapType!=0 && mapType!=1 && mapType!=6){
									net.zaltaro.game.logic.msg.SetItem action=new net.zaltaro.game.logic.msg.SetItem();
									action.fromtype=0;
									action.direction=mapDir;
									action.id=item.id;
									action.hasId=true;
									action.typeId=item.propid;
									action.x=mapX;
									action.y=mapY;
									setitem.actions.Add(action);					 
									fh=true;
									mapItems.Remove(item);
									break;
								}
							}
						}
							
					}
					// When nothing matched, the action carries fromtype 1 and a typeId looked up
					// from the entry's type, with no item id.
					if(!fh){
						net.zaltaro.game.logic.msg.SetItem action=new net.zaltaro.game.logic.msg.SetItem();
						action.fromtype=1;
						action.direction=mapDir;
						action.typeId=DataCache.GetGoodsIdForPropType(mapType);
						action.x=mapX;
						action.y=mapY;
						setitem.actions.Add(action);
					}
				}		
					
				// Leftover items stop the send. They are tallied per Level and listed in a
				// message, and setitem is sent only when every item was placed.
				if(mapItems.Count>0){		
					Hashtable h=new Hashtable();
					for(int i=0;i<mapItems.Count;i++){
						net.zaltaro.game.logic.msg.ItemOnMap item=(net.zaltaro.game.logic.msg.ItemOnMap)mapItems[i];
						StatsRecord prop=(StatsRecord)DataCache.GoodsById[item.propid];
								
						int v=0;
						// The count is bumped by removing and re-adding the key. Example: leftover
						// levels 2, 2, 5 give {2:2, 5:1}.
						if(h.Contains(prop.Level)){
							v=(int)h[prop.Level];
							h.Remove(prop.Level);
						}
						v++;
						h.Add(prop.Level,v);
					}
					IEnumerator it=h.Keys.GetEnumerator();
					String n=ResourceStrings.ReadResourceString(365358297, 923011275, 476872063);
					while (it.MoveNext())
					{
						int v=(int)it.Current;
						int e=(int)h[v];
						string text=DataCache.GetPropTypeLabel(v);
						n+=ResourceStrings.ReadResourceString(1443985028, 923011325, 476872053)+text+ResourceStrings.ReadResourceString(897469486, 923011321, 476872059)+e+ResourceStrings.ReadResourceString(350486219, 923011303, 476872057);
					}
					// Drops the last character of n. At least one entry was appended, because this
					// branch needs a non-empty mapItems.
					n=n.Substring(0,n.Length-1);

					MessageBox.Show(ResourceStrings.ReadResourceString(905436376, 923011223, 476872047)+n+ResourceStrings.ReadResourceString(1882743242, 923011211, 476872035),ResourceStrings.ReadResourceString(849699563, 923011255, 476872059),MessageBoxButtons.OK);
				}else{
					ConnectionManager.SendMessage(servantId,setitem,true);
					MessageBox.Show(ResourceStrings.ReadResourceString(749596686, 923011137, 476872013)) ;
				}					
					
				// The finally block below still runs afterwards and turns AutoUpdate back on when
				// hmSession is set.
				session.AutoUpdate=false;


			}
			catch (Exception ex)
			{
				// Any exception, such as a parse failure or a missing JSON field, ends the import
				// with a single generic message.
				MessageBox.Show(ResourceStrings.ReadResourceString(59781042, 923011191, 476872049));
			}finally{
				if(hmSession){
					session.AutoUpdate=true;
				}
			}
		}
		#endregion
		
		#region OnStatusLinkDoubleClick
		private void OnStatusLinkDoubleClick(object sender,System.EventArgs e)
		{

			// Acts only when the third entry is selected. The import then runs on the UI thread
			// and uses whatever autoMatch currently holds.
			if(MapSelector.SelectedIndex==2)
			{
				ImportMapFile();
			}
		}	
		#endregion
			
		#region OnPreviewMouseClick
		private void OnPreviewMouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Opens a viewer on the current MapBitmap, as the click handler below also does.
			new bn.BitmapViewerForm(MapBitmap).Show();
		}
		#endregion

		#region OnPreviewClick
		private void OnPreviewClick(object sender, System.EventArgs e)
		{
			new bn.BitmapViewerForm(MapBitmap).Show();
		}
		#endregion

		#region LoadGuestDefinitions
		private void LoadGuestDefinitions(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// Rows are numbered from 1 in the order GuestsById's keys enumerate. The columns
				// are name, level, slot, three equipment titles, three amounts and a note.
				GuestDefinitionList.Items.Clear();
				IEnumerator it=DataCache.GuestsById.Keys.GetEnumerator();
				int count=1;
				while( it.MoveNext())
				{
					int id=(int)it.Current;
					PlayerInfo map=(PlayerInfo)DataCache.GuestsById[id];
					ListViewItem meet=GuestDefinitionList.Items.Add(count++.ToString());
							
					meet.SubItems.Add(map.Name);
					
					meet.SubItems.Add(map.Level+"");
					meet.SubItems.Add(map.Slot+"");
					// An id of 0 or less, or a lookup whose record is missing or fails, writes a
					// resource placeholder instead of a title.
					if(map.HeadItemId>0){
						try
						{
							StatsRecord prop=(StatsRecord)DataCache.GoodsById[map.HeadItemId];
							meet.SubItems.Add( prop.Title);
						}
						catch
						{
							meet.SubItems.Add(ResourceStrings.ReadResourceString(451883964, 923011707, 476872063));
						}
					}else{
						meet.SubItems.Add(ResourceStrings.ReadResourceString(1891829739, 923011707, 476872063));
					}
					if(map.WeaponItemId>0){
						try
						{
							StatsRecord prop=(StatsRecord)DataCache.GoodsById[map.WeaponItemId];
							meet.SubItems.Add( prop.Title);
						}
						catch
						{
							meet.SubItems.Add(ResourceStrings.ReadResourceString(1367391910, 923011707, 476872063));
						}
					}else{
						meet.SubItems.Add(ResourceStrings.ReadResourceString(1199852732, 923011707, 476872063));
					}

					if(map.ArmorItemId>0){
						try
						{
							StatsRecord prop=(StatsRecord)DataCache.GoodsById[map.ArmorItemId];
							meet.SubItems.Add( prop.Title);
						}
						catch
						{
							meet.SubItems.Add(ResourceStrings.ReadResourceString(912728388, 923011707, 476872063));
						}
					}else{
						meet.SubItems.Add(ResourceStrings.ReadResourceString(862844514, 923011707, 476872063));
					}

					// A positive amount is written after a resource prefix, and zero or less
					// writes a placeholder. The next two columns follow the same rule.
					if(map.FlightPower>0){
						meet.SubItems.Add(ResourceStrings.ReadResourceString(1805592660, 923011681, 476872057)+map.FlightPower);
					}else{
						meet.SubItems.Add(ResourceStrings.ReadResourceString(226778996, 923011681, 476872063));
					}

					if(map.Coins>0){
						meet.SubItems.Add(ResourceStrings.ReadResourceString(872905818, 923011695, 476872057)+map.Coins);
					}else{
						meet.SubItems.Add(ResourceStrings.ReadResourceString(1167064429, 923011695, 476872063));
					}

					if(map.Tokens>0){
						meet.SubItems.Add(ResourceStrings.ReadResourceString(53644454, 923011605, 476872057)+map.Tokens);
					}else{
						meet.SubItems.Add(ResourceStrings.ReadResourceString(26878451, 923011605, 476872063));
					}
					meet.SubItems.Add(map.Note);
				}
			}
			catch(Exception)
			{
			}
		}
		#endregion

		#region OnLoadItemsClicked
		private void OnLoadItemsClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// BeginInvoke queues LoadItemLists on the UI thread and returns before it runs.
			this.BeginInvoke(new ThreadStart(this.LoadItemLists));
		}
		#endregion
		#region LoadItemLists
		private void LoadItemLists()
		{
			try
			{
				PropList.Items.Clear();
				GoodsList.Items.Clear();
				IEnumerator it=DataCache.GoodsById.Keys.GetEnumerator();
				int count=1;
				int mapcount=1;
				while( it.MoveNext())
				{
					int id=(int)it.Current;
					StatsRecord prop=(StatsRecord)DataCache.GoodsById[id];
					// Category 7 rows go to PropList and category 4 rows to GoodsList.
					// Each list has its own row counter.
					if(prop.Kind==7)
					{
						ListViewItem meet=PropList.Items.Add(count++.ToString());

						// The two lists take their value column from different DataCache lookups.
						// Records of any kind other than 7 or 4 are skipped.
						int typeid=DataCache.GetGoodsValue(id);
						
						meet.SubItems.Add(prop.Title);
						meet.SubItems.Add(prop.Tier+"");
						meet.SubItems.Add(prop.Score+"");
						meet.SubItems.Add(DataCache.GetPropTypeLabel(prop.Level));
						meet.SubItems.Add(typeid+"");
						meet.SubItems.Add(prop.Streak+"");
					}
					if (prop.Kind==4)
					{
						ListViewItem meet=GoodsList.Items.Add(mapcount++.ToString());
						int typeid=DataCache.GetLevelOffset(id);
						
						meet.SubItems.Add(prop.Title);
						meet.SubItems.Add(prop.Tier+"");
						meet.SubItems.Add(prop.Score+"");
						meet.SubItems.Add(prop.Wins+"");
						meet.SubItems.Add(typeid+"");
						meet.SubItems.Add(prop.Losses+"");

					}
				}
			}
			catch
			{
			}
		}
		#endregion

		#region OnRefreshItemsClicked
		private void OnRefreshItemsClicked(object sender,System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Queues the same reload as OnLoadItemsClicked.
			this.BeginInvoke(new ThreadStart(this.LoadItemLists));
		}
		#endregion
		#region OnGuestDefinitionColumnClick
		private void OnGuestDefinitionColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			try
			{
				// columnSorter is shared by all the sorted lists. A click toggles the order whenever
				// this column index was the last one sorted, in any of the lists. Any other column
				// starts ascending.
				if (e.Column == columnSorter.SortColumn)
				{
					if (columnSorter.Order == SortOrder.Ascending)
					{
						columnSorter.Order = SortOrder.Descending;
					}
					else
					{
						columnSorter.Order = SortOrder.Ascending;
					}
				}
				else
				{
					columnSorter.SortColumn = e.Column;
					columnSorter.Order = SortOrder.Ascending;
				}
				// After sorting, the first column is rewritten 1..n, so the numbering follows the
				// new order rather than the load order.
				GuestDefinitionList.Sort();
				for(int i=0 ;i<GuestDefinitionList.Items.Count;i++ ){
					GuestDefinitionList.Items[i].Text=(i+1)+"";
				}
			}
			catch
			{
			}
		}
		#endregion

		#region OnPropColumnClick
		private void OnPropColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			try
			{
				// Uses the same toggle rule and the same shared columnSorter state as the guest
				// list handler.
				if (e.Column == columnSorter.SortColumn)
				{
					if (columnSorter.Order == SortOrder.Ascending)
					{
						columnSorter.Order = SortOrder.Descending;
					}
					else
					{
						columnSorter.Order = SortOrder.Ascending;
					}
				}
				else
				{
					columnSorter.SortColumn = e.Column;
					columnSorter.Order = SortOrder.Ascending;
				}
				PropList.Sort();
				for(int i=0 ;i<PropList.Items.Count;i++ ){
					PropList.Items[i].Text=(i+1)+"";
				}
			}
			catch
			{
			}
		}
		#endregion

		#region OnGoodsColumnClick
		private void OnGoodsColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			try
			{
				// Same toggle rule; only the list that is sorted and renumbered differs.
				if (e.Column == columnSorter.SortColumn)
				{
					if (columnSorter.Order == SortOrder.Ascending)
					{
						columnSorter.Order = SortOrder.Descending;
					}
					else
					{
						columnSorter.Order = SortOrder.Ascending;
					}
				}
				else
				{
					columnSorter.SortColumn = e.Column;
					columnSorter.Order = SortOrder.Ascending;
				}
				GoodsList.Sort();
				for(int i=0 ;i<GoodsList.Items.Count;i++ ){
					GoodsList.Items[i].Text=(i+1)+"";
				}
			}
			catch
			{
			}
		}
		#endregion

		#region OnStatisticsColumnClick
		private void OnStatisticsColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			try
			{
				// Same toggle rule, applied to StatisticsList.
				if (e.Column == columnSorter.SortColumn)
				{
					if (columnSorter.Order == SortOrder.Ascending)
					{
						columnSorter.Order = SortOrder.Descending;
					}
					else
					{
						columnSorter.Order = SortOrder.Ascending;
					}
				}
				else
				{
					columnSorter.SortColumn = e.Column;
					columnSorter.Order = SortOrder.Ascending;
				}
				StatisticsList.Sort();
				for(int i=0 ;i<StatisticsList.Items.Count;i++ ){
					StatisticsList.Items[i].Text=(i+1)+"";
				}
			}
			catch
			{
			}
		}
		#endregion

		#region OnLoadStatisticsClicked
		private void OnLoadStatisticsClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Queues LoadStatistics on the UI thread.
			this.BeginInvoke(new ThreadStart(this.LoadStatistics));
		}
		#endregion
		
		#region LoadStatistics
		private void LoadStatistics()
		{
			try
			{
				StatisticsList.Items.Clear();
				IEnumerator it=DataCache.GoodsById.Keys.GetEnumerator();
				int count=1;
				while( it.MoveNext())
				{
					int id=(int)it.Current;
					StatsRecord prop=(StatsRecord)DataCache.GoodsById[id];
					// Only records with positive Points are listed. The last column is Points
					// divided by Tier as a float: Points 30 and Tier 4 give 7.5. A Tier of 0 gives
					// Infinity rather than an exception.
					if(prop.Points>0)
					{
						ListViewItem meet=StatisticsList.Items.Add(count++.ToString());
						
						meet.SubItems.Add(prop.Title);
						meet.SubItems.Add(prop.Tier+"");
						
						meet.SubItems.Add(prop.Points+"");
						float  f=(float)prop.Points/prop.Tier;
						meet.SubItems.Add(f+"");
					}
				}
			}
			catch
			{
			}
		}
		#endregion

		#region OnRefreshAllClicked
		private void OnRefreshAllClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Calls RefreshAllLists directly on the UI thread.
			RefreshAllLists();
		}
		#endregion

		#region OnDetailLinkDoubleClick
		private void OnDetailLinkDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only writes a log entry for the current account.
			Logger.WriteLog(CurrentAccount,ResourceStrings.ReadResourceString(945413833, 923011707, 476872061));

		}
		#endregion

		private void OnRemoveMouseClick(object sender,System.Windows.Forms.MouseEventArgs e)
		{
			// Only writes a log entry for the current account.
			Logger.WriteLog(CurrentAccount,ResourceStrings.ReadResourceString(345824271, 923011705, 476872031));
		}

		/// <summary>
		/// Empty handler; entering the group changes nothing.
		/// </summary>
		private void OnBrowserGroupEnter(object sender,System.EventArgs e)
		{
		}


	}
}
