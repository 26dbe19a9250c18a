using System.IO;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
	/// <summary>
	/// Carries only kind in field 1, which is always written, even when it is zero.
	/// </summary>
	internal class MceTalentShowCarry : IMsg
	{
		public MceTalentShowCarry()
		{
		}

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
				if (num5 != 1 && num5 != 2 && num5 != 3)
				{
					ReadUtils.skipField(mem, num3);
					Logger.ForwardIfEnabled(base.GetType().Name + "readUnkonwnTag");
				}
				else
				{
					ReadUtils.skipField(mem, num3);
				}
			}
		}

		public void WriteMemory(MyMemoryStream mem)
		{
			// Tag byte 0x08 means field 1 with wire type 0.
			WriteUtils.writeTag(mem, WireType.VARINT, 1U);
			WriteUtils.write_TYPE_INT32(mem, this.kind);
		}

		public int kind;

		public string Qq;
	}
}
