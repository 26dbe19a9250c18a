/*
 * Message whose encode and decode methods are both empty, so neither one touches the stream;
 * WriteText keeps its argument in qq.
 */
using System.IO;

namespace net.zaltaro.game.logic.msg
{
    class MceMapDetail : IMsg
    {

        public string qq;

        public MceMapDetail() : base()
        {
        }
        
        public void WriteStream(MemoryStream mem, int len)
        {
        }
        
        public void WriteMemory(MyMemoryStream mem)
        {
        }
        
        public void WriteText(string qq)
        {
            this.qq = qq;
        }
    }
}
