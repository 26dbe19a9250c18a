/*
 * Starts the client by running MainForm's message loop with visual styles turned on.
 */
using System;
using System.Windows.Forms;

namespace GameClient2
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new MainForm());
		}
	}
}
