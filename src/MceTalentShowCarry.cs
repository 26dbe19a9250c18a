/*
 * Sends a single integer kind as varint field 1, written on every call. WriteStream reads past
 * fields without storing them and logs those other than 1 to 3.
 */
using System.IO;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
	internal class MceTalentShowCarry : IMsg
	{
		/// <summary>
		/// The empty constructor leaves kind at 0, so a fresh instance writes field 1 with value 0.
		/// </summary>
		public MceTalentShowCarry()
		{
		}

		public void WriteText(string qq)
		{
			this.Qq = qq;
		}

		public void WriteStream(MemoryStream mem, int len)
		{
			int start = (int)mem.Position;
			while (mem.Position - start < len)
			{
				uint tag = ReadUtils.read_TYPE_UINT32(mem);
				int wireType = (int)(tag & 7U);
				int fieldNumber = (int)(tag >> 3);
				if (fieldNumber != 1 && fieldNumber != 2 && fieldNumber != 3)
				{
					ReadUtils.skipField(mem, wireType);
					Logger.ForwardIfEnabled(base.GetType().Name + "readUnkonwnTag");
				}
				else
				{
					ReadUtils.skipField(mem, wireType);
				}
			}
		}

		public void WriteMemory(MyMemoryStream mem)
		{
			WriteUtils.writeTag(mem, WireType.VARINT, 1U);
			WriteUtils.write_TYPE_INT32(mem, this.kind);
		}

		public int kind;

		public string Qq;
	}
}
