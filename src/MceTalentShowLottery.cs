/*
 * Reads an integer kind from field 1 of an incoming body, skipping fields 2 and 3 silently and
 * logging any others. WriteMemory writes nothing, so the outgoing body is empty.
 */
using System.IO;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
	internal class MceTalentShowLottery : IMsg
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

		/// <summary>
		/// Leaves mem untouched, so kind and Qq are not serialized.
		/// </summary>
		public void WriteMemory(MyMemoryStream mem)
		{
		}

		public int kind;

		public string Qq;
	}
}
