/*
 * Decodes one history entry, made up of a time string, a kind and two integer values;
 * MseTalentShowHistory uses it as the element type of its list. Values stay on the object and no
 * session state is touched.
 */
using System.IO;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
    class MseTalentShowHistoryItem: IMsg {
        public int valueB;
		public int valueA;
		public string time;
		public int kind;
        public string qq;

        public void WriteText(string qq)
        {
            this.qq = qq;
        }
        public void WriteStream(MemoryStream mem, int len)
        {
            int start = (int)mem.Position;
            while (mem.Position - start < len)
            {
                uint key = ReadUtils.read_TYPE_UINT32(mem);
                int wireType = (int)(key & 0x07);
                int fieldNumber = (int)(key >> 3);
                switch(fieldNumber) {
                case 1:
                    // Field 1 is read as a string, so time is kept as text rather than parsed.
                    time = ReadUtils.read_TYPE_STRING(mem);
                    break;
                case 2:
                    kind = ReadUtils.read_TYPE_INT32(mem);
                    break;
                case 3:
                    valueA = ReadUtils.read_TYPE_INT32(mem);
                    break;
                case 4:
                    valueB = ReadUtils.read_TYPE_INT32(mem);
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
