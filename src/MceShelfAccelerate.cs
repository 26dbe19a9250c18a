/*
 * Carries an id string in field 1 and two optional integers, accType in field 2 and Level in field
 * 3. WriteStream decodes them by field number and skips any other field with a log line.
 * WriteMemory writes id only when it is non-null, and each integer only when its has-flag is set.
 */
using System.IO;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
	internal class MceShelfAccelerate : IMsg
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
							this.Level = ReadUtils.read_TYPE_INT32(mem);
						}
					}
					else
					{
						this.accType = ReadUtils.read_TYPE_INT32(mem);
					}
				}
				else
				{
					this.id = ReadUtils.read_TYPE_STRING(mem);
				}
			}
		}

		public void WriteMemory(MyMemoryStream mem)
		{
			// A null id leaves field 1 out of the body.
			if (this.id != null)
			{
				WriteUtils.writeTag(mem, WireType.LENGTH_DELIMITED, 1U);
				WriteUtils.write_TYPE_STRING(mem, this.id);
			}
			if (this.hasAccType)
			{
				WriteUtils.writeTag(mem, WireType.VARINT, 2U);
				WriteUtils.write_TYPE_INT32(mem, this.accType);
			}
			// hasLvl gates the Level field even though the two names differ, so keep them paired
			// when editing.
			if (this.hasLvl)
			{
				WriteUtils.writeTag(mem, WireType.VARINT, 3U);
				WriteUtils.write_TYPE_INT32(mem, this.Level);
			}
		}

		public string id;

		public int accType;

		public bool hasAccType;

		public int Level;

		public bool hasLvl;

		public string Qq;
	}
}
