/*
 * Field 1 repeats a nested SetItem message collected into actions, and field 2 is an optional
 * boolean. The constructor creates the list, so a fresh instance can be read into or written at
 * once.
 */
using System.Collections;
using System.IO;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
	internal class MceSetItem : IMsg
	{
		public MceSetItem()
		{
			this.actions = new ArrayList();
		}

		public void WriteText(string qq)
		{
			this.Qq = qq;
		}

		public void WriteStream(MemoryStream mem, int len)
		{
			int start = (int)mem.Position;
			// Reading stops once len bytes past the start position are consumed, so every branch
			// has to advance the stream for the loop to end.
			while (mem.Position - start < len)
			{
				uint tag = ReadUtils.read_TYPE_UINT32(mem);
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
						this.refalsh = ReadUtils.read_TYPE_BOOL(mem);
					}
				}
				else
				{
					this.actions.Add(ReadUtils.read_TYPE_MESSAGE(mem, new SetItem()));
				}
			}
		}

		public void WriteMemory(MyMemoryStream mem)
		{
			for (int i = 0; i < this.actions.Count; i++)
			{
				WriteUtils.writeTag(mem, WireType.LENGTH_DELIMITED, 1U);
				// Each element goes out under its own field-1 tag, so an empty list writes nothing
				// for this field.
				WriteUtils.write_TYPE_MESSAGE(mem, (IMsg)this.actions[i]);
			}
			if (this.hasRefalsh)
			{
				WriteUtils.writeTag(mem, WireType.VARINT, 2U);
				WriteUtils.write_TYPE_BOOL(mem, this.refalsh);
			}
		}

		public ArrayList actions;

		private bool refalsh;

		private bool hasRefalsh;

		public string Qq;
	}
}
