/*
 * Decodes and encodes a message whose field 1 repeats a nested SetGood message and whose field 2
 * is an optional boolean. WriteStream fills actions and employeeAction from a stream, and
 * WriteMemory writes them back, sending field 2 only when hasEmployeeAction is set.
 */
using System.Collections;
using System.IO;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
	internal class MceSetGood : IMsg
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
				// The low three bits of the tag hold the wire type and the rest hold the field
				// number, so tag 10 gives wire type 2 and field 1.
				int wireType = (int)(tag & 7U);
				int fieldNumber = (int)(tag >> 3);
				if (fieldNumber != 1)
				{
					if (fieldNumber != 2)
					{
						ReadUtils.skipField(mem, wireType);
						Logger.ForwardIfEnabled(base.GetType().Name + "readUnkonwnTag");
					}
					else
					{
						this.employeeAction = ReadUtils.read_TYPE_BOOL(mem);
					}
				}
				else
				{
					this.actions.Add(ReadUtils.read_TYPE_MESSAGE(mem, new SetGood()));
				}
			}
		}

		public void WriteMemory(MyMemoryStream mem)
		{
			for (int i = 0; i < this.actions.Count; i++)
			{
				WriteUtils.writeTag(mem, WireType.LENGTH_DELIMITED, 1U);
				WriteUtils.write_TYPE_MESSAGE(mem, (SetGood)this.actions[i]);
			}
			if (this.hasEmployeeAction)
			{
				WriteUtils.writeTag(mem, WireType.VARINT, 2U);
				WriteUtils.write_TYPE_BOOL(mem, this.employeeAction);
			}
		}

		public ArrayList actions;

		public bool employeeAction;

		public bool hasEmployeeAction;

		public string Qq;
	}
}
