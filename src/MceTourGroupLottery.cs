using System.IO;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
	/// <summary>
	/// Sends day in field 1 and shopIndex in field 2, both as varints and both always written.
	/// </summary>
	internal class MceTourGroupLottery : IMsg
	{
		public void WriteText(string qq)
		{
			this.Qq = qq;
		}

		public void WriteStream(MemoryStream mem, int len)
		{
			int num = (int)mem.Position;
			while (mem.Position - num < (long)len)
			{
				uint num2 = ReadUtils.read_TYPE_UINT32(mem);
				int num3 = (int)(num2 & 7U);
				int num4 = (int)(num2 >> 3);
				int num5 = num4;
				if (num5 != 1)
				{
					if (num5 != 2)
					{
						if (num5 != 3)
						{
							ReadUtils.skipField(mem, num3);
							Logger.ForwardIfEnabled(base.GetType().Name + "readUnkonwnTag");
						}
						else
						{
							ReadUtils.skipField(mem, num3);
						}
					}
					else
					{
						this.shopIndex = ReadUtils.read_TYPE_INT32(mem);
					}
				}
				else
				{
					this.day = ReadUtils.read_TYPE_INT32(mem);
				}
			}
		}

		public void WriteMemory(MyMemoryStream mem)
		{
			// Day is written before shopIndex. With both values at zero the body is still four
			// bytes: 08 00 10 00.
			WriteUtils.writeTag(mem, WireType.VARINT, 1U);
			WriteUtils.write_TYPE_INT32(mem, this.day);
			WriteUtils.writeTag(mem, WireType.VARINT, 2U);
			WriteUtils.write_TYPE_INT32(mem, this.shopIndex);
		}

		public int day;

		public int shopIndex;

		public string Qq;
	}
}
