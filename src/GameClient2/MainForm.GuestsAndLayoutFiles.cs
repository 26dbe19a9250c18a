using System;
using System.Collections;
using System.Drawing;
using System.Web;
using System.Text;
using System.IO;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;
using net.zaltaro.game.logic.msg;
using net.zaltaro.common;
using Jayrock.Json;
using Jayrock.Json.Conversion;

using App.Game;
using GameDataCache;
using Game.Players;
using App.Session2;
using df;

using log4net;

namespace GameClient2
{
	public partial class MainForm: System.Windows.Forms.Form {

		/// <summary>
		/// Rebuilds both guest lists from the current session. Any exception is swallowed, so a
		/// failed lookup leaves the lists filled only up to the failing row.
		/// </summary>
		private void RefreshGuestLists(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try{		
				GameState state=SessionState.GetState(CurrentAccount);
		

			this.ActiveGuestList.Items.Clear();
			this.SpecialGuestList.Items.Clear();
			for(int i=0; i<state.SpecialGuests.specialinfo.Count; i++){
				SpecialGuestInfo bsg=(SpecialGuestInfo)state.SpecialGuests.specialinfo[i];
				ListViewItem item=this.SpecialGuestList.Items.Add(""+(i+1));
				int star=bsg.starLvl;
				int style=bsg.style;
				// Star levels above 5 are clamped, so every higher level shows the level-5 map
				// entry.
				if(star>5){
					star=5;
				}
				PlayerInfo gi=DataCache.FindSpecialGuest(state.Level, bsg.mapId, star, style);
				item.SubItems.Add(gi.Name);
				item.SubItems.Add(bsg.state==0?"售出":"保留");
				item.SubItems.Add(""+(bsg.mapId+1));
				item.SubItems.Add(""+gi.Level);
				if(gi.HeadItemId>0){
					StatsRecord pi=(StatsRecord)DataCache.GoodsById[gi.HeadItemId];
					item.SubItems.Add(pi.Title);
				}
				else{
					item.SubItems.Add("无道具");
				}
				if(gi.WeaponItemId>0){
					StatsRecord pi=(StatsRecord)DataCache.GoodsById[gi.WeaponItemId];
					item.SubItems.Add(pi.Title);
				}
				else{
					item.SubItems.Add("无技能");
				}
				// Armor, flight, coin and token columns are added only when positive, so rows can
				// have different column counts, and a later value moves left when an earlier one
				// is absent.
				if(gi.ArmorItemId>0){
					StatsRecord pi=(StatsRecord)DataCache.GoodsById[gi.ArmorItemId];
					item.SubItems.Add(pi.Title);					
				}
				if(gi.FlightPower>0){
					item.SubItems.Add("飞行力+"+gi.FlightPower);
				}
				if(gi.Coins>0){
					item.SubItems.Add("金删愿望+"+gi.Coins);
				}
				if(gi.Tokens>0){
					item.SubItems.Add("赠送力+"+gi.Tokens);
				}
			}
			for(int i=0; i<state.ActiveGuests.randGuest.Count; i++){
				// randGuest and randGuestState are parallel lists read at the same index i.
				int k=(int)state.ActiveGuests.randGuest[i];
				int v=(int)state.ActiveGuests.randGuestState[i];
				PlayerInfo gi=(PlayerInfo)DataCache.GuestsById[k];
					
				ListViewItem item=this.ActiveGuestList.Items.Add(""+(i+1));
				item.SubItems.Add(gi.Name+(v==0?"售出":"保留"));
				item.SubItems.Add(""+gi.Level);
				if(gi.FlightPower>0){
					item.SubItems.Add("飞行力+"+gi.FlightPower);
				}
				if(gi.Coins>0){
					item.SubItems.Add("金删愿望+"+gi.Coins);
				}
				if(gi.Tokens>0){
					item.SubItems.Add("赠送力+"+gi.Tokens);
				}
			}
			}
			catch{}
		}

		private void HandleUnusedClick(object sender, EventArgs e)
		{
		}

		private void SaveMapFile(object sender, EventArgs e)
		{ //保存
			try{
				if(this.MapFileTitleTextBox.Text.Trim().Length==0){
					MessageBox.Show("请输入存档的标题");
					return;
				}
				GameState state=SessionState.GetState(CurrentAccount);
				int idx=this.MapSelector.SelectedIndex;
				MseMapInfo mi=(MseMapInfo)state.VisitTable[idx];
				string content="";
				int itemNum=0;
				for(int i=0; i<mi.items.Count; i++){
					ItemOnMap iom=(ItemOnMap)mi.items[i];
					StatsRecord pi=(StatsRecord)DataCache.GoodsById[iom.propid];
					bool bl_pop=DataCache.HasAutoCollectPowerUp(mi, iom.id);
					// The count is 1 by default, 2 with the auto-collect power-up and 4 with the
					// extra-slot power-up. Extra-slot wins when both apply. It is written as
					// "type".
					int cnt=1;
					if(bl_pop){
						cnt=2;
					}
					bool bl_money=DataCache.HasExtraSlotPowerUp(mi, iom.id);
					if(bl_money){
						cnt=4;
					}
					// itemNum is the sum of counts. For example, one plain, one auto-collect and
					// one extra-slot item give 1+2+4=7.
					itemNum+=cnt;
					content+="{\"posX\":"+iom.posX+",\"posY\":"+iom.posY+",\"propType\":"+pi.Level+",\"direction\":"+iom.direction+",\"type\":"+cnt+"},";
				}
				// Drops the trailing comma. With no items, content is empty, Substring throws, and
				// the catch shows the save-failed message.
				content=content.Substring(0, content.Length-1);
				int lvl=mi.perfactLvl;
				int createTime=DateUtil.getCurTime();
				content="{\"createTime\":"+createTime+",\"perfectLvl\":"+lvl+",\"mapId\":"+idx+",\"title\":\""+this.MapFileTitleTextBox.Text.Replace("\\","\\\\").Replace("\"","\\\"")+"\",\"itemNum\":"+itemNum+",\"appendJson\":["+content+"]}";
				SaveFileDialog sfd=new SaveFileDialog();
				sfd.Filter="司令关卡文件(*.sla)|*.sla";
				sfd.ShowDialog();
				string name=sfd.FileName;
				
				// A cancelled dialog leaves FileName empty, so nothing is written.
				if(name!=null && name.Trim()!=""){
					FileInfo fi=new FileInfo(name);
					// The file is deleted first because OpenWrite does not truncate. A longer old
					// file would otherwise keep its trailing bytes after the new content.
					if(fi.Exists){
						fi.Delete();
					}
					fi=new FileInfo(name);
					byte[] carr=System.Text.Encoding.UTF8.GetBytes(content);
					// Only the title equal to this literal is saved as plain JSON. Every other
					// title goes through JJMUtil.DesEncrypt.
					if(this.MapFileTitleTextBox.Text!="obvinix"){
						carr=System.Text.Encoding.UTF8.GetBytes(JJMUtil.DesEncrypt(content));
					}
					using(Stream fs=fi.OpenWrite()){
						fs.Write(carr, 0, carr.Length);
					}
				}
				
			}
			catch(Exception){
				MessageBox.Show("保存失败");
			}
		}

		private void LoadAndRenderMap(object sender, EventArgs e)
		{ //导入关卡
			try{
				
				
				// Cleared first because item tiles are appended below, so they would otherwise
				// accumulate across loads.
				this.TileList.Clear();
				OpenFileDialog ofd=new OpenFileDialog();
				ofd.Filter="司令关卡文件(*.sla)|*.sla";
				ofd.ShowDialog();
				string name=ofd.FileName;
				if(name!=null && name.Trim()!=""){
					FileInfo fi=new FileInfo(name);
					StreamReader sr=fi.OpenText();
					string json=sr.ReadToEnd();
					sr.Close();
					try{
						// A failed decrypt is ignored, so plain JSON files load unchanged.
						json=JJMUtil.DesDecrypt(json);
					}
					catch{}
					
					JsonObject ret=(JsonObject) JsonConvert.Import(json);
					
					// mapId is required. If it is missing, the outer catch reports that the map
					// failed to open.
					int mapId=int.Parse(ret["mapId"].ToString());

					int sw=0;
					int ct=0;
					try{
						// Files written by SaveMapFile have no "w", so sw stays 0 for them.
						sw=int.Parse(ret["w"].ToString());
					}
					catch{}
					try{
						ct=int.Parse(ret["createTime"].ToString());
					}
					catch{}
					
					
					string title="";
					try{
						title=ret["title"].ToString();
					}
					catch{}
					JsonArray appendList=(JsonArray)JsonConvert.Import(ret["appendJson"].ToString());
				
					
					int maxw=0; //宽
					int maxh=0; //高
					// Grid size is the largest coordinate plus one. For example, a largest posX of
					// 9 gives 10 columns. A nonzero tier value from DataCache replaces either
					// dimension.
					for(int i=0; i<appendList.Count; i++){
						ret=(JsonObject) JsonConvert.Import(appendList[i].ToString());
							
						int posX=int.Parse(ret["posX"].ToString());
						int posY=int.Parse(ret["posY"].ToString());
						if(posX>maxw){
							maxw=posX;
						}
						if(posY>maxh){
							maxh=posY;
						}
					}
					maxw=maxw+1;
					maxh=maxh+1;
					if(DataCache.GetGridWidth(mapId, sw)!=0){
						maxw=DataCache.GetGridWidth(mapId, sw);
					}
					if(DataCache.GetGridHeight(mapId, sw)!=0){
						maxh=DataCache.GetGridHeight(mapId, sw);
					}
					// Cells are 40x30 pixels. The bitmap gets 60 extra pixels for the 5-pixel
					// margin and the text lines under the grid.
					int PW=40;
					int PH=30;
					ArrayList arr=new ArrayList();
					
					Pen pen=new Pen(Color.Black);
					//绘制 map
					int width=PW*maxw;
					int height=PH*maxh;

					this.MapBitmap=new Bitmap(width+60, height+60);
					Graphics g =Graphics.FromImage(MapBitmap);
					g.Clear(Color.White);
					//禁行区块
					try{
						ArrayList temp=DataCache.GetBlockedCells(mapId);
						arr.AddRange(temp);
						for(int i=0; i<temp.Count; i++){
							PointXY p=(PointXY)temp[i];
							// Cells outside the grid are skipped rather than drawn off the bitmap.
							if(p.x<=maxw-1 && p.y<=maxh-1){
								// Columns are mirrored, so x=0 is drawn rightmost. With maxw 10,
								// x=0 starts at 9*40+6=366.
								int xx=(maxw-1-p.x)*PW+6;
								int yy=p.y*PH+6;
								HatchBrush hb=new HatchBrush(HatchStyle.Weave, Color.Gray, Color.WhiteSmoke);
								g.FillRectangle(hb, xx, yy, PW, PH);
							}
						}
					}catch{}
					//中立区块
					try{

						ArrayList temp=DataCache.GetNeutralCells(mapId, sw);
						arr.AddRange(temp);
						for(int i=0; i<temp.Count; i++){
							PointXY p=(PointXY)temp[i];
							if(p.x<=maxw-1 && p.y<=maxh-1){
								int xx=(maxw-1-p.x)*PW+6;
								int yy=p.y*PH+6;
								HatchBrush hb=new HatchBrush(HatchStyle.Wave, Color.Gray, Color.Gray);
								g.FillRectangle(hb, xx, yy, PW, PH);
							}
						}
					}catch{}
					
					//绘制开始位置
					Font ff=new Font("宋体", 9, FontStyle.Regular);
					PointXY p0=DataCache.GetStartPosition(mapId);
					PointXY pp=DataCache.GetEndPosition(mapId);
					int x0=(maxw-1-p0.x)*PW+5;
					int y0=p0.y*PH+5;
					// arr collects every occupied cell: preset, zone, start, the cell below start,
					// each item, and the second cell of two-cell items. It ends up in OccupiedCells.
					arr.Add(p0);
					PointXY px=new PointXY();
					px.x=p0.x;
					px.y=p0.y+1;
					arr.Add(px);
					g.DrawString("起", ff, Brushes.Black, x0+1, y0+16);
					g.DrawString("终", ff, Brushes.Gray, x0+1, y0+PH+16);
					// The salmon fill uses p0.x+1, which is one column left of the start label on
					// screen, and the cell below it.
					int x1=(maxw-1-p0.x-1)*PW+6;
					int y1=p0.y*PH+6;
					HatchBrush brush=new HatchBrush(HatchStyle.Trellis, Color.Salmon, Color.White);
					g.FillRectangle(brush, x1, y1, PW, PH);
					
					int x2=(maxw-1-p0.x-1)*PW+6;
					int y2=(p0.y+1)*PH+6;
					brush=new HatchBrush(HatchStyle.Trellis, Color.Salmon, Color.White);
					g.FillRectangle(brush, x2, y2, PW, PH);

					int xt=(maxw-1-pp.x)*PW+6;
					int yt=pp.y*PH+6;
					brush=new HatchBrush(HatchStyle.Trellis, Color.Purple, Color.White);
					g.FillRectangle(brush, xt, yt, PW, PH);					
					
					int rx=5;
					int ry=height+10;
					g.DrawString((mapId+1)+"地图,"+sw+"账号,"+DateUtil.toString(ct), ff, Brushes.Red, rx, ry);
										
					g.DrawString("道具"+appendList.Count+"个", ff, Brushes.Red, rx, ry+16);
					g.DrawString("最优分"+title, ff, Brushes.Red, rx, ry+32);
					
					//绘制边框线条
					for(int i=0; i<=maxw; i++){
						g.DrawLine(pen, i*PW+5, 5, i*PW+5, height+5);
					}
					for(int i=0; i<=maxh; i++){
						g.DrawLine(pen, 5, i*PH+5, width+5, i*PH+5);
					}
					
					//绘制道具
					for(int i=0; i<appendList.Count; i++){
						ret=(JsonObject) JsonConvert.Import(appendList[i].ToString());
						int posX=int.Parse(ret["posX"].ToString());
						int posY=int.Parse(ret["posY"].ToString());
						int propType=int.Parse(ret["propType"].ToString());
						int direction=0;
						try{
							direction=int.Parse(ret["direction"].ToString());
						}
						catch{}
						int itemType=0;
						try{
							itemType=int.Parse(ret["type"].ToString());
						}
						catch{}
						string tag=DataCache.GetPropTypeLabel(propType);
						//直接绘制颜色
						Color color=Color.Pink;
						// propType values outside 0–9 keep the default pink.
						if(propType==0){
							color=Color.Pink;
						}
						else if(propType==1){
							
							color=Color.HotPink;
						}
						else if(propType==2){
							
							color=Color.GreenYellow;
						}
						else if(propType==3){
							
							color=Color.Khaki;
						}
						else if(propType==4){
							
							color=Color.LawnGreen;
						}
						else if(propType==5){
							
							color=Color.Goldenrod;
						}
						else if(propType==6){
							
							color=Color.Bisque;
						}
						else if(propType==9){
							
							color=Color.LightCyan;
						}
						else if(propType==7){
							
							color=Color.Gold;
						}
						else if(propType==8){
							
							color=Color.Gray;
						}
						PointXY pw=new PointXY();
						pw.x=posX;
						pw.y=posY;
						arr.Add(pw);
						
						// Item type 2 maps to 1 and type 4 maps to 2. Any other type maps to 0.
						int pfat=0;
						if(itemType==2){
							pfat=1;
						}
						else if(itemType==4){
							pfat=2;
						}
						TileList.AddRange(DataCache.GetAdjacentCellsForDirection(direction, propType, pfat, posX, posY));
						
						// Direction 0, and any value not handled here, gets adjacency tiles but no
						// drawing.
						if(direction>0){
							if(direction==1 ){
								// These prop types cover two cells. For direction 1 the second
								// cell is the one above (posY-1). The white line erases the grid
								// line between the two halves.
								if(propType==2
								   ||propType==3
								   ||propType==4
								   ||propType==5
								   ||propType==9
								   ||propType==7
								   ||propType==8
								  ){
									//上下2格
									int X=(maxw-1-posX)*PW+5;
									int Y=(posY-1)*PH+6; 
									Pen pp2=new Pen(Color.White);						
									g.DrawLine(pp2, X+1, Y+PH-1, X+PW-1, Y+PH-1);
									
									int x01=(maxw-1-posX)*PW+6;
									int y01=(posY-1)*PH+6;

									brush=new HatchBrush(HatchStyle.Wave, color, color);
									g.FillRectangle(brush, x01, y01, PW-1, 2*PH-1);
									g.DrawString(tag, ff, Brushes.Black, X+5, Y+16+15);
									g.DrawString(""+itemType+"力", ff, Brushes.Black, X +7, Y+PH/2+1);
									
									px=new PointXY();
									px.x=posX;
									px.y=posY-1;
									arr.Add(px);
								}
								else{
									int x01=(maxw-1-posX)*PW+6;
									int y01=posY*PH+6;

									brush=new HatchBrush(HatchStyle.Wave, color, color);
									g.FillRectangle(brush, x01, y01, PW-1, PH-1);
									
									int X=(maxw-1-posX)*PW+5;
									int Y=posY*PH+6; 
									g.DrawString(tag, ff, Brushes.Black, X+5, Y+16);
									g.DrawString(""+itemType+"银", ff, Brushes.Black, X +7, Y+1);
								}
							}
							else if(direction==3){
								if(propType==2
								   ||propType==3
								   ||propType==4
								   ||propType==5
								   ||propType==9
								   ||propType==7
								   ||propType==8
								  ){
									//左右
									int X=(maxw-1-posX+1)*PW+5;
									int Y=(posY)*PH+6; 
									Pen pp2=new Pen(Color.White);						
									g.DrawLine(pp2, X, Y, X, Y+PH-2);
									
									int x01=(maxw-1-posX)*PW+6;
									int y01=posY*PH+6;

									brush=new HatchBrush(HatchStyle.Wave, color, color);
									g.FillRectangle(brush, x01, y01, PW*2-1, PH-1);
									
									g.DrawString(""+itemType+"力"+tag, ff, Brushes.Black, X +7-16-10, Y+9);
									
									px=new PointXY();
									px.x=posX-1;
									px.y=posY;
									arr.Add(px);
								}
								else{
									int x01=(maxw-1-posX)*PW+6;
									int y01=posY*PH+6;

									brush=new HatchBrush(HatchStyle.Wave, color, color);
									g.FillRectangle(brush, x01, y01, PW-1, PH-1);
									
									int X=(maxw-1-posX)*PW+5;
									int Y=posY*PH+6; 
									g.DrawString(tag, ff, Brushes.Black, X+5, Y+16);
									g.DrawString(""+itemType+"金", ff, Brushes.Black, X +7, Y+1);
								}
							}
							else if(direction==5){
								int X=(maxw-1-posX)*PW+8;
								int Y=(posY+1)*PH+8;
								g.FillEllipse(Brushes.Brown, X, Y, PW-8, PH-8);
							}
							else if(direction==7){
								if(propType==2
								   ||propType==3
								   ||propType==4
								   ||propType==5
								   ||propType==9
								   ||propType==7
								   ||propType==8
								  ){
									//左右
									int X=(maxw-1-posX+1)*PW+5;
									int Y=(posY)*PH+6; 
									Pen pp2=new Pen(Color.White);						
									g.DrawLine(pp2, X, Y, X, Y+PH-2);
									
									int x01=(maxw-1-posX)*PW+6;
									int y01=posY*PH+6;

									brush=new HatchBrush(HatchStyle.Wave, color, color);
									g.FillRectangle(brush, x01, y01, PW*2-1, PH-1);
									
									g.DrawString(""+itemType+"技"+tag, ff, Brushes.Black, X +7-16-10, Y+9);
									
									px=new PointXY();
									px.x=posX-1;
									px.y=posY;
									arr.Add(px);
								}
								else{
									int x01=(maxw-1-posX)*PW+6;
									int y01=posY*PH+6;

									brush=new HatchBrush(HatchStyle.Wave, color, color);
									g.FillRectangle(brush, x01, y01, PW-1, PH-1);
									
									int X=(maxw-1-posX)*PW+5;
									int Y=posY*PH+6; 
									g.DrawString(tag, ff, Brushes.Black, X+5, Y+16);
									g.DrawString(""+itemType+"技", ff, Brushes.Black, X +7, Y+1);
								}
							}
							else if(direction==9){
								if(propType==2
								   ||propType==3
								   ||propType==4
								   ||propType==5
								   ||propType==9
								   ||propType==7
								   ||propType==8
								  ){
									//上下2格
									int X=(maxw-1-posX)*PW+5;
									int Y=(posY-1)*PH+6; 
									Pen pp2=new Pen(Color.White);						
									g.DrawLine(pp2, X+1, Y+PH-1, X+PW-1, Y+PH-1);
									
									int x01=(maxw-1-posX)*PW+6;
									int y01=(posY-1)*PH+6;

									brush=new HatchBrush(HatchStyle.Wave, color, color);
									g.FillRectangle(brush, x01, y01, PW-1, 2*PH-1);
									g.DrawString(tag, ff, Brushes.Black, X+5, Y+16+15);
									g.DrawString(""+itemType+"技", ff, Brushes.Black, X +7, Y+16);
									
									px=new PointXY();
									px.x=posX;
									px.y=posY-1;
									arr.Add(px);
								}
								else{
									int x01=(maxw-1-posX)*PW+6;
									int y01=posY*PH+6;

									brush=new HatchBrush(HatchStyle.Wave, color, color);
									g.FillRectangle(brush, x01, y01, PW-1, PH-1);
									
									int X=(maxw-1-posX)*PW+5;
									int Y=posY*PH+6; 
									g.DrawString(tag, ff, Brushes.Black, X+5, Y+16);
									g.DrawString(""+itemType+"飞", ff, Brushes.Black, X +7, Y+1);
								}
							}
						}
					}
					
					// These fields are assigned before the thread below starts. Canvas draws into
					// MapBitmap, which the picture box shows.
					this.EndCell=pp;
					this.StartCell=p0;
					this.OccupiedCells=arr;
					this.GridColumns=maxw;
					this.GridRows=maxh;
					
					this.CellWidth=PW;
					this.CellHeight=PH;
					this.Canvas=g;
					
					Thread th=new Thread(RunPathAnimation);
					th.Start();
					this.LoadedFilePath=name;
					
					MapPictureBox.Dock=DockStyle.None;
					pen.Dispose();
					MapPictureBox.Image=MapBitmap;
					RenderedImage=MapPictureBox.Image;
					MapPictureBox.Left=0;
					MapPictureBox.Top=0;
				}
			}
			catch(Exception){
				MessageBox.Show("打开地图失败");
			}
		}
	}
}
