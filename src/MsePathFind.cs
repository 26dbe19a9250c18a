/*
 * Decodes a path as a list of PathInfo steps from field 1. It then stores the object as the
 * account's PathFind and records it in BossTable under the current map's index. The table entry
 * depends on state.MapInfo having been set by an earlier map message; without it the lookup fails,
 * the failure is caught, and only PathFind is updated.
 */
namespace net.zaltaro.game.logic.msg
{
    using System;
    using System.Collections;
    using System.IO;
    using App.Game;
    using App.Session2;
    using Diagnostics2;

    internal class MsePathFind : IMsg
    {
        public ArrayList path = new ArrayList();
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
                    if (field == 1)
                    {
                        this.path.Add(ReadUtils.read_TYPE_MESSAGE(mem, new PathInfo()));
                        // continue goes straight to the next tag, so only fields other than 1
                        // reach the skip and log below.
                        continue;
                    }
                    ReadUtils.skipField(mem, wireType);
                    Logger.ForwardIfEnabled(this.GetType().Name + PathFindLogText.Decode(1615541957, 1198017317, 2139053565));
                }
                GameState state = SessionState.GetState(this.qq);
                try
                {
                    state.PathFind = null;
                }
                catch
                {
                }
                state.PathFind = this;
                try
                {
                    // Any existing entry for the map index is removed before Add, so the latest
                    // path replaces the earlier one for that map.
                    if (state.BossTable.Contains(state.MapInfo.mapindex))
                    {
                        state.BossTable.Remove(state.MapInfo.mapindex);
                    }
                    state.BossTable.Add(state.MapInfo.mapindex, this);
                }
                catch (Exception)
                {
                }
                break;
            }
        }

        public void WriteMemory(MyMemoryStream mem)
        {
        }
    }
}
