/*
 * A message with no encoded content. WriteMemory adds no bytes, and WriteStream steps past every
 * field within the given length, logging only field numbers other than 1 to 3; WriteText just
 * stores Qq.
 */
using System.IO;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
	internal class MceTourGroupInfo : IMsg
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
		}

		public string Qq;
	}
}
