/*
 * Decodes experience values, current and max times, a card flag and a repeated list of
 * SpecialGuestInfo records, then publishes the object on the session state as SpecialGuests. The
 * constructor creates the list so field 5 entries can be appended straight away. WriteText must
 * supply qq before WriteStream, since the session lookup uses it. WriteStream leaves the has*
 * flags unchanged.
 */
using System.Collections;
using System.IO;
using App.Game;
using App.Session2;
using AppCore;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
    class MseSpecialGuest: IMsg {
		public int exp;
		public bool hasExp;
		public int expMax;
		public bool hasExpMax;
		public int curTimes;
		public bool hasCurTimes;
		public int maxTimes;
		public bool hasMaxTimes;

		public int useAddCardFlag;
        public bool hasUseAddCardFlag;

		public ArrayList specialinfo;
        public string qq;

        public MseSpecialGuest() {
            NoInlineProbe.Checkpoint();
            specialinfo = new ArrayList();
        }

        public void WriteText(string qq)
        {
            this.qq = qq;
        }
        public void WriteStream(MemoryStream mem, int len)
        {
            int start = (int)mem.Position;
            // The loop is bounded by len bytes from the current position, so the caller must place
            // the stream at this message's first byte.
            while (mem.Position - start < len)
            {
                uint key = ReadUtils.read_TYPE_UINT32(mem);
                int wireType = (int)(key & 0x07);
                int fieldNumber = (int)(key >> 3);
                switch(fieldNumber) {
                case 1:
                    exp = ReadUtils.read_TYPE_INT32(mem);
                    break;
                case 2:
                    expMax = ReadUtils.read_TYPE_INT32(mem);
                    break;
                case 3:
                    curTimes = ReadUtils.read_TYPE_INT32(mem);
                    break;
                case 4:
                    maxTimes = ReadUtils.read_TYPE_INT32(mem);
                    break;
                case 5:
                    // Each field 5 adds one decoded record, kept in wire order.
                    specialinfo.Add(ReadUtils.read_TYPE_MESSAGE(mem, new SpecialGuestInfo()));
                    break;
                case 6:
                    useAddCardFlag = ReadUtils.read_TYPE_INT32(mem);
                    break;
                default:
                    ReadUtils.skipField(mem, wireType);

				    Logger.ForwardIfEnabled(GetType().Name+"--@@--error:no this filedOrdinal!");
                    break;
                }
            }
            
		
    		GameState state=SessionState.GetState(qq);	
    		try
    		{
    			state.SpecialGuests=null;
    		}
    		catch
    		{
    		}
    		// Replaces any earlier SpecialGuests value, so the session holds the latest reply.
    		state.SpecialGuests=this;

    	
        }

        public void WriteMemory(MyMemoryStream mem)
        {

        }

    }
}
