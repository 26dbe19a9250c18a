/*
 * Decodes a list of limited ids from field 1 into limitedId, accepting both packed and single
 * encodings, and skips and logs any other field. Nothing is written to session state; callers read
 * the list from this object directly.
 */
namespace net.zaltaro.game.logic.msg
{
    using System.Collections;
    using System.IO;
    using Diagnostics2;

    internal class MseLimit : IMsg
    {
        public ArrayList limitedId = new ArrayList();
        public string qq;

        public void WriteText(string qq)
        {
            this.qq = qq;
        }

        public void WriteStream(MemoryStream mem, int len)
        {
            // The start position is captured once, so the loop counts only the bytes consumed by
            // this message, even when mem holds more data after it.
            int lengthBegin = (int) mem.Position;
            while ((mem.Position - lengthBegin) < len)
            {
                uint tag = ReadUtils.read_TYPE_UINT32(mem);
                int wireType = ((int) tag) & 7;
                int field = ((int) tag) >> 3;
                switch (field)
                {
                    case 1:
                        // Wire type 2 carries a packed list of int32 values in one length-prefixed
                        // block, and any other wire type is a single value. Accepting both lets either
                        // encoding of the repeated field arrive.
                        if (wireType == (int) WireType.LENGTH_DELIMITED)
                        {
                            ReadUtils.readPackedRepeatedINT32(mem, this.limitedId);
                        }
                        else
                        {
                            // Each single value is boxed into the ArrayList as an int, so readers
                            // must cast entries back to int.
                            this.limitedId.Add(ReadUtils.read_TYPE_INT32(mem));
                        }
                        break;

                    default:
                        ReadUtils.skipField(mem, wireType);
                        Logger.ForwardIfEnabled(this.GetType().Name + LabelStrings.DecodeLabelString(1955936591, 244546833, 1793686456));
                        break;
                }
            }
        }

        public void WriteMemory(MyMemoryStream mem)
        {
        }
    }
}
