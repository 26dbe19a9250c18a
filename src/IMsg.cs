/*
 * Declares three ways to write a message: from a string, from a MemoryStream with a length, or
 * from MyMemoryStream.
 */
using System.IO;

namespace net.zaltaro.game.logic.msg
{
    interface IMsg
    {

        void WriteText(string qq);

        void WriteStream(System.IO.MemoryStream mem, int len);

        void WriteMemory(MyMemoryStream mem);
    }
}
