/*
 * Decodes a tagged field stream into a success flag, bag space, an error code and max bag space,
 * then writes a session log line chosen by the error code. WriteText must run first, since qq is
 * the key for both the session lookup and the log. Each key's low three bits give the wire type
 * and the remaining bits the field number.
 */
using System.IO;
using App.Game;
using App.Session2;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
    class MseSetGood: IMsg {

        public bool succ;// = 1;
        public int bagspace;// = 2;
        private int error = 0;

        private bool hasError;
        public int bagmaxspace;// = 4;
        public string qq;

        public void WriteText(string qq)
        {
            this.qq = qq;
        }
        public void WriteStream(MemoryStream mem, int len)
        {
            int start = (int)mem.Position;
            // Reads fields until len bytes past the start have been consumed; with len 0 nothing
            // is read and error keeps its earlier value, 0 on a new object.
            while (mem.Position - start < len)
            {
                uint key = ReadUtils.read_TYPE_UINT32(mem);
                // For example, key 0x10 (16) gives wire type 0 and field 2, so bagspace is read.
                int wireType = (int)(key & 0x07);
                int fieldNumber = (int)(key >> 3);
                switch(fieldNumber) {
                case 1:
                    succ = ReadUtils.read_TYPE_BOOL(mem);
                    break;
                case 2:
                    bagspace = ReadUtils.read_TYPE_INT32(mem);
                    break;
                case 3:
                    error = ReadUtils.read_TYPE_INT32(mem);
                    break;
                case 4:
                    bagmaxspace = ReadUtils.read_TYPE_INT32(mem);
                    break;
                default:
                    ReadUtils.skipField(mem, wireType);

				    Logger.ForwardIfEnabled(GetType().Name+"--@@--error:no this filedOrdinal!");
                    break;
                }
            }
    		
    		GameState state=SessionState.GetState(qq);	
    		// Only error codes 0 and 2 log a message, each including the next map index; any other
    		// code logs nothing.
    		if (error==0)
    		{
    			Logger.WriteLog(qq, "你的家庭" + state.GetNextMapIndex() + "荣登妥投,增加货架空格");   	
    		}else
    		if (error==2)
    		{
    			Logger.WriteLog(qq, "你的家庭" + state.GetNextMapIndex() + "没有这师傅供...");   	
    		}
    		

        }

        public void WriteMemory(MyMemoryStream mem)
        {

        }

    }
}
