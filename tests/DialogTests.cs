/*
 * Loads a configuration from a config packet, edits one MIDI channel cell in the dialog's grid as
 * a user would, and checks the saved channel is one lower than the shown one.
 */
using System.Windows.Forms;
using P3Tools.P3;
using Xunit;
using static P3Tools.Tests.TestHelpers;

namespace P3Tools.Tests
{
	/// <summary>
	/// The configuration dialog's MIDI channel grid, edited as a user edits it.
	/// </summary>
	public class DialogTests
	{
		[Fact]
		public void MidiChannelCellTakesOneTo16AndSavesItZeroBased()
		{
			P3Seq l_P3 = new P3Seq();
			l_P3.HandleRxedSysExPacket(Packet(4, new byte[0], new byte[140]), true);
			P3Config l_Config = l_P3.GetConfig();

			using (frmEditP3Configuration l_Frm = new frmEditP3Configuration())
			{
				l_Frm.Config = l_Config;
				l_Frm.Show();
				SourceGrid2.Grid l_Grid = Control<SourceGrid2.Grid>(l_Frm, "grdMidiChnls");
				DataGridView l_View = View(l_Grid);
				Assert.Equal("1", l_View[4, 3].Value);

				// Bank 3 (row 3), track 4 (column 4)
				l_View.CurrentCell = l_View[4, 3];
				l_View.BeginEdit(true);
				l_View.EditingControl.Text = "17";
				// The grid's validating handler cancels the edit when the editor refuses the text,
				// so EndEdit returns false and the edit stays open.
				Assert.False(l_View.EndEdit());
				l_View.EditingControl.Text = "x";
				Assert.False(l_View.EndEdit());
				l_View.EditingControl.Text = "10";
				Assert.True(l_View.EndEdit());
				// The grid indexer takes row then column, the reverse of the view's; the stored
				// value is the number 10.
				Assert.Equal(10, l_Grid[3, 4].Value);

				ClickButton(l_Frm, "btnSave");
				Assert.Equal(DialogResult.OK, l_Frm.DialogResult);
			}
			// Shown 10 is saved zero-based as 9, while the neighbouring track keeps 0.
			Assert.Equal(9, l_Config.GetMidiChannel(2, 3));
			Assert.Equal(0, l_Config.GetMidiChannel(2, 4));
		}
	}
}
