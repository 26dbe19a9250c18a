/*
 * Decodes shelf totals, a repeated list of ShelfLevelUpDetail entries and a minimum clear time,
 * then stores the whole object on the session state as ShelfLevelUps. The state is looked up by
 * qq, so WriteText must be called first.
 */
using System.Collections;
using System.IO;
using App.Game;
using App.Session2;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
    class MseShelfLevelUpList: IMsg {
        private int totalSize;
		private bool hasTotalSize;
		private int usedSize;
		private bool hasUsedSize;
		/// <summary>
		/// One entry is appended per field 3 occurrence, in wire order; WriteStream never clears
		/// the list, so decoding twice into one object accumulates entries.
		/// </summary>
		public ArrayList details = new ArrayList();
		public int minClearSecond;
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
                    totalSize = ReadUtils.read_TYPE_INT32(mem);
                    break;
                case 2:
                    usedSize = ReadUtils.read_TYPE_INT32(mem);
                    break;
                case 3:
                    // A new ShelfLevelUpDetail is created for every occurrence, so entries never
                    // share an instance.
                    details.Add(ReadUtils.read_TYPE_MESSAGE(mem, new ShelfLevelUpDetail()));
                    break;
                case 4:
                    minClearSecond = ReadUtils.read_TYPE_INT32(mem);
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
    			state.ShelfLevelUps=null;
    		}
    		catch
    		{
    		}
    		// Whatever ShelfLevelUps held before is replaced by this instance, so the most
    		// recently decoded reply wins.
    		state.ShelfLevelUps=this;


        }

        public void WriteMemory(MyMemoryStream mem)
        {

        }

    }
}
