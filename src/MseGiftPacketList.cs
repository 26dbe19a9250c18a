/*
 * Decodes a list of gift packet entries, each read as a nested MsePopUp message, and stores the
 * decoded object as the account's GiftPackets in session state, keyed by the qq set through
 * WriteText.
 */
namespace net.zaltaro.game.logic.msg
{
    using System.Collections;
    using System.IO;
    using App.Game;
    using App.Session2;
    using Diagnostics2;

    internal class MseGiftPacketList : IMsg
    {
        public ArrayList items = new ArrayList();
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
                int wireType = ((int) tag) & 7;
                int field = ((int) tag) >> 3;
                switch (field)
                {
                    case 1:
                        this.items.Add(ReadUtils.read_TYPE_MESSAGE(mem, new MsePopUp()));
                        break;

                    default:
                        // Fields other than 1 are skipped by their wire type so the loop stays
                        // aligned on the next tag. The type name plus a decoded label is then
                        // passed to the logger.
                        ReadUtils.skipField(mem, wireType);
                        Logger.ForwardIfEnabled(this.GetType().Name + GiftPacketLogText.Decode(1125472804, 482897522, 125604681));
                        break;
                }
            }
            GameState state = SessionState.GetState(this.qq);
            try
            {
                state.GiftPackets = null;
            }
            catch
            {
            }
            state.GiftPackets = this;
        }

        public void WriteMemory(MyMemoryStream mem)
        {
        }
    }
}
