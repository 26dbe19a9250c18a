using System.Drawing;
using System.Windows.Forms;

namespace bn
{
    /// <summary>
    /// A window that shows a bitmap at full size. The window fits the bitmap within the screen
    /// and scrolls when the bitmap is larger than the window.
    /// </summary>
    internal class BitmapViewerForm : Form
    {
        private readonly PictureBox picture;

        public BitmapViewerForm(Bitmap bitmap)
        {
            picture = new PictureBox();
            picture.Location = new Point(0, 0);
            picture.SizeMode = PictureBoxSizeMode.AutoSize;
            picture.Image = bitmap;

            AutoScroll = true;
            Controls.Add(picture);

            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            ClientSize = new Size(System.Math.Min(picture.Width, area.Width - 40), System.Math.Min(picture.Height, area.Height - 60));
        }
    }
}
