/*
 * Drives frmMain as a user would, through its grid, menus and modal dialogs, against the unit
 * behind its MIDI ports, and checks the memory model behind it. Packets are built with TestHelpers
 * and fed to HandleRxedSysEx, or the whole memory is pulled and pushed with ReceiveAll and
 * SendAll. Dialog work is queued with OnNextDialog before the click that opens the dialog, because
 * ShowDialog blocks that click until the queued action, run from the dialog's idle loop, closes
 * it. Where a second window reads back what a first one sent, the unit's memory carries the data
 * between them.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using P3Tools.DrumSelection;
using P3Tools.P3;
using Xunit;
using static P3Tools.Tests.TestHelpers;

namespace P3Tools.Tests
{
	/// <summary>
	/// The main window as a user runs it: its grid, menus and dialogs, the stand-in unit behind
	/// its MIDI ports, and its files.
	/// </summary>
	public class MainWindowTests
	{
		/// <summary>
		/// Gives 140 copies of one byte, the decoded pattern size used by every pattern packet
		/// these tests build.
		/// </summary>
		private static byte[] PatternData(byte p_Fill)
		{
			return Enumerable.Repeat(p_Fill, 140).ToArray();
		}

		/// <summary>
		/// Looks up the stored pattern item for a bank, track and pattern index through its id.
		/// </summary>
		private static P3Pattern Pattern(frmMain p_Frm, int p_Bank, int p_Track, int p_Pattern)
		{
			return p_Frm.P3.GetPhysicalPattern(P3Seq.GetPatternId(p_Bank, p_Track, p_Pattern));
		}

		[Fact]
		public void GridHasARowPerTrackOrPerBankInEachBankMode()
		{
			using (frmMain l_Frm = new frmMain())
			{
				SourceGrid2.Grid l_Grid = Grid(l_Frm);
				// In the default 3x16 mode there is a header row plus 3 banks × 8 tracks = 25
				// rows, and a header column plus 8 playlist columns plus 16 pattern columns = 25
				// columns.
				Assert.Equal(new[] { 1 + 3 * 8, 1 + 8 + 16 }, new[] { l_Grid.RowsCount, l_Grid.ColumnsCount });

				ClickMenu(l_Frm, "View", "6 x 8");
				// 6x8 mode doubles the rows to 1 + 48 and halves the pattern columns to 8.
				Assert.Equal(new[] { 1 + 6 * 8, 1 + 8 + 8 }, new[] { l_Grid.RowsCount, l_Grid.ColumnsCount });
				// The bank mode items act as a choice of one: the picked item is checked and the
				// default one cleared.
				Assert.True(l_Frm.Menu.MenuItems[2].MenuItems[1].Checked);
				Assert.False(l_Frm.Menu.MenuItems[2].MenuItems[0].Checked);
				// Row 1 + 4*8 is bank 5's first track and column 1+8+3 its fourth pattern; the
				// asserted mapping puts it at physical bank 1, track 0, pattern 11, the same
				// result SetPatternUserValues gives in P3ModelTests.
				P3BasicItem l_Item = ((P3VisualItem)l_Grid[1 + 4 * 8, 1 + 8 + 3]).P3Item;
				Assert.Equal(new[] { 1, 0, 11 }, new[] { l_Item.PBank, l_Item.PTrack, l_Item.PPattern });
				// With no data received, the row header ends after the two spaces; after
				// ReceiveAll, tempo and part text follow them.
				Assert.Equal("Bank 5, T1  ", l_Grid[1 + 4 * 8, 0].Value);

				try
				{
					// Compressed View is a toggle; the finally clicks it again so the window
					// returns to the 6x8 layout even when an assertion here fails, and the next
					// assertion checks that it did.
					ClickMenu(l_Frm, "View", "Compressed View");
					// Compressed, each bank takes one row (1 + 6) and the 8 tracks' 8 patterns sit
					// side by side (1 + 8 + 64 columns).
					Assert.Equal(new[] { 1 + 6, 1 + 8 + 8 * 8 }, new[] { l_Grid.RowsCount, l_Grid.ColumnsCount });
					// Column 1+8+8*2+3 is track index 2, pattern 3; in bank 5 this again lands on
					// physical bank 1, pattern 11.
					l_Item = ((P3VisualItem)l_Grid[1 + 4, 1 + 8 + 8 * 2 + 3]).P3Item;
					Assert.Equal(new[] { 1, 2, 11 }, new[] { l_Item.PBank, l_Item.PTrack, l_Item.PPattern });
				}
				finally
				{
					ClickMenu(l_Frm, "View", "Compressed View");
				}
				Assert.Equal(1 + 6 * 8, l_Grid.RowsCount);
			}
		}

		[Fact]
		public void ReceiveAllFillsEveryItemOfTheBankMode()
		{
			using (frmMain l_Frm = new frmMain())
			{
				int l_Failed;
				// 410 items are transferred: two single items, the 24 playlists of 3x16 mode and 3
				// × 8 × 16 = 384 patterns, and l_Failed must stay 0.
				Assert.Equal(1 + 1 + 24 + 384, l_Frm.ReceiveAll(out l_Failed));
				Assert.Equal(0, l_Failed);

				Assert.Equal(P3Config.BankMode.Mode3x16, l_Frm.P3.BankMode);
				Assert.NotNull(l_Frm.P3.GetBankFTS().DataSysEx);
				Assert.All(l_Frm.P3.GetAllPartsPlaylists(true).Cast<P3BasicItem>(), p_Item => Assert.NotNull(p_Item.DataSysEx));
				Assert.All(l_Frm.P3.GetAllPatterns().Cast<P3BasicItem>(), p_Item => Assert.NotNull(p_Item.DataSysEx));
				// Bank index 3 lies beyond the three banks of 3x16 mode, and ReceiveAll leaves its
				// playlist without data.
				Assert.Null(l_Frm.P3.GetUserPartsPlayList(3, 0).DataSysEx);
				Assert.Equal("Bank 1, T1  0bpm P1", Grid(l_Frm)[1, 0].Value);
				// Column 9 is the first pattern column and shows that pattern's Label.
				Assert.Equal(Pattern(l_Frm, 0, 0, 0).Label, Grid(l_Frm)[1, 9].Value);
			}
		}

		[Fact]
		public void SentEditComesBackToAnotherWindow()
		{
			using (frmMain l_Frm = new frmMain())
			{
				int l_Failed;
				l_Frm.ReceiveAll(out l_Failed);
				// Edits the pattern in the last bank, track and slot of 3x16 mode before
				// everything is sent back.
				Pattern(l_Frm, 2, 7, 15).SetAllStepsToNote(77);
				Assert.Equal(1 + 1 + 24 + 384, l_Frm.SendAll(out l_Failed));
				Assert.Equal(0, l_Failed);
			}
			using (frmMain l_Frm = new frmMain())
			{
				int l_Failed;
				l_Frm.ReceiveAll(out l_Failed);
				// A fresh window knows nothing of the edit, so note 77 can only come from the
				// unit; & 0x7F compares the note without bit 7.
				Assert.Equal(77, Pattern(l_Frm, 2, 7, 15).DecodedDataBytes[0] & 0x7F);
			}
		}

		[Fact]
		public void PacketIsStoredAndAckedOnlyWhenItsChecksumIsGood()
		{
			using (frmMain l_Frm = new frmMain())
			{
				// Byte 30 lies well past the 9 bytes of header, type and id, inside the packed
				// data, so flipping its lowest bit breaks the checksum.
				Multimedia.Midi.SysExMessage l_Packet = PatternPacket(1, 1, 1, PatternData(0x11));
				l_Packet[30] ^= 0x01;
				// A bad packet gets the bad-data reply and leaves the slot empty.
				Assert.True(P3Seq.IsBadDataNak(l_Frm.HandleRxedSysEx(l_Packet)));
				Assert.Null(Pattern(l_Frm, 1, 1, 1).DataSysEx);

				l_Packet[30] ^= 0x01;
				// Flipping the same bit again restores the packet, which is then stored and
				// acknowledged.
				Assert.True(P3Seq.IsGoodDataAck(l_Frm.HandleRxedSysEx(l_Packet)));
				Assert.Equal(PatternData(0x11), Pattern(l_Frm, 1, 1, 1).DecodedDataBytes);
				// An incoming acknowledgement draws no reply of its own.
				Assert.Null(l_Frm.HandleRxedSysEx(P3Seq.GoodDataAck()));
			}
		}

		[Fact]
		public void SavedMemoryOpensIntoANewWindowWithItsNames()
		{
			string l_Path = Path.GetTempFileName();
			byte[] l_ConfigData = new byte[140];
			l_ConfigData[139] = 7;
			// Config packets have type 4 and no id bytes; playlists have type 2 and one id byte,
			// here 9, which GetUserPartsPlayList(9) reads back.
			Multimedia.Midi.SysExMessage l_Config = Packet(4, new byte[0], l_ConfigData);
			Multimedia.Midi.SysExMessage l_Playlist = Packet(2, new byte[] { 9 }, Enumerable.Repeat((byte)3, 147).ToArray());
			Multimedia.Midi.SysExMessage l_Pattern = PatternPacket(2, 3, 4, PatternData(0x05));
			using (frmMain l_Frm = new frmMain())
			{
				l_Frm.HandleRxedSysEx(l_Config);
				l_Frm.HandleRxedSysEx(l_Playlist);
				l_Frm.HandleRxedSysEx(l_Pattern);
				// Names are set only after the packets arrive, so the saved file has to carry them
				// beside the packets.
				l_Frm.P3.GetUserPartsPlayList(9).Name = "Intro";
				Pattern(l_Frm, 2, 3, 4).Name = "Lead";
				l_Frm.SaveMemory(l_Path);
			}
			using (frmMain l_Frm = new frmMain())
			{
				// A new window starts empty, so everything asserted below comes from the file.
				l_Frm.OpenMemory(l_Path);
				Assert.Equal(Bytes(l_Config), Bytes(l_Frm.P3.GetConfig().DataSysEx));
				Assert.Equal(-1, l_Frm.P3.MemoryOsVersion);
				Assert.Equal(Bytes(l_Playlist), Bytes(l_Frm.P3.GetUserPartsPlayList(9).DataSysEx));
				Assert.Equal("Intro", l_Frm.P3.GetUserPartsPlayList(9).Name);
				Assert.Equal(Bytes(l_Pattern), Bytes(Pattern(l_Frm, 2, 3, 4).DataSysEx));
				Assert.Equal("Lead", Pattern(l_Frm, 2, 3, 4).Label);
				// A slot that never got a packet stays empty after opening.
				Assert.Null(Pattern(l_Frm, 2, 3, 5).DataSysEx);
			}
			File.Delete(l_Path);
		}

		[Fact]
		public void ExportedPatternImportsIntoAnotherSlotAndBadFilesAreRefused()
		{
			string l_Path = Path.GetTempFileName();
			using (frmMain l_Frm = new frmMain())
			{
				// The source holds 0..139, so every byte differs and a shifted or partial copy
				// would show.
				l_Frm.HandleRxedSysEx(PatternPacket(0, 0, 0, Enumerable.Range(0, 140).Select(p_Value => (byte)p_Value).ToArray()));
				l_Frm.HandleRxedSysEx(PatternPacket(0, 0, 1, PatternData(0)));
				P3Pattern l_Source = Pattern(l_Frm, 0, 0, 0);
				P3Pattern l_Target = Pattern(l_Frm, 0, 0, 1);
				l_Source.Name = "Riff";

				l_Frm.ExportPattern(l_Source, l_Path);
				Assert.Equal("P3Pattern,1.00", File.ReadLines(l_Path).First());
				l_Frm.ImportPattern(l_Target, l_Path);
				Assert.Equal(l_Source.DecodedDataBytes, l_Target.DecodedDataBytes);
				Assert.Equal("Riff", l_Target.Name);

				// Resets the target to zeros, so the last assertion shows that both refused
				// imports left it untouched.
				l_Frm.HandleRxedSysEx(PatternPacket(0, 0, 1, PatternData(0)));
				// The file read here is a header line with type and version, a name line and a
				// line of hex bytes; version 2.00 is refused.
				File.WriteAllText(l_Path, "P3Pattern,2.00\nRiff\n00 01\n");
				Assert.Equal("Version Unknown", Assert.Throws<Exception>(() => l_Frm.ImportPattern(l_Target, l_Path)).Message);
				// "0G" is not hex, so the byte line is refused.
				File.WriteAllText(l_Path, "P3Pattern,1.00\nRiff\n00 0G\n");
				Assert.Equal("Invalid Pattern Bytes", Assert.Throws<Exception>(() => l_Frm.ImportPattern(l_Target, l_Path)).Message);
				Assert.Equal(PatternData(0), l_Target.DecodedDataBytes);
			}
			File.Delete(l_Path);
		}

		[Fact]
		public void ConfigurationDialogChangesOnlyTheTickedBit()
		{
			using (frmMain l_Frm = new frmMain())
			{
				l_Frm.Show();
				// Byte 0 is 3 and every later byte is its index modulo 2, so byte 3 starts at
				// 0x01.
				l_Frm.HandleRxedSysEx(Packet(4, new byte[0], Enumerable.Range(0, 140).Select(p_Value => (byte)(p_Value == 0 ? 3 : p_Value % 2)).ToArray()));
				// Cloned so that later changes to the item cannot reach this snapshot, whatever
				// DecodedDataBytes returns.
				byte[] l_Before = (byte[])l_Frm.P3.GetConfig().DecodedDataBytes.Clone();

				// Queued first because the menu click below does not return until the dialog
				// closes.
				OnNextDialog(p_Dialog =>
				{
					Control<CheckBox>(p_Dialog, "chkTxMidiClock").Checked = true;
					ClickButton(p_Dialog, "btnSave");
				});
				ClickMenu(l_Frm, "Edit", "P3 Configuration...");

				// TxMidiClock is bit 0x02 of byte 3, so 0x01 becomes 0x03 and every other byte
				// must match the snapshot.
				l_Before[3] |= 0x02;
				Assert.Equal(l_Before, l_Frm.P3.GetConfig().DecodedDataBytes);
			}
		}

		[Fact]
		public void DoubleClickedPlaylistIsEditedAndShown()
		{
			using (frmMain l_Frm = new frmMain())
			{
				l_Frm.Show();
				byte[] l_Data = new byte[147];
				l_Data[4] = 100;
				// Type 2 with id byte 2 fills the playlist read back below as bank index 0, track
				// index 2.
				l_Frm.HandleRxedSysEx(Packet(2, new byte[] { 2 }, l_Data));
				int l_Shown = 0;

				OnNextDialog(p_Dialog =>
				{
					// A stored transpose beyond the slider's -64..63 shows as its nearest end.
					l_Shown = Control<TrackBar>(p_Dialog, "trkTranspose").Value;
					Control<TextBox>(p_Dialog, "txtName").Text = "Verse";
					Control<TrackBar>(p_Dialog, "trkTranspose").Value = -5;
					ClickButton(p_Dialog, "btnSaveAndTx");
				});
				// Row 1, column 1+2 is bank 1's third playlist column, the playlist filled above.
				DoubleClickCell(Grid(l_Frm), 1, 1 + 2);

				P3PartsPlaylists l_PartPL = l_Frm.P3.GetUserPartsPlayList(0, 2);
				Assert.Equal(63, l_Shown);
				Assert.Equal(-5, l_PartPL.Transpose);
				// Byte 2 was left 0, and the bar length reads one more than its byte (255 reads as
				// 256 in P3ModelTests), so it is 1.
				Assert.Equal(1, l_PartPL.GlobalBarLength);
				// The grid cell shows the new name once the dialog has saved.
				Assert.Equal("Verse", Grid(l_Frm)[1, 3].Value);
			}
		}

		[Fact]
		public void DrumSelectSetsEveryStepAndSendsThePattern()
		{
			using (frmMain l_Frm = new frmMain())
			{
				l_Frm.Show();
				// Every byte whose index is a multiple of 3 has bit 7 set (0x81) and the rest are
				// 0x01, so the checks can see bit 7 survive.
				l_Frm.HandleRxedSysEx(PatternPacket(1, 0, 2, Enumerable.Range(0, 140).Select(p_Value => (byte)(p_Value % 3 == 0 ? 0x81 : 0x01)).ToArray()));
				bool l_GridChosen = false;
				bool l_SaveWithoutDrum = true;

				OnNextDialog(p_Dialog =>
				{
					// The grid chosen by its radio button, with no drum focused, leaves nothing to save.
					Control<ComboBox>(p_Dialog, "cboDrumNote").SelectedIndex = 40;
					Control<ComboBox>(p_Dialog, "cboDrumVelocity").SelectedIndex = 100;
					Control<RadioButton>(p_Dialog, "rdoGrid").PerformClick();
					l_SaveWithoutDrum = Control<Button>(p_Dialog, "btnSave").Enabled;
					FocusCell(Control<SourceGrid2.Grid>(p_Dialog, "grdKits"), 1, 0);
					l_GridChosen = Control<RadioButton>(p_Dialog, "rdoGrid").Checked;
					Control<ComboBox>(p_Dialog, "cboDrumVelocity").SelectedIndex = 100;
					ClickButton(p_Dialog, "btnSaveAndTx");
				});
				// Row 1+8 is bank 2's first track and column 1+8+2 its third pattern: physical
				// bank 1, track 0, pattern 2.
				FocusCell(Grid(l_Frm), 1 + 8, 1 + 8 + 2);
				ClickMenu(l_Frm, "Pattern", "Drum Select...");

				Assert.False(l_SaveWithoutDrum);
				Assert.True(l_GridChosen);
				byte[] l_Data = Pattern(l_Frm, 1, 0, 2).DecodedDataBytes;
				for (int l_Step = 0; l_Step < 16; l_Step++)
				{
					// Acoustic Bass Drum, note 35, sorts first in the General MIDI kit.
					Assert.Equal(35 | (l_Step % 3 == 0 ? 0x80 : 0), l_Data[l_Step]);
					// Bytes 16 to 31 get velocity 100, each keeping bit 7 from its own index: byte
					// 18 was 0x81, so it becomes 100 | 0x80.
					Assert.Equal(100 | ((16 + l_Step) % 3 == 0 ? 0x80 : 0), l_Data[16 + l_Step]);
				}
			}
			using (frmMain l_Frm = new frmMain())
			{
				int l_Failed;
				l_Frm.ReceiveAll(out l_Failed);
				// A fresh window reads step 1 as exactly 35, since that byte had bit 7 clear; this
				// shows Save And Tx sent the pattern.
				Assert.Equal(35, Pattern(l_Frm, 1, 0, 2).DecodedDataBytes[1]);
			}

			// Without drumkits.txt no kit is read, and the dialog still opens.
			DrumKit[] l_Kits = new DrumKit[DrumSet.Instance.Count];
			// DrumSet.Instance is shared across the process, so its kits are copied out before
			// clearing and put back in the finally for later tests.
			DrumSet.Instance.CopyTo(l_Kits, 0);
			DrumSet.Instance.Clear();
			try
			{
				using (frmDrumSelect l_Drum = new frmDrumSelect())
				{
					l_Drum.Show();
					// With no kits there is no drum to pick, so saving stays disabled.
					Assert.False(Control<Button>(l_Drum, "btnSave").Enabled);
				}
			}
			finally
			{
				DrumSet.Instance.AddRange(l_Kits);
			}
		}

		[Fact]
		public void CopiedTrackPastesPatternByPatternButAPatternOnlyIntoItsOwnSlot()
		{
			using (frmMain l_Frm = new frmMain())
			{
				l_Frm.Show();
				for (int l_Pattern = 0; l_Pattern < 16; l_Pattern++)
				{
					// Track 0's pattern n holds n + 1 in every byte and track 1 is zeroed, so each
					// pasted slot shows where it came from.
					l_Frm.HandleRxedSysEx(PatternPacket(0, 0, l_Pattern, PatternData((byte)(l_Pattern + 1))));
					l_Frm.HandleRxedSysEx(PatternPacket(0, 1, l_Pattern, PatternData(0)));
				}
				SourceGrid2.Grid l_Grid = Grid(l_Frm);

				FocusCell(l_Grid, 1, 9);
				ClickMenu(l_Frm, "Edit", "Copy Track");
				// The paste target is track 2 at its sixth pattern, yet all 16 patterns of the
				// track are replaced slot by slot from pattern 0.
				FocusCell(l_Grid, 2, 9 + 5);
				ClickMenu(l_Frm, "Edit", "Paste");
				for (int l_Pattern = 0; l_Pattern < 16; l_Pattern++)
				{
					Assert.Equal(PatternData((byte)(l_Pattern + 1)), Pattern(l_Frm, 0, 1, l_Pattern).DecodedDataBytes);
				}
				Assert.Equal(Pattern(l_Frm, 0, 1, 0).Label, l_Grid[2, 9].Value);

				// Copies pattern 3 of track 0, whose bytes are all 4.
				FocusCell(l_Grid, 1, 9 + 3);
				ClickMenu(l_Frm, "Edit", "Copy Pattern");
				FocusCell(l_Grid, 2, 9 + 4);
				ClickMenu(l_Frm, "Edit", "Paste");
				// Pasted at pattern 4, track 1 keeps the 5 it got from the track paste, so a
				// copied pattern does not land under a different slot number.
				Assert.Equal(PatternData(5), Pattern(l_Frm, 0, 1, 4).DecodedDataBytes);
			}
		}

		[Fact]
		public void PatternToolsChangeTheSelectedPattern()
		{
			using (frmMain l_Frm = new frmMain())
			{
				l_Frm.Show();
				byte[] l_Data = new byte[140];
				for (int l_Step = 0; l_Step < 16; l_Step++)
				{
					// Sets bits 7 and 6 on the 16 bytes from 48; Clear All Ties leaves only bit 7.
					l_Data[48 + l_Step] = 0xC0;
				}
				l_Data[129] = 0x85;	// AuxA: a grab-and-swap lane
				l_Data[64] = 0xB0;
				l_Data[130] = 0xB2;	// AuxB: an absolute-note lane
				l_Data[80] = 0x80 | 60;
				l_Frm.HandleRxedSysEx(PatternPacket(0, 0, 0, l_Data));
				// Row 1, column 9 selects pattern 0 of bank 0, track 0, which the three tools
				// below act on.
				FocusCell(Grid(l_Frm), 1, 9);

				ClickMenu(l_Frm, "Pattern", "Clear All Ties");
				ClickMenu(l_Frm, "Pattern", "Translate Grab And Swap Auxes");
				ClickMenu(l_Frm, "Pattern", "Translate Note Abs Auxes");

				byte[] l_After = Pattern(l_Frm, 0, 0, 0).DecodedDataBytes;
				Assert.All(l_After.Skip(48).Take(16), p_Status => Assert.Equal(0x80, p_Status));
				// The grab-and-swap setting becomes 0x80 and its step value 0xB0 turns into 0xAB.
				Assert.Equal(new byte[] { 0x80, 0xAB }, new[] { l_After[129], l_After[64] });
				// The absolute-note setting stays 0xB2 while its step note moves from 60 to 54.
				Assert.Equal(new byte[] { 0xB2, 0x80 | 54 }, new[] { l_After[130], l_After[80] });
			}
		}

		[Fact]
		public void ItemWithoutDataGetsAMessageInsteadOfADialog()
		{
			using (frmMain l_Frm = new frmMain())
			{
				l_Frm.Show();
				Form l_Shown = null;
				// Records whichever modal form opens and closes it, so the menu click can return.
				OnNextDialog(p_Dialog =>
				{
					l_Shown = p_Dialog;
					p_Dialog.Close();
				});
				FocusCell(Grid(l_Frm), 1, 9);
				ClickMenu(l_Frm, "Pattern", "Drum Select...");

				Assert.NotNull(l_Shown);
				// Without data the menu opens some other modal form instead of the drum dialog.
				Assert.IsNotType<frmDrumSelect>(l_Shown);
				Assert.Null(Pattern(l_Frm, 0, 0, 0).DataSysEx);
			}
		}
	}
}
