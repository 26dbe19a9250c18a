/*
 * Encodes id as field 1, autoBuy as field 2 and levelUpTo as field 3. WriteMemory writes all three
 * on every call and does not consult hasAutoBuy or hasLevelUpTo.
 */
using System.IO;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
	internal class MceShelfLevelUp : IMsg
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
				// Fields 1 to 3 are consumed by skipField just like unknown ones, only without the
				// log call, so reading leaves every member unchanged.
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
			// A LENGTH_DELIMITED tag tells a reader that the string carries its own length prefix.
			WriteUtils.writeTag(mem, WireType.LENGTH_DELIMITED, 1U);
			WriteUtils.write_TYPE_STRING(mem, this.id);
			WriteUtils.writeTag(mem, WireType.VARINT, 2U);
			WriteUtils.write_TYPE_BOOL(mem, this.autoBuy);
			WriteUtils.writeTag(mem, WireType.VARINT, 3U);
			WriteUtils.write_TYPE_INT32(mem, this.levelUpTo);
		}

		public string id;

		public bool autoBuy;

		public bool hasAutoBuy;

		public int levelUpTo;

		public bool hasLevelUpTo;

		public string Qq;
	}
}
