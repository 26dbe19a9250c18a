/*
 * Encodes one optional integer, kind, as field 1. WriteStream reads it into kind and skips fields
 * 2, 3 and any other. WriteMemory writes it only when hasKind is true.
 */
using System.IO;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
	internal class MceTalentShowBuy : IMsg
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
				if (fieldNumber != 1)
				{
					if (fieldNumber != 2 && fieldNumber != 3)
					{
						ReadUtils.skipField(mem, wireType);
						Logger.ForwardIfEnabled(base.GetType().Name + "readUnkonwnTag");
					}
					else
					{
						ReadUtils.skipField(mem, wireType);
					}
				}
				else
				{
					this.kind = ReadUtils.read_TYPE_INT32(mem);
				}
			}
		}

		public void WriteMemory(MyMemoryStream mem)
		{
			// When hasKind is false the message body is empty, since no other field is written.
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
