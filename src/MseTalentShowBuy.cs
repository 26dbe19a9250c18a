/*
 * Decodes a purchase reply into a result, kind, carry, carry-buy count and money, then installs
 * the object as the session's TalentShowBuy. The session is looked up by qq, so WriteText must run
 * before WriteStream. Decoding leaves the has* flags untouched.
 */
using System.IO;
using App.Game;
using App.Session2;
using AppCore;
using Diagnostics2;

namespace net.zaltaro.game.logic.msg
{
    class MseTalentShowBuy: IMsg {
        public bool hasCarry;
        public int money;
        public bool hasRet;
        public bool hasKind;
        public int carryBuy;
        public int carry;
        public int ret;
        public bool hasMoney;
        public bool hasCarryBuy;
        public int kind;//能力大赛编号
        public string qq;


        public MseTalentShowBuy() {
            NoInlineProbe.Checkpoint();
        }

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
                // For example, key 0x28 (40) gives wire type 0 and field 5, which fills money.
                int fieldNumber = (int)(key >> 3);
                switch(fieldNumber) {
                case 1:
                    ret = ReadUtils.read_TYPE_INT32(mem);
                    break;
                case 2:
                    kind = ReadUtils.read_TYPE_INT32(mem);
                    break;
                case 3:
                    carry = ReadUtils.read_TYPE_INT32(mem);
                    break;
                case 4:
                    carryBuy = ReadUtils.read_TYPE_INT32(mem);
                    break;
                case 5:
                    money = ReadUtils.read_TYPE_INT32(mem);
                    break;
                default:
                    // Unknown fields are skipped by wire type so the following fields still line
                    // up, and each one is reported through Logger.ForwardIfEnabled.
                    ReadUtils.skipField(mem, wireType);

				    Logger.ForwardIfEnabled(GetType().Name+"--@@--error:no this filedOrdinal!");
                    break;
                }
            }

            GameState state=SessionState.GetState(qq);
            // Because the assignment after this check is unconditional, the net effect is that
            // this instance replaces any earlier one.
            if(state.TalentShowBuy != null){
                state.TalentShowBuy = null;
            }
            state.TalentShowBuy = this;

        }

        public void WriteMemory(MyMemoryStream mem)
        {

        }

    }
}
