/*
 * Decodes a shelf level-up reply into a result code, an id, a wait time, a target level and a
 * nested ShelfPowerUp, and logs to the session only when the result is 1. Field number 3 has no
 * case, so it is skipped and logged like any unknown field. WriteText must set qq before
 * WriteStream, because qq keys both the state lookup and the log.
 */
using System;
using System.IO;
using App.Game;
using App.Session2;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
    class MseShelfLevelUp: IMsg {

        private int returnResult;
		private bool hasReturnResult;
		private String id;
		
		
		private int waitTime;
		private bool hasWaitTime;
		private int levelUpTo;
		private bool hasLevelUpTo;
		private ShelfPowerUp itemInfo;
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
                    returnResult = ReadUtils.read_TYPE_INT32(mem);
                    break;
                case 2:
                    id = ReadUtils.read_TYPE_STRING(mem);
                    break;
                case 4:
                    waitTime = ReadUtils.read_TYPE_INT32(mem);
                    break;
                case 5:
                    levelUpTo = ReadUtils.read_TYPE_INT32(mem);
                    break;
                case 6:
                    // Each field 6 replaces itemInfo with a fresh ShelfPowerUp filled from the
                    // nested bytes, so only the last occurrence is kept.
                    itemInfo = new ShelfPowerUp();
                    ReadUtils.read_TYPE_MESSAGE(mem, itemInfo);

                    break;
                default:
                    ReadUtils.skipField(mem, wireType);

				    Logger.ForwardIfEnabled(GetType().Name+"--@@--error:no this filedOrdinal!");
                    break;
                }
            }

            // Session state is fetched only on success, so other result codes cause no lookup.
            if(returnResult==1){
                GameState state=SessionState.GetState(qq);	
				
				Logger.WriteLog(qq, "你的家庭"+state.GetNextMapIndex()  + "升级+");
			} 
        }

        public void WriteMemory(MyMemoryStream mem)
        {

        }

    }
}
