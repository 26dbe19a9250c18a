/*
 * Decodes a history reply as a repeated list of nested messages, each read into a new
 * MseTalentShowHistoryItem. Fields 2 and 3 are consumed without being stored, and any other
 * unknown field is skipped and logged.
 */
using System.Collections;
using System.IO;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
    class MseTalentShowHistory: IMsg {
		public ArrayList item = new ArrayList();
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
                    // A fresh item per occurrence keeps entries independent, and the list order
                    // follows the wire order.
                    item.Add(ReadUtils.read_TYPE_MESSAGE(mem, new MseTalentShowHistoryItem()));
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
