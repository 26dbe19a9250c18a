/*
 * Holds one action record decoded from a tag-prefixed binary message. WriteStream reads tags from
 * a MemoryStream and fills the matching public field. WriteText stores a separate qq string, and
 * WriteMemory emits nothing. The two ArrayLists collect repeated item entries. Unknown fields are
 * skipped, and a log line built with LogStrings is forwarded.
 */
using System;
using System.IO;

namespace net.zaltaro.game.logic.msg
{
    /**
   * 动作记录（对外）
   */ 
    internal class ActionRecord:IMsg{
        public String openid;
        public int guestAdd;
        public int actiontype;
        public int count;
        public int valueB;
        public Boolean dealed;
        public String headUrl;
        public String name;

        public int valueA;
        /// <summary>
        /// Receives one int for each field-10 entry, in the order they arrive. It is never cleared,
        /// so decoding into the same instance twice appends to the earlier entries.
        /// </summary>
        public System.Collections.ArrayList itemNum = new System.Collections.ArrayList();
        public String context;
        /// <summary>
        /// Receives one int for each field-9 entry, appended in arrival order and never cleared,
        /// the same way as itemNum.
        /// </summary>
        public System.Collections.ArrayList itemId = new System.Collections.ArrayList();
        public String uid;
        public String time;
        public String id;


        public int goldAdd;
        public int fromtype;
        public int dealstate;
        public string qq;

        public void WriteText(String qq)
        {
            this.qq = qq;
        }

        public void WriteStream(MemoryStream mem, int len){
			// Decoding starts at the stream's current position and stops once at least len bytes
			// past it have been consumed. With len 0, nothing is read.
			int begin = (int)mem.Position;
			while(mem.Position - begin < len){
				uint tag = ReadUtils.read_TYPE_UINT32(mem);
				// The low three bits of each tag give the wire type, and the remaining bits give
				// the field number. For example, tag 10 splits into wire type 2 and field 1, which
				// is read into uid.
				int wireType = (int)tag & 7;
				int fieldNumber = (int)tag >> 3;
				switch(fieldNumber){
                    case 1: 
                        this.uid = ReadUtils.read_TYPE_STRING(mem);
                        break;
                    case 2:
					    this.time = ReadUtils.read_TYPE_STRING(mem);
                        break;
                    case 3:
                        this.name = ReadUtils.read_TYPE_STRING(mem);
                        break;
                    case 4:
                        this.actiontype = ReadUtils.read_TYPE_INT32(mem);
                        break;
                    case 5:
                        this.id = ReadUtils.read_TYPE_STRING(mem);
                        break;
                    case 6:
                        this.count = ReadUtils.read_TYPE_INT32(mem);
                        break;
                    case 7:
                        this.dealed = ReadUtils.read_TYPE_BOOL(mem);
                        break;
                    case 8:
                        this.headUrl = ReadUtils.read_TYPE_STRING(mem);
                        break;
                    case 9:
                        this.itemId.Add(ReadUtils.read_TYPE_INT32(mem));
                        break;
                    case 10:
                        this.itemNum.Add(ReadUtils.read_TYPE_INT32(mem));
                        break;
                    case 11:
                        this.context = ReadUtils.read_TYPE_STRING(mem);
                        break;
                    case 12:
                        this.guestAdd = ReadUtils.read_TYPE_INT32(mem);
                        break;
                    case 13:
                        this.goldAdd = ReadUtils.read_TYPE_INT32(mem);
                        break;
                    case 14:
                        this.openid = ReadUtils.read_TYPE_STRING(mem);
                        break;
                    case 15:
                        this.valueA = ReadUtils.read_TYPE_INT32(mem);
                        break;
                    case 16:
                        this.valueB = ReadUtils.read_TYPE_INT32(mem);
                        break;
                    case 17:
                        this.fromtype = ReadUtils.read_TYPE_INT32(mem);
                        break;
                    case 18:
                        this.dealstate = ReadUtils.read_TYPE_INT32(mem);
                        break;
                    // Unknown field numbers are skipped by their wire type so the following tags
                    // stay aligned. The type name plus a decoded message is then forwarded to the
                    // logger.
                    default:
                        ReadUtils.skipField(mem, wireType);
                        Diagnostics2.Logger.ForwardIfEnabled(GetType().Name + LogStrings.DecodeLogString(1760973311, 895365697, 1221723876));
                        break;
				}
			}
        }

        public void WriteMemory(MyMemoryStream mem){
        }
	}
}
