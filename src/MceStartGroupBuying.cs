/*
 * Encodes a time integer as field 1 and a repeated integer list as field 2. The constructor
 * creates the list. WriteMemory writes time unconditionally and then one tag-value pair for each
 * list entry, while WriteStream only skips fields.
 */
using System.Collections;
using System.IO;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
	internal class MceStartGroupBuying : IMsg
	{
		public MceStartGroupBuying()
		{
			this.groupbuyid = new ArrayList();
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
			WriteUtils.write_TYPE_INT32(mem, this.time);
			for (int i = 0; i < this.groupbuyid.Count; i++)
			{
				WriteUtils.writeTag(mem, WireType.VARINT, 2U);
				// Entries are unboxed with (int), so each element must be a boxed int or the cast
				// throws InvalidCastException.
				WriteUtils.write_TYPE_INT32(mem, (int)this.groupbuyid[i]);
			}
		}

		public int time;

		public ArrayList groupbuyid;

		public string Qq;
	}
}
