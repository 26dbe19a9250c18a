/*
 * Holds an authorization result. WriteMemory encodes pass, type and leftMin as varint fields 1 to
 * 3, and WriteStream decodes fields 1 to 5 from a length-bounded stream region into the public
 * fields. WriteText only stores qq, which neither WriteMemory nor WriteStream reads.
 */
using System.Runtime.CompilerServices;
using System.IO;
using System.Text;
using System.Web;
using xhcommon;
using Diagnostics2;


namespace net.zaltaro.game.logic.msg
{
	class MseAuthState:IMsg
	{
		public bool pass;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteMemory(MyMemoryStream mem)
		{
			WriteUtils.writeTag(mem, WireType.VARINT, 1u);
			WriteUtils.write_TYPE_BOOL(mem, this.pass);
			WriteUtils.writeTag(mem, WireType.VARINT, 2u);
			WriteUtils.write_TYPE_INT32(mem, this.type);
			WriteUtils.writeTag(mem, WireType.VARINT, 3u);
			WriteUtils.write_TYPE_INT32(mem, this.leftMin);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteStream(MemoryStream mem,int len)
		{
			// The loop runs until len bytes past the starting position are consumed, so mem must
			// already sit at the start of the message body.
			int start = (int)mem.Position;
			while(mem.Position - start < len)
			{
				uint tag = ReadUtils.read_TYPE_UINT32(mem);
				int wireType = (int)(tag & 7u);
				// A tag packs the field number above a three-bit wire type; for example, tag 26
				// gives wire type 2 and field 3.
				uint fieldNumber = tag >> 3;
				switch ((int)fieldNumber)
				{
				case 1:
					// Any nonzero varint counts as true.
					this.pass = (ReadUtils.read_TYPE_UINT32(mem) != 0u);
					break;
				case 2:
					this.type = (int)ReadUtils.read_TYPE_UINT32(mem);
					break;
				case 3:
					this.leftMin = (int)ReadUtils.read_TYPE_UINT32(mem);
					break;
				case 4:
					this.banMin = ReadUtils.read_TYPE_INT32(mem);
					break;
				case 5:
					this.adpath = ReadUtils.read_TYPE_STRING(mem);
					break;
				default:
					// Unknown fields are skipped by wire type so later fields still parse, and the
					// type name plus a fixed text goes to Logger.ForwardIfEnabled.
					ReadUtils.skipField(mem, wireType);
					Logger.ForwardIfEnabled(GetType().Name + AuthText.GetString(1500892173, 629700879, 1661384010));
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
		public int type;
		public int leftMin;
		public int banMin;
		public string adpath;
	}
}
