using System.IO;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
	/// <summary>
	/// Sends a map id, a guest style and a guest level as varints in fields 1 to 3.
	/// </summary>
	internal class MceSpecialGuest : IMsg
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
			// Every field is written unconditionally, so zero values are sent as explicit zeros
			// rather than being left out.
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
