using System.IO;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
	/// <summary>
	/// kind can be read from field 1, but WriteMemory emits nothing, so the encoded body is always
	/// empty.
	/// </summary>
	internal class MceTalentShowLottery : IMsg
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
				if (num5 != 1)
				{
					if (num5 != 2 && num5 != 3)
					{
						ReadUtils.skipField(mem, num3);
						Logger.ForwardIfEnabled(base.GetType().Name + "readUnkonwnTag");
					}
					else
					{
						ReadUtils.skipField(mem, num3);
					}
				}
				else
				{
					this.kind = ReadUtils.read_TYPE_INT32(mem);
				}
			}
		}

		/// <summary>
		/// This request carries no fields.
		/// </summary>
		public void WriteMemory(MyMemoryStream mem)
		{
		}

		public int kind;

		public string Qq;
	}
}
