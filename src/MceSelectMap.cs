/*
 * Message that pairs a string id (field 1) with an int index (field 2), plus a hasIndex flag that
 * says whether index is sent. Decoding fills id and sets index together with hasIndex, so a
 * decoded object re-encodes only the fields that were present. Field 3 is skipped quietly, and
 * other numbers are skipped and logged. Encoding drops id when it is null and drops index when
 * hasIndex is false.
 */
using System.Text;
using System.IO;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
    class MceSelectMap : IMsg
    {

        public string id;

        public int index;

        /// <summary>
        /// This flag, not the value of index, decides whether field 2 is encoded, so an index of 0
        /// can still be sent when the flag is true.
        /// </summary>
        public bool hasIndex;

        public string qq;

        public MceSelectMap() : base()
        {
        }
        
        public void WriteStream(MemoryStream mem, int len)
        {
            // Decoding stops at the start position plus len, so id or index keep their earlier
            // values when their fields are missing from the range.
            int endPos = (int)mem.Position + len;
            while(mem.Position < endPos)
            {
                uint tag = ReadUtils.read_TYPE_UINT32(mem);

                int fieldWireType = (int)(tag & 7);

                int field = (int)tag >> 3;
                switch(field)
                { 
                    case 1:
                        this.id = ReadUtils.read_TYPE_STRING(mem);
                        break;
                    case 2:
                        this.index = ReadUtils.read_TYPE_INT32(mem);
                        // Setting the flag here makes a decoded index survive re-encoding by
                        // WriteMemory.
                        this.hasIndex = true;
                        break;
                    case 3:
                        ReadUtils.skipField(mem, fieldWireType);
                        break;
                    default:
                        ReadUtils.skipField(mem, fieldWireType);
                        Logger.ForwardIfEnabled(base.GetType().Name + SelectMapStrings.GetString(1636062389, 393177759, 1658877613));
                        break;

                }
            }
        }
        
        public void WriteMemory(MyMemoryStream mem)
        {
            if(this.id != null)
            {
                WriteUtils.writeTag(mem, WireType.LENGTH_DELIMITED, 1);
                WriteUtils.write_TYPE_STRING(mem, this.id);
            }
            // When hasIndex is false, field 2 is left out entirely instead of being written as 0.
            if(this.hasIndex)
            {
                WriteUtils.writeTag(mem, WireType.VARINT, 2);
                WriteUtils.write_TYPE_INT32(mem, this.index);
            }
        }
        
        public void WriteText(string qq)
        {
            this.qq = qq;
        }
    }
}
