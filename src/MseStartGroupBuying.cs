/*
 * Decodes a group-buy start reply into a time value and a repeated list of integer ids. Field 3
 * and unknown fields are skipped without logging. Unlike the neighbouring decoders, it does not
 * touch session state or use qq.
 */
using System.Collections;
using System.IO;
using AppCore;

namespace net.zaltaro.game.logic.msg
{
    class MseStartGroupBuying: IMsg {
        public int time;
		/// <summary>
		/// Filled by one Add per field 2 occurrence; for example, field-2 values 7, 9 and 7 yield
		/// [7, 9, 7], with duplicates kept.
		/// </summary>
		public ArrayList groupbuyid;

		private int _err;
		private bool _hasErr;
		private int _specialFlag;
		private bool _hasSpecialFlag;
        public string qq;

        public MseStartGroupBuying() {
            NoInlineProbe.Checkpoint();
            groupbuyid = new ArrayList();
        }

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

                    this.time = ReadUtils.read_TYPE_INT32(mem);
                    break;
                case 2:

                    this.groupbuyid.Add(ReadUtils.read_TYPE_INT32(mem));
                    break;
                case 3:

                    // Field 3 is consumed by wire type so the loop stays aligned, but its value is
                    // discarded.
                    ReadUtils.skipField(mem, wireType);
                    break;
                default:
                    ReadUtils.skipField(mem, wireType);
                    break;
                }
            }
            
    		
        }

        public void WriteMemory(MyMemoryStream mem)
        {

        }

    }
}
