/*
 * Consumes an employee initialisation message without keeping any of it: fields 1 to 3 and every
 * other field are skipped by wire type until len bytes are read. The employee list and private
 * fields keep their initial values, and nothing is logged or written to session state.
 */
namespace net.zaltaro.game.logic.msg
{
    using System.Collections;
    using System.IO;

    internal class MseInitEmployeeInfo : IMsg
    {
        public ArrayList employee = new ArrayList();
        private int _maxEmployee;
        private bool _hasMaxEmployee;
        private bool _justTimeout;
        private bool _hasJustTimeout;
        private string _name;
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
                // Skipping each field by its wire type moves the position over the whole field, so
                // the loop ends once len bytes are passed and leaves the stream just after this
                // message.
                while ((mem.Position - lengthBegin) < len)
                {
                    uint tag = ReadUtils.read_TYPE_UINT32(mem);
                    int wireType = ((int) tag) & 7;
                    int field = ((int) tag) >> 3;
                    switch (field)
                    {
                        case 1:
                            ReadUtils.skipField(mem, wireType);
                            break;

                        case 2:
                            ReadUtils.skipField(mem, wireType);
                            break;

                        case 3:
                            ReadUtils.skipField(mem, wireType);
                            break;

                        default:
                            ReadUtils.skipField(mem, wireType);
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
