/*
 * Decodes three display options, high quality, music and sound, as booleans from fields 1 to 3,
 * and skips and logs any other field. The values stay in private fields and nothing is sent to
 * session state, so the decoded options cannot be read through this class's public members.
 */
namespace net.zaltaro.game.logic.msg
{
    using System.IO;
    using Diagnostics2;

    internal class MseOption : IMsg
    {
        private bool highQuality;
        private bool hasHighQuality;
        private bool music;
        private bool hasMusic;
        private bool sound;
        private bool hasSound;
        public string qq;

        public void WriteText(string qq)
        {
            this.qq = qq;
        }

        public void WriteStream(MemoryStream mem, int len)
        {
            // The outer loop runs its body once and leaves through the break after the fields are
            // read.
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
                            // If a boolean field appears more than once, its last occurrence is
                            // kept, because every read overwrites the field.
                            this.highQuality = ReadUtils.read_TYPE_BOOL(mem);
                            break;

                        case 2:
                            this.music = ReadUtils.read_TYPE_BOOL(mem);
                            break;

                        case 3:
                            this.sound = ReadUtils.read_TYPE_BOOL(mem);
                            break;

                        default:
                            ReadUtils.skipField(mem, wireType);
                            Logger.ForwardIfEnabled(this.GetType().Name + OptionLogText.Decode(2068009513, 1617814384, 1479579316));
                            break;
                    }
                }
                break;
            }
        }

        public void WriteMemory(MyMemoryStream mem)
        {
        }
    }
}
