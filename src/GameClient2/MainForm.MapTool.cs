// TEMPORARY SKELETON: the layout upload, filled by the map-tool work.
using System;
namespace GameClient2
{
	public partial class MainForm
	{
		private void UploadScript(object sender, EventArgs e) { }
	}
}
