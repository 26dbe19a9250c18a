/*
 * Encodes friendsUid and uid as optional length-delimited strings, fields 1 and 2, in the
 * protobuf-style tag format of WriteUtils. WriteStream walks an incoming body of len bytes but
 * keeps nothing from it, and WriteText only records qq.
 */
using System.IO;
using System.Runtime.CompilerServices;

namespace net.zaltaro.game.logic.msg
{
    internal class MceBusFriendDeal : IMsg
    {
        /// <summary>
        /// Besides calling AppCore.NoInlineProbe.Checkpoint, construction leaves both strings null,
        /// so WriteMemory emits zero bytes until one of them is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MceBusFriendDeal() { AppCore.NoInlineProbe.Checkpoint(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteText(string qq)
        {
            this.qq = qq;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteStream(MemoryStream mem, int len)
        {
            int startPos = (int)mem.Position;
            while (mem.Position - startPos < len)
            {
                uint tag = ReadUtils.read_TYPE_UINT32(mem);
                // The low three bits of the tag are the wire type and the rest is the field
                // number; for example, tag 10 gives field 1 with wire type 2.
                int wireType = (int)(tag & 7U);
                switch ((int)(tag >> 3))
                {
                    case 1:
                        ReadUtils.skipField(mem, wireType);
                        break;
                    case 2:
                        ReadUtils.skipField(mem, wireType);
                        break;
                    case 3:
                        ReadUtils.skipField(mem, wireType);
                        break;
                    default:
                        ReadUtils.skipField(mem, wireType);
                        Diagnostics2.Logger.ForwardIfEnabled(base.GetType().Name + BusFriendDealStrings.GetString(1581960740, 1551294502, 283353355));
                        break;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteMemory(MyMemoryStream mem)
        {
            // A null string is left out of the output entirely rather than written as empty.
            if (this.friendsUid != null)
            {
                WriteUtils.writeTag(mem, WireType.LENGTH_DELIMITED, 1U);
                WriteUtils.write_TYPE_STRING(mem, this.friendsUid);
            }
            if (this.uid != null)
            {
                WriteUtils.writeTag(mem, WireType.LENGTH_DELIMITED, 2U);
                WriteUtils.write_TYPE_STRING(mem, this.uid);
            }
        }

        public string friendsUid;

        public string uid;

        public string qq;
    }
}
