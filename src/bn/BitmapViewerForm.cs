// TEMPORARY SKELETON: replaced by the map-tool work.
using System.Drawing;
using System.Windows.Forms;
namespace bn
{
    internal class BitmapViewerForm : Form
    {
        public BitmapViewerForm(Bitmap bitmap) { }
    }
}
