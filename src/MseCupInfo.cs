/*
 * Decodes a list of BossCup entries from field 1 and keeps them only on this object. Fields 2 and
 * 3 are recognized, but their values are skipped without being logged as unknown. Any other field
 * is skipped and logged.
 */
using System.Runtime.CompilerServices;
using System.Collections;
using System.IO;
using System.Text;
using System.Web;
using xhcommon;
using Diagnostics2;


namespace net.zaltaro.game.logic.msg
{
	class MseCupInfo:IMsg
	{
		/// <summary>
		/// Holds one BossCup per field-1 occurrence, in stream order.
		/// </summary>
		public ArrayList cupinfo = new ArrayList();
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteMemory(MyMemoryStream mem)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteStream(MemoryStream mem,int len)
		{
			int start = (int)mem.Position;
			while(mem.Position - start < len)
			{
				uint tag = ReadUtils.read_TYPE_UINT32(mem);
				int wireType = (int)(tag & 7u);
				uint fieldNumber = tag >> 3;
				switch ((int)fieldNumber)
				{
				case 1:
					this.cupinfo.Add(ReadUtils.read_TYPE_MESSAGE(mem, new BossCup()));
					break;
				case 2:
					ReadUtils.skipField(mem, wireType);
					break;
				case 3:
					ReadUtils.skipField(mem, wireType);
					break;
				default:
					// Only field numbers other than 1, 2 and 3 reach the log call.
					ReadUtils.skipField(mem, wireType);
					Logger.ForwardIfEnabled(GetType().Name + CupText.GetString(1527894216, 101253432, 1533704712));
					break;
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteText(string qq)
		{
			this.qq = qq;
		}
		public string qq;
	}
}
