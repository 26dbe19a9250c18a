using System.IO;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
	/// <summary>
	/// Carries a single optional varint, kind, in field 1.
	/// </summary>
	internal class MceTalentShowBuy : IMsg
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
					if (num5 != 2 && num5 != 3)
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
					// Reading sets kind but not hasKind, so writing the parsed object leaves field
					// 1 out unless hasKind is set.
					this.kind = ReadUtils.read_TYPE_INT32(mem);
				}
			}
		}

		public void WriteMemory(MyMemoryStream mem)
		{
			// When hasKind is false the encoded body is empty.
			if (this.hasKind)
			{
				WriteUtils.writeTag(mem, WireType.VARINT, 1U);
				WriteUtils.write_TYPE_INT32(mem, this.kind);
			}
		}

		public bool hasKind;

		public int kind;

		public string Qq;
	}
}
