/*
 * Carries day in field 1 and shopIndex in field 2 as integers. WriteStream reads both, skips field
 * 3 silently and logs any other field. WriteMemory writes both unconditionally in field order.
 */
using System.IO;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
	internal class MceTourGroupLottery : IMsg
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
					if (fieldNumber != 2)
					{
						if (fieldNumber != 3)
						{
							ReadUtils.skipField(mem, wireType);
							Logger.ForwardIfEnabled(base.GetType().Name + "readUnkonwnTag");
						}
						else
						{
							// Field 3 is accepted but not stored, so it is not logged as unknown.
							ReadUtils.skipField(mem, wireType);
						}
					}
					else
					{
						this.shopIndex = ReadUtils.read_TYPE_INT32(mem);
					}
				}
				else
				{
					this.day = ReadUtils.read_TYPE_INT32(mem);
				}
			}
		}

		public void WriteMemory(MyMemoryStream mem)
		{
			// There are no has-flags here, so both fields are written even when their value is 0.
			WriteUtils.writeTag(mem, WireType.VARINT, 1U);
			WriteUtils.write_TYPE_INT32(mem, this.day);
			WriteUtils.writeTag(mem, WireType.VARINT, 2U);
			WriteUtils.write_TYPE_INT32(mem, this.shopIndex);
		}

		public int day;

		public int shopIndex;

		public string Qq;
	}
}
