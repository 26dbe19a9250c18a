/*
 * Decodes a length-bounded protobuf-style message holding friend bus entries and an add flag, then
 * publishes the decoded object as the account's FriendBusInfo in session state. WriteText must run
 * first, because WriteStream looks up the session by the stored qq.
 */
namespace net.zaltaro.game.logic.msg
{
    using System.Collections;
    using System.IO;
    using App.Game;
    using App.Session2;
    using Diagnostics2;

    internal class MseFriendBusInfo : IMsg
    {
        public ArrayList friendBusInfo = new ArrayList();
        public int addFlag;
        public bool hasAddFlag;
        public string qq;

        public void WriteText(string qq)
        {
            this.qq = qq;
        }

        public void WriteStream(MemoryStream mem, int len)
        {
            int lengthBegin = (int) mem.Position;
            while ((mem.Position - lengthBegin) < len)
            {
                uint tag = ReadUtils.read_TYPE_UINT32(mem);
                // Each tag packs the field number and the wire type together: a tag of 10 gives
                // wire type 10 & 7 = 2 and field 10 >> 3 = 1.
                int wireType = ((int) tag) & 7;
                int field = ((int) tag) >> 3;
                switch (field)
                {
                    case 1:
                        this.friendBusInfo.Add(ReadUtils.read_TYPE_MESSAGE(mem, new FriendBusInfo()));
                        break;

                    case 2:
                        this.addFlag = ReadUtils.read_TYPE_INT32(mem);
                        break;

                    default:
                        ReadUtils.skipField(mem, wireType);
                        Logger.ForwardIfEnabled(this.GetType().Name + FriendBusLogText.Decode(1805334270, 1272051011, 59388907));
                        break;
                }
            }
            GameState state = SessionState.GetState(this.qq);
            try
            {
                state.FriendBusInfo = null;
            }
            catch
            {
            }
            // The whole message object replaces any earlier one, so readers of state.FriendBusInfo
            // see this instance with its entry list and add flag.
            state.FriendBusInfo = this;
        }

        public void WriteMemory(MyMemoryStream mem)
        {
        }
    }
}
