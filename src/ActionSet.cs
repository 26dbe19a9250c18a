/*
 * Carries one action setting as a tag-prefixed binary message in both directions. WriteStream
 * decodes fields from a MemoryStream into the public fields, and WriteMemory encodes them back.
 * Each int field has a has-flag that decoding sets and encoding checks, so only fields that were
 * present round-trip. The two string fields use null to mean absent. WriteText only stores qq,
 * which neither codec method reads or writes.
 */
using System;
using System.IO;

namespace net.zaltaro.game.logic.msg
{
    /**
   * 动作设置
   */ 
    internal class ActionSet:IMsg{
        public int time;
        /// <summary>
        /// Presence flags start false. Assigning a value without also setting its flag leaves that
        /// field out of WriteMemory's output.
        /// </summary>
        public Boolean hasTime = false;
        public int id;
        public Boolean hasId = false;
        public int posX;
        public Boolean hasPosX = false;
        public int posY;
        public Boolean hasPosY = false;
        public int actionType;
        public Boolean hasActionType = false;
        /// <summary>
        /// Has no has-flag. objectId is written whenever it is non-null, so only null leaves it
        /// out.
        /// </summary>
        public String objectId;
        public int goodsType;
        public Boolean hasGoodsType = false;
        public int goodsNum;
        public Boolean hasGoodsNum = false;
        public int money;
        public Boolean hasMoney = false;
        public int stayTime;
        public Boolean hasStayTime = false;
        public int mood;
        public Boolean hasMood = false;
        public int actionDirection;
        public Boolean hasActionDirection = false;
        public String goodsFrom;
        public int actionIndex;
        public Boolean hasActionIndex = false;
        public string qq;

        public void WriteText(String qq)
        {
            this.qq = qq;
        }

        public void WriteStream(MemoryStream mem, int len){
			// Reads from the current position until at least len bytes past it have been consumed.
			// If a field number appears twice, the later value overwrites the earlier one and its
			// flag stays true.
			int begin = (int)mem.Position;
			while(mem.Position - begin < len){
				uint tag = ReadUtils.read_TYPE_UINT32(mem);
				// The tag packs the wire type in its low three bits and the field number above
				// them. For example, tag 8 gives wire type 0 and field 1, which is read into time.
				int wireType = (int)tag & 7;
				int fieldNumber = (int)tag >> 3;
				switch(fieldNumber){
                    case 1: 
                        this.time = ReadUtils.read_TYPE_INT32(mem);
					    this.hasTime = true;
                        break;
                    case 2:
                        this.id = ReadUtils.read_TYPE_INT32(mem);
					    this.hasId = true;
                        break;
                    case 3:
                        this.posX = ReadUtils.read_TYPE_INT32(mem);
					    this.hasPosX = true;
                        break;
                    case 4:
                        this.posY = ReadUtils.read_TYPE_INT32(mem);
					    this.hasPosY = true;
                        break;
                    case 5:
                        this.actionType = ReadUtils.read_TYPE_INT32(mem);
					    this.hasActionType = true;
                        break;
                    case 6:
                        this.objectId = ReadUtils.read_TYPE_STRING(mem);
                        break;
                    case 7:
                        this.goodsType = ReadUtils.read_TYPE_INT32(mem);
					    this.hasGoodsType = true;
                        break;
                    case 8:
                        this.goodsNum = ReadUtils.read_TYPE_INT32(mem);
					    this.hasGoodsNum = true;
                        break;
                    case 9:
                        this.money = ReadUtils.read_TYPE_INT32(mem);
					    this.hasMoney = true;
                        break;
                    case 10:
                        this.stayTime = ReadUtils.read_TYPE_INT32(mem);
					    this.hasStayTime = true;
                        break;
                    case 11:
                        this.mood = ReadUtils.read_TYPE_INT32(mem);
					    this.hasMood = true;
                        break;
                    case 12:
                        this.actionDirection = ReadUtils.read_TYPE_INT32(mem);
					    this.hasActionDirection = true;
                        break;
                    case 13:
                        this.goodsFrom = ReadUtils.read_TYPE_STRING(mem);
                        break;
                    case 14:
                        this.actionIndex = ReadUtils.read_TYPE_INT32(mem);
					    this.hasActionIndex = true;
                        break;
                    // Unknown field numbers are skipped by wire type so that later tags stay
                    // aligned. A log line with the type name is then forwarded.
                    default:
                        ReadUtils.skipField(mem, wireType);
                        Diagnostics2.Logger.ForwardIfEnabled(GetType().Name + ActionSetStrings.Af15ce11730054406a8077ce06a7ee444(432542634, 1771405968, 2080330347));
                        break;
				}
			}
        }

        public void WriteMemory(MyMemoryStream mem){
            // Fields are emitted in ascending field-number order, each as a tag followed by its
            // value, using the same numbers WriteStream switches on. A field whose flag is false
            // produces no bytes at all.
            if(hasTime){
                WriteUtils.writeTag(mem, WireType.VARINT, 1);
                WriteUtils.write_TYPE_INT32(mem, time);
            }
            if(hasId){
                WriteUtils.writeTag(mem, WireType.VARINT, 2);
                WriteUtils.write_TYPE_INT32(mem, id);
            }
            if(hasPosX){
                WriteUtils.writeTag(mem, WireType.VARINT, 3);
                WriteUtils.write_TYPE_INT32(mem, posX);
            }
            if(hasPosY){
                WriteUtils.writeTag(mem, WireType.VARINT, 4);
                WriteUtils.write_TYPE_INT32(mem, posY);
            }
            if(hasActionType){
                WriteUtils.writeTag(mem, WireType.VARINT, 5);
                WriteUtils.write_TYPE_INT32(mem, actionType);
            }
            // String fields are written as length-delimited rather than varint. Their presence
            // test is the null check instead of a flag.
            if(objectId != null){
                WriteUtils.writeTag(mem, WireType.LENGTH_DELIMITED, 6);
                WriteUtils.write_TYPE_STRING(mem, objectId);
            }
            if(hasGoodsType){
                WriteUtils.writeTag(mem, WireType.VARINT, 7);
                WriteUtils.write_TYPE_INT32(mem, goodsType);
            }
            if(hasGoodsNum){
                WriteUtils.writeTag(mem, WireType.VARINT, 8);
                WriteUtils.write_TYPE_INT32(mem, goodsNum);
            }
            if(hasMoney){
                WriteUtils.writeTag(mem, WireType.VARINT, 9);
                WriteUtils.write_TYPE_INT32(mem, money);
            }
            if(hasStayTime){
                WriteUtils.writeTag(mem, WireType.VARINT, 10);
                WriteUtils.write_TYPE_INT32(mem, stayTime);
            }
            if(hasMood){
                WriteUtils.writeTag(mem, WireType.VARINT, 11);
                WriteUtils.write_TYPE_INT32(mem, mood);
            }
            if(hasActionDirection){
                WriteUtils.writeTag(mem, WireType.VARINT, 12);
                WriteUtils.write_TYPE_INT32(mem, actionDirection);
            }
            if(goodsFrom != null){
                WriteUtils.writeTag(mem, WireType.LENGTH_DELIMITED, 13);
                WriteUtils.write_TYPE_STRING(mem, goodsFrom);
            }
            // Field numbers here must match the cases in WriteStream. A block with a different
            // number or wire type would be read back into the wrong field or skipped as unknown.
            if(hasActionIndex){
                WriteUtils.writeTag(mem, WireType.VARINT, 14);
                WriteUtils.write_TYPE_INT32(mem, actionIndex);
            }
        }
	}
}
