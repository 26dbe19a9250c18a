/*
 * Decodes a guest box message: owner id and url, level, total needs, an open flag and a list of
 * helper entries. The values stay on this object and nothing is written to session state, so only
 * the public halpers list and qq are reachable from outside.
 */
namespace net.zaltaro.game.logic.msg
{
    using System.Collections;
    using System.IO;
    using Diagnostics2;

    internal class MseGusetBoxInfo : IMsg
    {
        private string ownerUid;
        private string ownerUrl;
        private int level;
        private bool hasLevel;
        private int totalNeeds;
        private bool hasTotalNeeds;
        private bool canopen;
        private bool hasCanopen;
        public ArrayList halpers = new ArrayList();
        public string qq;

        public void WriteText(string qq)
        {
            this.qq = qq;
        }

        public void WriteStream(MemoryStream mem, int len)
        {
            int lengthBegin = (int) mem.Position;
            while ((mem.Position - lengthBegin) < len)
            {
                uint tag = ReadUtils.read_TYPE_UINT32(mem);
                int wireType = ((int) tag) & 7;
                int field = ((int) tag) >> 3;
                switch (field)
                {
                    case 1:
                        this.ownerUid = ReadUtils.read_TYPE_STRING(mem);
                        break;

                    case 2:
                        this.ownerUrl = ReadUtils.read_TYPE_STRING(mem);
                        break;

                    case 3:
                        this.level = ReadUtils.read_TYPE_INT32(mem);
                        break;

                    case 4:
                        this.totalNeeds = ReadUtils.read_TYPE_INT32(mem);
                        break;

                    case 5:
                        this.canopen = ReadUtils.read_TYPE_BOOL(mem);
                        break;

                    case 6:
                        // Field 6 repeats, so each occurrence adds one BoxHelper and the list
                        // keeps the order the entries arrived in.
                        this.halpers.Add(ReadUtils.read_TYPE_MESSAGE(mem, new BoxHelper()));
                        break;

                    default:
                        ReadUtils.skipField(mem, wireType);
                        // Unknown fields are skipped using their wire type, which keeps the reader
                        // aligned on the next tag.
                        Logger.ForwardIfEnabled(this.GetType().Name + GuestBoxLogText.Decode(1432178333, 851409273, 1788064406));
                        break;
                }
            }
        }

        /// <summary>
        /// Empty body; calling it writes nothing to mem.
        /// </summary>
        public void WriteMemory(MyMemoryStream mem)
        {
        }
    }
}
