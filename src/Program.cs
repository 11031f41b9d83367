using System;
using System.Windows.Forms;

namespace P3Tools
{
	/// <summary>
	/// Starts the program on its main window.
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static void Main()
		{
			Application.Run(new frmMain());
		}
	}
}
