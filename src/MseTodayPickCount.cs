/*
 * Reads and discards a reply: fields 1 to 3 are skipped by wire type without storing anything, and
 * any other field number is skipped and logged. The private count fields therefore keep their
 * defaults after WriteStream, and no session state changes.
 */
using System.IO;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
    class MseTodayPickCount: IMsg {
        private int _num;
		private bool _hasNum;
		private int _canPickMax;
		private bool _hasCanPickMax;
        public string qq;

        public void WriteText(string qq)
        {
            this.qq = qq;
        }
        public void WriteStream(MemoryStream mem, int len)
        {
            int start = (int)mem.Position;
            // Skipping still advances the stream, so the loop ends after len bytes, as in the
            // other decoders.
            while (mem.Position - start < len)
            {
                uint key = ReadUtils.read_TYPE_UINT32(mem);
                int wireType = (int)(key & 0x07);
                int fieldNumber = (int)(key >> 3);
                switch(fieldNumber) {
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
