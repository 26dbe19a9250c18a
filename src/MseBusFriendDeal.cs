/*
 * Decodes a friend deal result (friend id, AwardItem list, success code). It then writes one log
 * line for qq listing each award by its title from DataCache.GoodsById and its count. WriteText
 * must supply qq before WriteStream so the log entry is keyed to an account.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.IO;
using System.Text;
using System.Web;
using xhcommon;
using GameDataCache;
using Diagnostics2;


namespace net.zaltaro.game.logic.msg
{
	class MseBusFriendDeal:IMsg
	{
		private string friendsUid;
		public ArrayList award = new ArrayList();
		private int succ;
		public string qq;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteMemory(MyMemoryStream mem)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteStream(MemoryStream mem,int len)
		{
			int start = (int)mem.Position;
			while(mem.Position - start < len)
			{
				uint tag = ReadUtils.read_TYPE_UINT32(mem);
				int wireType = (int)(tag & 7u);
				uint fieldNumber = tag >> 3;
				switch ((int)fieldNumber)
				{
				case 1:
					this.friendsUid = ReadUtils.read_TYPE_STRING(mem);
					break;
				case 2:
					// Each field-2 occurrence appends one AwardItem in stream order.
					this.award.Add(ReadUtils.read_TYPE_MESSAGE(mem, new AwardItem()));
					break;
				case 3:
					this.succ = ReadUtils.read_TYPE_INT32(mem);
					break;
				default:
					ReadUtils.skipField(mem, wireType);
					Logger.ForwardIfEnabled(GetType().Name + FriendDealText.GetString(2122069195, 1582510465, 370576384));
					break;
				}
			}
			// Opening text of the summary; each award below extends it.
			string text = FriendDealText.GetString(1537805577, 1582510465, 370576406);
			try
			{
				for(int i = 0; i < this.award.Count; i = i + 1)
				{
					object value = this.award[i];
					AwardItem awardItem = (AwardItem)value;
					// A failed lookup or cast skips only this award, and the remaining awards are
					// still appended.
					try
					{
						object entry = DataCache.GoodsById[awardItem.itemId];
						df.StatsRecord good = (df.StatsRecord)entry;
						string previous = text;
						// Appends a separator, the item title, the count and a closing text, so
						// two awards yield two such segments in order.
						text = string.Concat(new object[]
						{
							previous, 
							FriendDealText.GetString(982494890, 1582510527, 370576404), 
							good.Title, 
							FriendDealText.GetString(922303510, 1582510523, 370576402), 
							awardItem.itemNum, 
							FriendDealText.GetString(1618793726, 1582510517, 370576400)
						});
					}
					catch
					{
					}
				}
				// Written once after the loop; with no awards, only the opening text is logged.
				Logger.WriteLog(this.qq, FriendDealText.GetString(1481866619, 1582510497, 370576386) + text);
			}
			catch(Exception)
			{
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteText(string qq)
		{
			this.qq = qq;
		}
	}
}
