/*
 * Decodes a talent-show status reply of fourteen integer fields, then publishes the object as the
 * session's TalentShowInfo. WriteText must supply qq first, because the state lookup is keyed on
 * it. Fields absent from the stream keep their previous values, which are 0 on a fresh object,
 * since each case assigns only when its tag appears.
 */
using System.IO;
using App.Game;
using App.Session2;
using AppCore;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
    class MseTalentShowInfo: IMsg {
        public int carryCar;
		public int carryBarrow;
		public int lottery1;
		public int lottery2;
		public int lottery3;
		public int weightMax;
		public int carryCarBuy;
		public int carryBarrowBuy;
		public int weightMaxIndex;
		public int score;
		public int carryHand;
		public int weightCount;
		public int carryHandBuy;
		public int weightCountIndex;
        public string qq;

        public MseTalentShowInfo() {
            NoInlineProbe.Checkpoint();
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
                // For example, key 0x50 (80) gives wire type 0 and field 10, which fills
                // carryBarrowBuy; key 0x68 (104) gives field 13 and fills lottery2.
                int wireType = (int)(key & 0x07);
                int fieldNumber = (int)(key >> 3);
                switch(fieldNumber) {
                // Fields 6 to 8 fill carryHand, carryBarrow and carryCar, and fields 9 to 11 fill
                // the matching *Buy fields in the same order, so field 7 pairs with field 10.
                case 1:
                    score = ReadUtils.read_TYPE_INT32(mem);
                    break;
                case 2:
                    weightCount = ReadUtils.read_TYPE_INT32(mem);
                    break;
                case 3:
                    weightMax = ReadUtils.read_TYPE_INT32(mem);
                    break;
                case 4:
                    weightCountIndex = ReadUtils.read_TYPE_INT32(mem);
                    break;
                case 5:
                    weightMaxIndex = ReadUtils.read_TYPE_INT32(mem);
                    break;
                case 6:
                    carryHand = ReadUtils.read_TYPE_INT32(mem);
                    break;
                case 7:
                    carryBarrow = ReadUtils.read_TYPE_INT32(mem);
                    break;
                case 8:
                    carryCar = ReadUtils.read_TYPE_INT32(mem);
                    break;
                case 9:
                    carryHandBuy = ReadUtils.read_TYPE_INT32(mem);
                    break;
                case 10:
                    carryBarrowBuy = ReadUtils.read_TYPE_INT32(mem);
                    break;
                case 11:
                    carryCarBuy = ReadUtils.read_TYPE_INT32(mem);
                    break;
                case 12:
                    lottery1 = ReadUtils.read_TYPE_INT32(mem);
                    break;
                case 13:
                    lottery2 = ReadUtils.read_TYPE_INT32(mem);
                    break;
                case 14:
                    lottery3 = ReadUtils.read_TYPE_INT32(mem);
                    break;
                default:
                    // An unknown tag is skipped by its wire type rather than stopping the loop, so
                    // later known fields are still decoded.
                    ReadUtils.skipField(mem, wireType);

				    Logger.ForwardIfEnabled(GetType().Name+"--@@--error:no this filedOrdinal!");
                    break;
                }
            }
    		
    		GameState state=SessionState.GetState(qq);
    		
    		if(state.TalentShowInfo != null){
                state.TalentShowInfo = null;
            }
            // This instance replaces any earlier TalentShowInfo on the session.
            state.TalentShowInfo = this;
            

        }

        public void WriteMemory(MyMemoryStream mem)
        {

        }

    }
}
