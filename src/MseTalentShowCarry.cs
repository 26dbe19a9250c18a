/*
 * Decodes a carry reply into result, kind and weight values, which stay on the object only;
 * nothing is written to session state or the log. Field numbers other than 1 to 3 are skipped by
 * wire type and reported through Logger.ForwardIfEnabled.
 */
using System.IO;
using AppCore;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
    class MseTalentShowCarry: IMsg {
		public int weight;
		public int ret;
		public int kind;
        public string qq;

        public MseTalentShowCarry() {
            NoInlineProbe.Checkpoint();
        }

        public void WriteText(string qq)
        {
            this.qq = qq;
        }
        public void WriteStream(MemoryStream mem, int len)
        {
            int start = (int)mem.Position;
            // The loop stops once len bytes past the starting position have been consumed, leaving
            // the stream after this message's bytes.
            while (mem.Position - start < len)
            {
                uint key = ReadUtils.read_TYPE_UINT32(mem);
                int wireType = (int)(key & 0x07);
                int fieldNumber = (int)(key >> 3);
                switch(fieldNumber) {
                case 1:
                    ret = ReadUtils.read_TYPE_INT32(mem);
                    break;
                case 2:
                    kind = ReadUtils.read_TYPE_INT32(mem);
                    break;
                case 3:
                    weight = ReadUtils.read_TYPE_INT32(mem);
                    break;
                default:
                    ReadUtils.skipField(mem, wireType);

				    Logger.ForwardIfEnabled(GetType().Name+"--@@--error:no this filedOrdinal!");
                    break;
                }
            }
            
        }

        public void WriteMemory(MyMemoryStream mem)
        {

        }

    }
}
