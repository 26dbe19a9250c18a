/*
 * Decodes a bus reward (success code and an AwardItem list) and logs one summary line for qq
 * describing each award's count. Each award's id is checked against DataCache.GoodsById. The text
 * segment used depends on whether the count reaches 5000.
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
	class MseBusReward:IMsg
	{
		private int succ;
		private bool hasSucc;
		public ArrayList award = new ArrayList();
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
					this.succ = ReadUtils.read_TYPE_INT32(mem);
					break;
				case 2:
					this.award.Add(ReadUtils.read_TYPE_MESSAGE(mem, new AwardItem()));
					break;
				default:
					ReadUtils.skipField(mem, wireType);
					Logger.ForwardIfEnabled(GetType().Name + BusRewardText.GetString(1849930547, 1459412308, 570038472));
					break;
				}
			}
			string text = BusRewardText.GetString(496518766, 1459412308, 570038494);
			try
			{
				for(int i = 0; i < this.award.Count; i = i + 1)
				{
					object value = this.award[i];
					AwardItem awardItem = (AwardItem)value;
					try
					{
						// The looked-up entry is only cast, not printed; if the id is missing or
						// the cast fails, the catch below drops this award from the text.
						object entry = DataCache.GoodsById[awardItem.itemId];
						df.StatsRecord good = (df.StatsRecord)entry;
						// Counts of 5000 or more use one pair of texts around the number and
						// smaller counts another; 5000 takes the first branch and 4999 the second.
						if(awardItem.itemNum >= 5000)
						{
							string previous = text;
							text = string.Concat(new object[]
							{
								previous, 
								BusRewardText.GetString(1029381776, 1459412290, 570038484), 
								awardItem.itemNum, 
								BusRewardText.GetString(1937367998, 1459412292, 570038488)
							});
						}
						else
						{
							string previous = text;
							text = string.Concat(new object[]
							{
								previous, 
								BusRewardText.GetString(2146854498, 1459412338, 570038484), 
								awardItem.itemNum, 
								BusRewardText.GetString(1157314949, 1459412340, 570038488)
							});
						}
					}
					catch
					{
					}
				}
				// Logged once after all awards; the outer catch keeps any failure here from
				// escaping WriteStream.
				Logger.WriteLog(this.qq, BusRewardText.GetString(231063979, 1459412324, 570038478) + text);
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
