/*
 * Decodes the reply to helping a friend: target uid, remaining time, success flag, error code,
 * gold, guest addition and a full-tips flag. After decoding it writes a log line for the account
 * with the gold and guest values. When the full-tips flag is set, it also marks the account's
 * profile as reward ready. The outer loop runs once and exits through the break.
 */
namespace net.zaltaro.game.logic.msg
{
    using System.IO;
    using App.Session2;
    using Diagnostics2;
    using Persistence;

    internal class MseHelpFriendFake : IMsg
    {
        public string uid;
        public int remainTime;
        public bool succ;
        public int err;
        public int gold;
        public int guestAdd;
        public bool ShowFullTips;
        public string qq;

        public void WriteText(string qq)
        {
            this.qq = qq;
        }

        public void WriteStream(MemoryStream mem, int len)
        {
            while (true)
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
                            this.uid = ReadUtils.read_TYPE_STRING(mem);
                            break;

                        case 2:
                            this.remainTime = ReadUtils.read_TYPE_INT32(mem);
                            break;

                        case 3:
                            this.succ = ReadUtils.read_TYPE_BOOL(mem);
                            break;

                        case 4:
                            this.err = ReadUtils.read_TYPE_INT32(mem);
                            break;

                        case 5:
                            this.gold = ReadUtils.read_TYPE_INT32(mem);
                            break;

                        case 6:
                            this.guestAdd = ReadUtils.read_TYPE_INT32(mem);
                            break;

                        case 7:
                            this.ShowFullTips = ReadUtils.read_TYPE_BOOL(mem);
                            break;

                        default:
                            ReadUtils.skipField(mem, wireType);
                            Logger.ForwardIfEnabled(this.GetType().Name + HelpFriendLogText.Decode(1581198783, 2021491303, 1446060467));
                            break;
                    }
                }
                // The log line is built from decoded label text around the gold and guestAdd
                // values, so it shows the values just read, or zero for fields absent from the
                // message.
                Logger.WriteLog(this.qq, HelpFriendLogText.Decode(1707493321, 2021491327, 1446060461) + this.gold + HelpFriendLogText.Decode(1658502224, 2021491313, 1446060463) + this.guestAdd + HelpFriendLogText.Decode(228462433, 2021491315, 1446060455));
                // The returned state is not kept; only the call itself runs here.
                SessionState.GetState(this.qq);
                // ShowFullTips stays false unless field 7 arrived as true, so the profile is
                // touched only in that case.
                if (this.ShowFullTips)
                {
                    // Expects Profiles to hold a UserProfile under qq. Any other value fails
                    // at this cast.
                    UserProfile profile = (UserProfile) SessionState.Profiles[this.qq];
                    profile.RewardReady = true;
                }
                break;
            }
        }

        /// <summary>
        /// Empty body; calling it writes nothing to mem.
        /// </summary>
        public void WriteMemory(MyMemoryStream mem)
        {
        }
    }
}
