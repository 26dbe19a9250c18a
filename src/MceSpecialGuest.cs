/*
 * Encodes three integers, map id, guest style and guest level, as varint fields 1 to 3.
 * WriteMemory always writes all three, while WriteStream reads past every field without storing
 * any of them.
 */
using System.IO;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
	internal class MceSpecialGuest : IMsg
	{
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
				// Known fields 1 to 3 go through skipField just like unknown ones; the only
				// difference is that unknown ones are logged.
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
			WriteUtils.write_TYPE_INT32(mem, this._mapId);
			WriteUtils.writeTag(mem, WireType.VARINT, 2U);
			WriteUtils.write_TYPE_INT32(mem, this._guestStyle);
			WriteUtils.writeTag(mem, WireType.VARINT, 3U);
			WriteUtils.write_TYPE_INT32(mem, this._guestLvl);
		}

		public int _mapId;

		public int _guestStyle;

		public int _guestLvl;

		public string Qq;
	}
}
