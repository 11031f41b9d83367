using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Multimedia.Midi;
using P3Tools.Misc;
using P3Tools.P3;
using Xunit;

// The windows share one message loop per thread and the stand-in unit is one for the process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace P3Tools.Tests
{
	/// <summary>
	/// Builds P3 packets through P3Seq's own packing and checksum, and drives windows as a user
	/// does: menus, grid cells and the modal dialogs they open.
	/// </summary>
	internal static class TestHelpers
	{
		public static readonly byte[] Header = { 0x00, 0x20, 0x5F, 0x00, 0x50, 0x33 };

		/// <summary> A data packet: header, type, id bytes, packed data, checksum, 0xF7. </summary>
		public static SysExMessage Packet(byte p_Type, byte[] p_Id, byte[] p_Data)
		{
			byte[] l_TypeAndId = ArrayFuncs.ConcatByteArrays(new byte[] { p_Type }, p_Id);
			byte[] l_Bytes = ArrayFuncs.ConcatByteArrays(Header, l_TypeAndId, P3Seq.EncodeP3Data(p_Data),
				new byte[] { P3Seq.CalcP3Csum(l_TypeAndId, p_Data), 0xF7 });
			return new SysExMessage(SysExType.Start, l_Bytes);
		}

		public static SysExMessage PatternPacket(int p_Bank, int p_Track, int p_Pattern, byte[] p_Data)
		{
			return Packet(1, new byte[] { (byte)((p_Bank << 3) + p_Track), (byte)p_Pattern }, p_Data);
		}

		public static byte[] Bytes(SysExMessage p_SysEx)
		{
			return Utilities.SysExAsBytes(p_SysEx);
		}

		public static DataGridView View(SourceGrid2.Grid p_Grid)
		{
			return p_Grid.Controls.OfType<DataGridView>().Single();
		}

		public static SourceGrid2.Grid Grid(Form p_Form)
		{
			return (SourceGrid2.Grid)p_Form.Controls.Find("grdMain", true).Single();
		}

		public static T Control<T>(Form p_Form, string p_Name) where T : Control
		{
			return (T)p_Form.Controls.Find(p_Name, true).Single();
		}

		/// <summary> Focuses a grid cell, as a click on it does. </summary>
		public static void FocusCell(SourceGrid2.Grid p_Grid, int p_Row, int p_Col)
		{
			DataGridView l_View = View(p_Grid);
			l_View.CurrentCell = l_View[p_Col, p_Row];
		}

		/// <summary> Double-clicks a grid cell. </summary>
		public static void DoubleClickCell(SourceGrid2.Grid p_Grid, int p_Row, int p_Col)
		{
			FocusCell(p_Grid, p_Row, p_Col);
			typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(View(p_Grid), new object[] { new DataGridViewCellEventArgs(p_Col, p_Row) });
		}

		/// <summary> Clicks a menu item of the form's main menu, found by its path of texts. </summary>
		public static void ClickMenu(Form p_Form, params string[] p_Path)
		{
			Menu l_Menu = p_Form.Menu;
			foreach (string l_Text in p_Path)
			{
				l_Menu = l_Menu.MenuItems.Cast<MenuItem>().Single(p_Item => p_Item.Text.Replace("&", "") == l_Text);
			}
			((MenuItem)l_Menu).PerformClick();
		}

		/// <summary> Runs p_Act on the next modal dialog, once its message loop runs. </summary>
		public static void OnNextDialog(Action<Form> p_Act)
		{
			EventHandler l_Idle = null;
			l_Idle = delegate
			{
				Form l_Dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(p_Form => p_Form.Modal);
				if (l_Dialog != null)
				{
					Application.Idle -= l_Idle;
					p_Act(l_Dialog);
				}
			};
			Application.Idle += l_Idle;
		}

		public static void ClickButton(Form p_Form, string p_Name)
		{
			Control<Button>(p_Form, p_Name).PerformClick();
		}
	}
}
