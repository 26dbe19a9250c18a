// TEMPORARY SKELETON: replaced by the game-data work.
using System.Collections;
using System.Windows.Forms;
namespace GameClient2
{
    internal class ListViewColumnSorter : IComparer
    {
        public int SortColumn;
        public SortOrder Order;
        public int Compare(object x, object y) { return 0; }
    }
}
