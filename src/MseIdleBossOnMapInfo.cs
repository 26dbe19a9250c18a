/*
 * Decodes a list of idle boss entries on the map and publishes the decoded object as the account's
 * IdleBossOnMap in session state, looked up by the qq given to WriteText. The outer loop body runs
 * once and leaves through the break after storing.
 */
namespace net.zaltaro.game.logic.msg
{
    using System.Collections;
    using System.IO;
    using App.Game;
    using App.Session2;
    using Diagnostics2;

    internal class MseIdleBossOnMapInfo : IMsg
    {
        public ArrayList boss = new ArrayList();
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
                            this.boss.Add(ReadUtils.read_TYPE_MESSAGE(mem, new IdleBossOnMap()));
                            break;

                        // Fields 2 and 3 are skipped without logging, while any other unknown
                        // field is skipped and logged in the default branch.
                        case 2:
                            ReadUtils.skipField(mem, wireType);
                            break;

                        case 3:
                            ReadUtils.skipField(mem, wireType);
                            break;

                        default:
                            ReadUtils.skipField(mem, wireType);
                            Logger.ForwardIfEnabled(this.GetType().Name + IdleBossLogText.Decode(538205843, 279005532, 434254533));
                            break;
                    }
                }
                GameState state = SessionState.GetState(this.qq);
                try
                {
                    state.IdleBossOnMap = null;
                }
                catch
                {
                }
                // Assigns this instance, so the boss list decoded above replaces whatever entry
                // the state held before.
                state.IdleBossOnMap = this;
                break;
            }
        }

        public void WriteMemory(MyMemoryStream mem)
        {
        }
    }
}
