/*
 * Decodes a friend list message made of a type value, lightweight friend entries and a
 * first-packet flag. It stores the message as the account's Friends in session state and appends
 * each friend to the account's pending list. WriteText must supply qq before WriteStream runs,
 * because WriteStream uses it for the session lookup.
 */
namespace net.zaltaro.game.logic.msg
{
    using System;
    using System.Collections;
    using System.IO;
    using App.Game;
    using App.Session2;
    using Diagnostics2;

    internal class MseFriendList : IMsg
    {
        public int type;
        public ArrayList friendList = new ArrayList();
        private bool firstPakcet;
        private bool hasFirstPakcet;
        public string qq;

        public void WriteText(string qq)
        {
            this.qq = qq;
        }

        public void WriteStream(MemoryStream mem, int len)
        {
            int lengthBegin = (int) mem.Position;
            // Reading stops once len bytes past the start position are consumed. The check runs
            // only between fields, so each field is read whole even if it crosses that limit.
            while ((mem.Position - lengthBegin) < len)
            {
                uint tag = ReadUtils.read_TYPE_UINT32(mem);
                int wireType = ((int) tag) & 7;
                int field = ((int) tag) >> 3;
                switch (field)
                {
                    case 1:
                        this.type = ReadUtils.read_TYPE_INT32(mem);
                        break;

                    case 2:
                        this.friendList.Add(ReadUtils.read_TYPE_MESSAGE(mem, new FriendInfoLite()));
                        break;

                    case 3:
                        this.firstPakcet = ReadUtils.read_TYPE_BOOL(mem);
                        break;

                    default:
                        ReadUtils.skipField(mem, wireType);
                        Logger.ForwardIfEnabled(this.GetType().Name + FriendListLogText.Decode(1838106162, 1779398031, 1350449474));
                        break;
                }
            }
            GameState state = SessionState.GetState(this.qq);
            state.Friends = this;
            for (int i = 0; i < this.friendList.Count; i++)
            {
                FriendInfoLite item = (FriendInfoLite) this.friendList[i];
                // Removing a matching entry before adding moves it to the end instead of
                // duplicating it: pending [A, B] with friend A gives [B, A]. Matching uses the
                // collection's own equality for FriendInfoLite.
                if (state.PendingList.Contains(item))
                {
                    state.PendingList.Remove(item);
                }
                state.PendingList.Add(item);
            }
        }

        public void WriteMemory(MyMemoryStream mem)
        {
        }
    }
}
