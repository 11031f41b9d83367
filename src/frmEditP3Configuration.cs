/*
 * Edits a P3Config object on a form and writes the changes back into it. On load the form puts the
 * config's decoded bytes into a hidden debug box as hex. It then copies every setting into the
 * checkboxes, the low/high combo pairs and the MIDI channel grid. Save and Save + TX both copy the
 * controls back into the same object through SaveData, while Cancel writes nothing. The combo
 * change handlers keep each low value at or below its high value, so the saved range is never
 * negative. Config must be assigned before the form is shown, because Load reads it straight away.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SourceGrid2;
using SourceGrid2.Cells;
using SourceGrid2.Cells.Real;
using SourceGrid2.DataModels;
using SourceGrid2.VisualModels;

namespace P3Tools
{
	public partial class frmEditP3Configuration : Form
	{
		/// <summary>
		/// Null until Config is set. DumpData, RenderData and SaveData all dereference it without a
		/// check, so loading the form without a config throws.
		/// </summary>
		P3Tools.P3.P3Config m_Cfg = null;
		/// <summary>
		/// Write-only setter. The field starts as null, so the type is a reference type and
		/// SaveData changes the caller's own object rather than a copy.
		/// </summary>
		public P3Tools.P3.P3Config Config
		{
			set {m_Cfg = value;}
		}
		
		public frmEditP3Configuration()
		{
			// Builds the controls and wires the Load, button and combo events declared in the
			// designer part.
			InitializeComponent();
		}
		
		#region private methods and functions
		
		/// <summary>
		/// debug - dump the config bytes
		/// </summary>
		private void DumpData()
		{
			// Clears the box first so a second dump does not append to the first one.
			txtDebug.Text = "";
			string str = "";
			int cnt = 0;
			foreach (byte b in m_Cfg.DecodedDataBytes)
			{
				// Each byte becomes two upper-case hex digits with a space in front. Trim removes
				// the leading space that the first byte of each row would otherwise carry.
				str += " " + b.ToString("X2");
				str = str.Trim();
				cnt++;
				// After 16 bytes the row is flushed with a newline in front of it, so a full dump
				// starts with an empty line. For example, 20 bytes give a newline, a row of 16
				// values, another newline, then a row of 4.
				if (cnt == 16)
				{
					txtDebug.Text += "\r\n" + str;
					cnt = 0;
					str = "";
				}
			}
			// The leftover partial row only gets a separating newline when earlier rows exist.
			// With fewer than 16 bytes the box holds just that one row and no newline.
			if (txtDebug.Text != "")
			{
				txtDebug.Text += "\r\n";
			}
			txtDebug.Text += str;
			cnt = 0;
			str = "";
		}
		
		private void RenderMidiChannels()
		{
			int r, c;
			// Removes every existing cell before the grid is resized and refilled, so rendering
			// again does not keep cells from an earlier layout.
			for (r = 0; r < grdMidiChnls.Rows.Count; r++)
			{
				for (c = 0; c < grdMidiChnls.Columns.Count; c++)
				{
					grdMidiChnls.RemoveCell(r,c);
				}
			}
			
			// setup grid
			grdMidiChnls.RowsCount = 13;
			grdMidiChnls.ColumnsCount = 10;
			grdMidiChnls.FixedRows = 1;
			grdMidiChnls.FixedColumns = 1;

			SourceGrid2.VisualModels.Header visualColumnHeader;
			// Clones the stock column header look once and shares it across every header cell.
			visualColumnHeader = (SourceGrid2.VisualModels.Header)SourceGrid2.VisualModels.Header.ColumnHeader.Clone(false);
			grdMidiChnls.Selection.SelectionMode = GridSelectionMode.Cell;
			grdMidiChnls.AutoStretchColumnsToFitWidth = true;
			grdMidiChnls.Columns[0].AutoSizeMode = SourceGrid2.AutoSizeMode.EnableAutoSize;

			grdMidiChnls[0, 0] = new SourceGrid2.Cells.Real.ColumnHeader("", visualColumnHeader, SourceGrid2.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
			grdMidiChnls.Columns[0].Width = 50;
			int i;
			for (i=0; i<8; i++)
			{
				grdMidiChnls[0, i+1] = new SourceGrid2.Cells.Real.ColumnHeader((i+1).ToString(), visualColumnHeader, SourceGrid2.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
				grdMidiChnls.Columns[i+1].Width = 50;
			}
			grdMidiChnls[0, 9] = new SourceGrid2.Cells.Real.ColumnHeader("PGM", visualColumnHeader, SourceGrid2.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
			grdMidiChnls.Columns[9].Width = 50;
			
			// One numeric editor is shared by every data cell. It accepts whole numbers from 1 to
			// 16 and rejects an empty value, so only valid one-based channel numbers can be typed.
			SourceGrid2.DataModels.EditorTextBoxNumeric editorTextBoxNumeric = new SourceGrid2.DataModels.EditorTextBoxNumeric(typeof(System.Int32));
			editorTextBoxNumeric.NumericCharStyle = SourceLibrary.Windows.Forms.NumericCharStyle.Decimal;
			editorTextBoxNumeric.MinimumValue = 1;
			editorTextBoxNumeric.MaximumValue = 16;
			editorTextBoxNumeric.AllowNull = false;
			for (r=0; r<12; r++)
			{
				// Column 0 holds a button cell labelled with the one-based row number.
				grdMidiChnls[r+1,0] = new SourceGrid2.Cells.Real.Button((r+1).ToString());
				for (c = 0; c < 8; c++)
				{
					// Stored channels are zero-based and shown one-based, so a stored 0 appears as
					// 1 and a stored 15 as 16.
					grdMidiChnls[r+1,c+1] = new SourceGrid2.Cells.Real.Cell((m_Cfg.GetMidiChannel(r,c)+1), editorTextBoxNumeric);
				}
				// The PGM column reads index 8 of the same row, after the eight track indexes 0 to
				// 7.
				grdMidiChnls[r+1,9] = new SourceGrid2.Cells.Real.Cell((m_Cfg.GetMidiChannel(r,8)+1), editorTextBoxNumeric);
			}
			
			grdMidiChnls.Selection.EnableMultiSelection =false;
			grdMidiChnls.AutoStretchColumnsToFitWidth = true;
			grdMidiChnls.Columns[0].AutoSizeMode = SourceGrid2.AutoSizeMode.EnableAutoSize;
			// AutoSize runs last, after all cells exist, so the sizes are based on the final
			// contents.
			grdMidiChnls.AutoSize();
		}
		
		private void RenderOsVersion()
		{
			// A negative version is treated as unknown. Any other value is shown in the caption.
			int version = m_Cfg.MemoryOsVersion;
			if (version >= 0)
			{
				// Appends to the caption set in the designer rather than replacing it.
				this.Text += string.Format(" - Memory Version {0}", version);
			}
			else
			{
				this.Text += " - Unknown Memory Version";
			}
		}
		
		private void SaveMidiChannels()
		{
			byte mc = 0;
			// Mirrors RenderMidiChannels: the same 12 rows, 8 track columns and PGM column saved
			// to index 8.
			for (int r=0; r<12; r++)
			{
				for (int c=0; c<8; c++)
				{
					// Converts the one-based cell value back to the zero-based stored byte, so a
					// displayed 16 is saved as 15. The editor's 1 to 16 limit keeps the result
					// between 0 and 15.
					mc = (byte)(Convert.ToInt32(grdMidiChnls[r+1, c+1].Value)-1);
					m_Cfg.SetMidiChannel(r, c, mc);
				}
				mc = (byte)(Convert.ToInt32(grdMidiChnls[r+1, 9].Value)-1);
				m_Cfg.SetMidiChannel(r, 8, mc);
			}
		}
		
		/// <summary>
		/// render the data to the screen
		/// </summary>
		private void RenderData()
		{
			chkSafeStop.Checked = m_Cfg.SafeStop;
			chkTxMidiClock.Checked = m_Cfg.TxMidiClock;
			// The thru and record channel combos each use their own description list from the
			// ScreenUtilities instance, and the stored channel is passed as the value.
			P3Tools.Misc.ScreenUtilities.FillCombo(cboThruChnl,
				P3Tools.Misc.ScreenUtilities.Instance.ConfigThruChnlDescriptionList,
				m_Cfg.ThruChannel);
			P3Tools.Misc.ScreenUtilities.FillCombo(cboRecordChnl,
				P3Tools.Misc.ScreenUtilities.Instance.ConfigRecordChnlDescriptionList,
				m_Cfg.RecordChannel);
			chkApplyFtsToThru.Checked=m_Cfg.ApplyFtsToThruNotes;
			chkQuickPtnSelect.Checked=m_Cfg.QuickPatternSelect;
			chkHoldChainMute.Checked=m_Cfg.HoldChainMute;
			chkAuxEditSetsOn.Checked=m_Cfg.AuxEditSetsOn;
			chkSendBpgmOnRun.Checked=m_Cfg.SendBpgmOnRun;
			chkLockBtempo.Checked=m_Cfg.LockBtempo;
			chkStartOnContinueMsg.Checked = m_Cfg.StartOnContinueMsg;
			chkRedirCCsToRec.Checked=m_Cfg.RedirCCsToRec;
			chkMidiChansPerBank.Checked=m_Cfg.MidiChansPerBank;
			chkResetOnNewGroup.Checked=m_Cfg.ResetOnNewGroup;
			chkPlayModeRecMidiThru.Checked=m_Cfg.PlayModeRecMidiThru;
			chkPatternEditRecMidiThru.Checked=m_Cfg.PatternEditRecMidiThru;
			chkRecTieOverlapNotes.Checked=m_Cfg.RecTieOverlapNotes;
			chkRecApplyFtsToThru.Checked=m_Cfg.RecApplyFtsToThruNotes;
			chkRecNoteOverdub.Checked=m_Cfg.RecNoteOverdub;
			chkNoteNumbers.Checked=m_Cfg.NoteNumbers;
			chkAutoSaveEdits.Checked=m_Cfg.AutoSaveEdits;
			chkEnableMixer.Checked=m_Cfg.EnableMixer;
			chkTxRemoteCtrl.Checked=m_Cfg.TxRemoteCtrl;
			chkRxRemoteCtrl.Checked=m_Cfg.RxRemoteCtrl;
			chkDisableAllNotesOff.Checked=m_Cfg.DisableAllNotesOff;
			chkStickyKeys.Checked=m_Cfg.StickKeys;
			chkGlobalXdIgnore.Checked=m_Cfg.GlobalXdIgnore;
			chkMiddleCEqualsC4.Checked=m_Cfg.MiddleCEqualsC4;
			chkExitRecOnStop.Checked=m_Cfg.ExitRecOnStop;
			chkAutoMuteHold.Checked=m_Cfg.AutoMuteHold;
			
			// Both randomizer rows and all eight track rows keep a base plus a range. The first
			// combo of each pair gets the base and the second gets base plus range, so a base of
			// 36 with a range of 12 shows 36 as low and 48 as high.
			P3Tools.Misc.ScreenUtilities.FillCombo(cboLkrrLow,
				P3Tools.Misc.ScreenUtilities.Instance.MidiNoteNumsDescriptionList,
				m_Cfg.RandomizerNoteBase);
			P3Tools.Misc.ScreenUtilities.FillCombo(cboLkrrHigh,
				P3Tools.Misc.ScreenUtilities.Instance.MidiNoteNumsDescriptionList,
				m_Cfg.RandomizerNoteBase + m_Cfg.RandomizerNoteRange);
			// The upper randomizer row uses the controller value list, not the note number list
			// used for the lower row and the tracks.
			P3Tools.Misc.ScreenUtilities.FillCombo(cboUkrrLow,
				P3Tools.Misc.ScreenUtilities.Instance.MidiCtrlValuesDescriptionList,
				m_Cfg.RandomizerCtrlBase);
			P3Tools.Misc.ScreenUtilities.FillCombo(cboUkrrHigh,
				P3Tools.Misc.ScreenUtilities.Instance.MidiCtrlValuesDescriptionList,
				m_Cfg.RandomizerCtrlBase + m_Cfg.RandomizerCtrlRange);
			
			P3Tools.Misc.ScreenUtilities.FillCombo(cboBaseNote1,
				P3Tools.Misc.ScreenUtilities.Instance.MidiNoteNumsDescriptionList,
				m_Cfg.BaseNote1);
			P3Tools.Misc.ScreenUtilities.FillCombo(cboRange1,
				P3Tools.Misc.ScreenUtilities.Instance.MidiNoteNumsDescriptionList,
				m_Cfg.BaseNote1 + m_Cfg.NoteRange1);
			P3Tools.Misc.ScreenUtilities.FillCombo(cboBaseNote2,
				P3Tools.Misc.ScreenUtilities.Instance.MidiNoteNumsDescriptionList,
				m_Cfg.BaseNote2);
			P3Tools.Misc.ScreenUtilities.FillCombo(cboRange2,
				P3Tools.Misc.ScreenUtilities.Instance.MidiNoteNumsDescriptionList,
				m_Cfg.BaseNote2 + m_Cfg.NoteRange2);
			P3Tools.Misc.ScreenUtilities.FillCombo(cboBaseNote3,
				P3Tools.Misc.ScreenUtilities.Instance.MidiNoteNumsDescriptionList,
				m_Cfg.BaseNote3);
			P3Tools.Misc.ScreenUtilities.FillCombo(cboRange3,
				P3Tools.Misc.ScreenUtilities.Instance.MidiNoteNumsDescriptionList,
				m_Cfg.BaseNote3 + m_Cfg.NoteRange3);
			P3Tools.Misc.ScreenUtilities.FillCombo(cboBaseNote4,
				P3Tools.Misc.ScreenUtilities.Instance.MidiNoteNumsDescriptionList,
				m_Cfg.BaseNote4);
			P3Tools.Misc.ScreenUtilities.FillCombo(cboRange4,
				P3Tools.Misc.ScreenUtilities.Instance.MidiNoteNumsDescriptionList,
				m_Cfg.BaseNote4 + m_Cfg.NoteRange4);
			P3Tools.Misc.ScreenUtilities.FillCombo(cboBaseNote5,
				P3Tools.Misc.ScreenUtilities.Instance.MidiNoteNumsDescriptionList,
				m_Cfg.BaseNote5);
			P3Tools.Misc.ScreenUtilities.FillCombo(cboRange5,
				P3Tools.Misc.ScreenUtilities.Instance.MidiNoteNumsDescriptionList,
				m_Cfg.BaseNote5 + m_Cfg.NoteRange5);
			P3Tools.Misc.ScreenUtilities.FillCombo(cboBaseNote6,
				P3Tools.Misc.ScreenUtilities.Instance.MidiNoteNumsDescriptionList,
				m_Cfg.BaseNote6);
			P3Tools.Misc.ScreenUtilities.FillCombo(cboRange6,
				P3Tools.Misc.ScreenUtilities.Instance.MidiNoteNumsDescriptionList,
				m_Cfg.BaseNote6 + m_Cfg.NoteRange6);
			P3Tools.Misc.ScreenUtilities.FillCombo(cboBaseNote7,
				P3Tools.Misc.ScreenUtilities.Instance.MidiNoteNumsDescriptionList,
				m_Cfg.BaseNote7);
			P3Tools.Misc.ScreenUtilities.FillCombo(cboRange7,
				P3Tools.Misc.ScreenUtilities.Instance.MidiNoteNumsDescriptionList,
				m_Cfg.BaseNote7 + m_Cfg.NoteRange7);
			P3Tools.Misc.ScreenUtilities.FillCombo(cboBaseNote8,
				P3Tools.Misc.ScreenUtilities.Instance.MidiNoteNumsDescriptionList,
				m_Cfg.BaseNote8);
			P3Tools.Misc.ScreenUtilities.FillCombo(cboRange8,
				P3Tools.Misc.ScreenUtilities.Instance.MidiNoteNumsDescriptionList,
				m_Cfg.BaseNote8 + m_Cfg.NoteRange8);
			
			// The grid and caption are filled last, after all the simple controls.
			RenderMidiChannels();
			RenderOsVersion();
		}

		/// <summary>
		/// Save the changes
		/// </summary>
		private void SaveData()
		{
			m_Cfg.SafeStop = chkSafeStop.Checked;
			m_Cfg.TxMidiClock = chkTxMidiClock.Checked;
			// The selected combo item is read as an int and narrowed to a byte for the config.
			m_Cfg.ThruChannel = (byte)P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboThruChnl);
			m_Cfg.RecordChannel = (byte)P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboRecordChnl);
			m_Cfg.ApplyFtsToThruNotes = chkApplyFtsToThru.Checked;
			m_Cfg.QuickPatternSelect = chkQuickPtnSelect.Checked;
			m_Cfg.HoldChainMute = chkHoldChainMute.Checked;
			m_Cfg.AuxEditSetsOn = chkAuxEditSetsOn.Checked;
			m_Cfg.SendBpgmOnRun = chkSendBpgmOnRun.Checked;
			m_Cfg.LockBtempo = chkLockBtempo.Checked;
			m_Cfg.StartOnContinueMsg = chkStartOnContinueMsg.Checked;
			m_Cfg.RedirCCsToRec = chkRedirCCsToRec.Checked;
			m_Cfg.MidiChansPerBank = chkMidiChansPerBank.Checked;
			m_Cfg.ResetOnNewGroup = chkResetOnNewGroup.Checked;
			m_Cfg.PlayModeRecMidiThru = chkPlayModeRecMidiThru.Checked;
			m_Cfg.PatternEditRecMidiThru = chkPatternEditRecMidiThru.Checked;
			m_Cfg.RecTieOverlapNotes = chkRecTieOverlapNotes.Checked;
			m_Cfg.RecApplyFtsToThruNotes = chkRecApplyFtsToThru.Checked;
			m_Cfg.RecNoteOverdub = chkRecNoteOverdub.Checked;
			m_Cfg.NoteNumbers = chkNoteNumbers.Checked;
			m_Cfg.AutoSaveEdits = chkAutoSaveEdits.Checked;
			m_Cfg.EnableMixer = chkEnableMixer.Checked;
			m_Cfg.TxRemoteCtrl = chkTxRemoteCtrl.Checked;
			m_Cfg.RxRemoteCtrl = chkRxRemoteCtrl.Checked;
			m_Cfg.DisableAllNotesOff = chkDisableAllNotesOff.Checked;
			m_Cfg.StickKeys = chkStickyKeys.Checked;
			m_Cfg.GlobalXdIgnore = chkGlobalXdIgnore.Checked;
			m_Cfg.MiddleCEqualsC4 = chkMiddleCEqualsC4.Checked;
			m_Cfg.ExitRecOnStop = chkExitRecOnStop.Checked;
			m_Cfg.AutoMuteHold = chkAutoMuteHold.Checked;
			
			// Reused for each low/high pair below. Each pair is stored as a base plus a difference
			// rather than as two end points.
			int low = 0;
			int high = 0;

			low = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboLkrrLow);
			high = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboLkrrHigh);
			m_Cfg.RandomizerNoteBase = (byte)low;
			// The range is high minus low. For example, low 36 and high 48 store a base of 36 and
			// a range of 12. The change handlers keep low at or below high, so the difference is
			// not negative before the byte cast.
			m_Cfg.RandomizerNoteRange = (byte)(high - low);
		
			low = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboUkrrLow);
			high = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboUkrrHigh);
			m_Cfg.RandomizerCtrlBase = (byte)low;
			m_Cfg.RandomizerCtrlRange = (byte)(high - low);

			low = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboBaseNote1);
			high = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboRange1);
			m_Cfg.BaseNote1 = (byte)low;
			m_Cfg.NoteRange1 = (byte)(high - low);
			
			low = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboBaseNote2);
			high = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboRange2);
			m_Cfg.BaseNote2 = (byte)low;
			m_Cfg.NoteRange2 = (byte)(high - low);
			
			low = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboBaseNote3);
			high = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboRange3);
			m_Cfg.BaseNote3 = (byte)low;
			m_Cfg.NoteRange3 = (byte)(high - low);
			
			low = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboBaseNote4);
			high = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboRange4);
			m_Cfg.BaseNote4 = (byte)low;
			m_Cfg.NoteRange4 = (byte)(high - low);
			
			low = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboBaseNote5);
			high = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboRange5);
			m_Cfg.BaseNote5 = (byte)low;
			m_Cfg.NoteRange5 = (byte)(high - low);
			
			low = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboBaseNote6);
			high = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboRange6);
			m_Cfg.BaseNote6 = (byte)low;
			m_Cfg.NoteRange6 = (byte)(high - low);
			
			low = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboBaseNote7);
			high = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboRange7);
			m_Cfg.BaseNote7 = (byte)low;
			m_Cfg.NoteRange7 = (byte)(high - low);
			
			low = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboBaseNote8);
			high = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboRange8);
			m_Cfg.BaseNote8 = (byte)low;
			m_Cfg.NoteRange8 = (byte)(high - low);
			// Grid channels are written last. Until this point no setting in the grid has reached
			// the config.
			SaveMidiChannels();
		}
		#endregion

		#region events
		void FrmEditP3ConfigurationLoad(object sender, EventArgs e)
		{
			// The hex dump is taken before RenderData runs, so it shows the bytes exactly as
			// handed in.
			DumpData();
			RenderData();
			// The form's current size becomes its minimum, so it cannot be made smaller than its
			// designed layout.
			this.MinimumSize = this.Size;
		}

		void BtnCancelClick(object sender, EventArgs e)
		{
			// Closes without calling SaveData, so the config is left as it was. The button's
			// DialogResult is Cancel.
			this.Close();
		}

		void BtnSaveClick(object sender, EventArgs e)
		{
			// The settings are copied into the config before closing. The button's DialogResult is
			// OK.
			SaveData();
			this.Close();
		}
		
		void BtnSaveAndTxClick(object sender, EventArgs e)
		{
			// Does exactly what Save does here. Only the button's DialogResult differs: it is Yes
			// here, against OK for Save.
			SaveData();
			this.Close();
		}
		
		void CboLkrrLowSelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				int low = 0;
				int high = 0;

				low = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboLkrrLow);
				high = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboLkrrHigh);
				// When the new low is above the high, the high is raised to match. For example,
				// low 60 against high 55 moves the high to 60. If that reselect fires the high
				// handler, it then sees equal values and changes nothing, so the two handlers do
				// not loop.
				if (low > high)
				{
					P3Tools.Misc.ScreenUtilities.SelectComboItem(cboLkrrHigh, low);
				}
			}
			catch {}
		}
		
		void CboLkrrHighSelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				int low = 0;
				int high = 0;

				low = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboLkrrLow);
				high = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboLkrrHigh);
				// When the new high is below the low, the low is lowered to match. This is the
				// mirror of the low handler, which keeps low at or below high from either side.
				if (low > high)
				{
					P3Tools.Misc.ScreenUtilities.SelectComboItem(cboLkrrLow, high);
				}
			}
			catch {}
		}
		
		void CboUkrrLowSelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				int low = 0;
				int high = 0;

				low = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboUkrrLow);
				high = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboUkrrHigh);
				// Same rule for the controller value pair: a low above the high pulls the high up
				// to it.
				if (low > high)
				{
					P3Tools.Misc.ScreenUtilities.SelectComboItem(cboUkrrHigh, low);
				}
			}
			catch {}
		}
		
		void CboUkrrHighSelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				int low = 0;
				int high = 0;

				low = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboUkrrLow);
				high = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboUkrrHigh);
				// A high below the low pulls the low down to it, so the saved controller range
				// stays at zero or more.
				if (low > high)
				{
					P3Tools.Misc.ScreenUtilities.SelectComboItem(cboUkrrLow, high);
				}
			}
			catch {}
		}
		
		void CboBaseNote1SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				int low = 0;
				int high = 0;

				low = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboBaseNote1);
				high = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboRange1);
				// Track 1 base note: a base above the upper note pulls the upper note up. For
				// example, base 72 against upper 64 sets the upper note to 72, giving a saved
				// range of 0.
				if (low > high)
				{
					P3Tools.Misc.ScreenUtilities.SelectComboItem(cboRange1, low);
				}
			}
			catch {}
		}
		
		void CboRange1SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				int low = 0;
				int high = 0;

				low = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboBaseNote1);
				high = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboRange1);
				// Track 1 upper note: an upper note below the base pulls the base down to it.
				if (low > high)
				{
					P3Tools.Misc.ScreenUtilities.SelectComboItem(cboBaseNote1, high);
				}
			}
			catch {}
		}
		
		void CboBaseNote2SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				int low = 0;
				int high = 0;

				low = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboBaseNote2);
				high = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboRange2);
				// Track 2 follows the same low-raises-high rule as track 1.
				if (low > high)
				{
					P3Tools.Misc.ScreenUtilities.SelectComboItem(cboRange2, low);
				}
			}
			catch {}
		}
		
		void CboRange2SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				int low = 0;
				int high = 0;

				low = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboBaseNote2);
				high = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboRange2);
				// Track 2 upper note below its base pulls the base down.
				if (low > high)
				{
					P3Tools.Misc.ScreenUtilities.SelectComboItem(cboBaseNote2, high);
				}
			}
			catch {}
		}
		
		void CboBaseNote3SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				int low = 0;
				int high = 0;

				low = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboBaseNote3);
				high = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboRange3);
				// Track 3 base above its upper note raises the upper note.
				if (low > high)
				{
					P3Tools.Misc.ScreenUtilities.SelectComboItem(cboRange3, low);
				}
			}
			catch {}
		}
		
		void CboRange3SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				int low = 0;
				int high = 0;

				low = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboBaseNote3);
				high = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboRange3);
				// Track 3 upper note below its base lowers the base.
				if (low > high)
				{
					P3Tools.Misc.ScreenUtilities.SelectComboItem(cboBaseNote3, high);
				}
			}
			catch {}
		}
		
		void CboBaseNote4SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				int low = 0;
				int high = 0;

				low = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboBaseNote4);
				high = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboRange4);
				// Track 4 base above its upper note raises the upper note.
				if (low > high)
				{
					P3Tools.Misc.ScreenUtilities.SelectComboItem(cboRange4, low);
				}
			}
			catch {}
		}
		
		void CboRange4SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				int low = 0;
				int high = 0;

				low = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboBaseNote4);
				high = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboRange4);
				// Track 4 upper note below its base lowers the base.
				if (low > high)
				{
					P3Tools.Misc.ScreenUtilities.SelectComboItem(cboBaseNote4, high);
				}
			}
			catch {}
		}
		
		void CboBaseNote5SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				int low = 0;
				int high = 0;

				low = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboBaseNote5);
				high = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboRange5);
				// Track 5 base above its upper note raises the upper note.
				if (low > high)
				{
					P3Tools.Misc.ScreenUtilities.SelectComboItem(cboRange5, low);
				}
			}
			catch {}
		}
		
		void CboRange5SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				int low = 0;
				int high = 0;

				low = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboBaseNote5);
				high = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboRange5);
				// Track 5 upper note below its base lowers the base.
				if (low > high)
				{
					P3Tools.Misc.ScreenUtilities.SelectComboItem(cboBaseNote5, high);
				}
			}
			catch {}
		}
		
		void CboBaseNote6SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				int low = 0;
				int high = 0;

				low = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboBaseNote6);
				high = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboRange6);
				// Track 6 base above its upper note raises the upper note.
				if (low > high)
				{
					P3Tools.Misc.ScreenUtilities.SelectComboItem(cboRange6, low);
				}
			}
			catch {}
		}
		
		void CboRange6SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				int low = 0;
				int high = 0;

				low = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboBaseNote6);
				high = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboRange6);
				// Track 6 upper note below its base lowers the base.
				if (low > high)
				{
					P3Tools.Misc.ScreenUtilities.SelectComboItem(cboBaseNote6, high);
				}
			}
			catch {}
		}
		
		void CboBaseNote7SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				int low = 0;
				int high = 0;

				low = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboBaseNote7);
				high = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboRange7);
				// Track 7 base above its upper note raises the upper note.
				if (low > high)
				{
					P3Tools.Misc.ScreenUtilities.SelectComboItem(cboRange7, low);
				}
			}
			catch {}
		}
		
		void CboRange7SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				int low = 0;
				int high = 0;

				low = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboBaseNote7);
				high = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboRange7);
				// Track 7 upper note below its base lowers the base.
				if (low > high)
				{
					P3Tools.Misc.ScreenUtilities.SelectComboItem(cboBaseNote7, high);
				}
			}
			catch {}
		}
		
		void CboBaseNote8SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				int low = 0;
				int high = 0;

				low = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboBaseNote8);
				high = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboRange8);
				// Track 8 base above its upper note raises the upper note. As in every handler
				// here, the empty catch discards any exception from the reads or the reselect and
				// leaves the pair as it was.
				if (low > high)
				{
					P3Tools.Misc.ScreenUtilities.SelectComboItem(cboRange8, low);
				}
			}
			catch {}
		}
		
		void CboRange8SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				int low = 0;
				int high = 0;

				low = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboBaseNote8);
				high = P3Tools.Misc.ScreenUtilities.GetSelectedComboItemAsInt(cboRange8);
				// Track 8 upper note below its base lowers the base, the last of the eight track
				// pairs that SaveData turns into a base and a range.
				if (low > high)
				{
					P3Tools.Misc.ScreenUtilities.SelectComboItem(cboBaseNote8, high);
				}
			}
			catch {}
		}
		#endregion
	}
}
