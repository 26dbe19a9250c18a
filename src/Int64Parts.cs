/*
 * Holds two public 32-bit fields, an unsigned LowWord and a signed high, with no behavior.
 */
namespace net.zaltaro.game.logic.msg
{
    class Int64Parts
    {
        public uint LowWord;
        public int high;
    }
}
