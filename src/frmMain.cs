#region Using directives

using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

using Multimedia.Midi;
using P3Tools.Misc;
using P3Tools.P3;

#endregion

namespace P3Tools {

	/// <summary>
	/// The main window: the grid of one memory image, and the menus that receive it from the unit,
	/// send it back, save and open it, and edit its items. Pattern actions act on the selected
	/// pattern cell.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form {
		private const int ANSWER_TIMEOUT_MS = 1000;
		private const string PP3_HEADER = "P3Pattern,1.00";
		private const string SP3_FILTER = "P3 memory (*.sp3)|*.sp3";
		private const string PP3_FILTER = "P3 pattern (*.pp3)|*.pp3";

		private SourceGrid2.Grid grdMain;
		private System.Windows.Forms.MainMenu mnuMain;
		private System.Windows.Forms.MenuItem mnuFile;
		private System.Windows.Forms.MenuItem mnuFileOpen;
		private System.Windows.Forms.MenuItem mnuFileSaveAs;
		private System.Windows.Forms.MenuItem mnuFileExit;
		private System.Windows.Forms.MenuItem mnuEdit;
		private System.Windows.Forms.MenuItem mnuEditConfiguration;
		private System.Windows.Forms.MenuItem mnuEditCopyPattern;
		private System.Windows.Forms.MenuItem mnuEditCopyTrack;
		private System.Windows.Forms.MenuItem mnuEditCopyBank;
		private System.Windows.Forms.MenuItem mnuEditCopyAll;
		private System.Windows.Forms.MenuItem mnuEditPaste;
		private System.Windows.Forms.MenuItem mnuView;
		private System.Windows.Forms.MenuItem mnuView3x16;
		private System.Windows.Forms.MenuItem mnuView6x8;
		private System.Windows.Forms.MenuItem mnuView12x4;
		private System.Windows.Forms.MenuItem mnuViewCompressed;
		private System.Windows.Forms.MenuItem mnuPattern;
		private System.Windows.Forms.MenuItem mnuPatternDrumSelect;
		private System.Windows.Forms.MenuItem mnuPatternClearAllTies;
		private System.Windows.Forms.MenuItem mnuPatternTranslateGrabAndSwap;
		private System.Windows.Forms.MenuItem mnuPatternTranslateNoteAbs;
		private System.Windows.Forms.MenuItem mnuPatternExport;
		private System.Windows.Forms.MenuItem mnuPatternImport;
		private System.Windows.Forms.MenuItem mnuMidi;
		private System.Windows.Forms.MenuItem mnuMidiReceiveAll;
		private System.Windows.Forms.MenuItem mnuMidiSendAll;

		private P3Seq m_P3 = new P3Seq();
		private P3ControlSet m_P3CtrlSet;
		private InputDevice m_MidiIn = new InputDevice();
		private OutputDevice m_MidiOut = new OutputDevice();
		private SysExMessage m_Answer = null;		// The last packet from the unit
		private bool m_AnswerStored = false;		// Whether that packet was stored
		private ArrayList m_CopiedItems = null;
		private Consts.CopyTypeEnum m_CopyType = Consts.CopyTypeEnum.Pattern;

		#region Constructors

		public frmMain() {
			InitializeComponent();
			m_P3CtrlSet = new P3ControlSet(grdMain, m_P3, mnuView3x16, mnuView6x8, mnuView12x4);
			mnuViewCompressed.Checked = Consts.Instance.CompressedView;
			m_MidiIn.SysExReceived += new EventHandler<SysExEventArgs>(MidiInSysExReceived);
			RenderGrid();
		}

		#endregion

		void InitializeComponent() {
			this.grdMain = new SourceGrid2.Grid();
			this.mnuMain = new System.Windows.Forms.MainMenu();
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuFileOpen = new System.Windows.Forms.MenuItem();
			this.mnuFileSaveAs = new System.Windows.Forms.MenuItem();
			this.mnuFileExit = new System.Windows.Forms.MenuItem();
			this.mnuEdit = new System.Windows.Forms.MenuItem();
			this.mnuEditConfiguration = new System.Windows.Forms.MenuItem();
			this.mnuEditCopyPattern = new System.Windows.Forms.MenuItem();
			this.mnuEditCopyTrack = new System.Windows.Forms.MenuItem();
			this.mnuEditCopyBank = new System.Windows.Forms.MenuItem();
			this.mnuEditCopyAll = new System.Windows.Forms.MenuItem();
			this.mnuEditPaste = new System.Windows.Forms.MenuItem();
			this.mnuView = new System.Windows.Forms.MenuItem();
			this.mnuView3x16 = new System.Windows.Forms.MenuItem();
			this.mnuView6x8 = new System.Windows.Forms.MenuItem();
			this.mnuView12x4 = new System.Windows.Forms.MenuItem();
			this.mnuViewCompressed = new System.Windows.Forms.MenuItem();
			this.mnuPattern = new System.Windows.Forms.MenuItem();
			this.mnuPatternDrumSelect = new System.Windows.Forms.MenuItem();
			this.mnuPatternClearAllTies = new System.Windows.Forms.MenuItem();
			this.mnuPatternTranslateGrabAndSwap = new System.Windows.Forms.MenuItem();
			this.mnuPatternTranslateNoteAbs = new System.Windows.Forms.MenuItem();
			this.mnuPatternExport = new System.Windows.Forms.MenuItem();
			this.mnuPatternImport = new System.Windows.Forms.MenuItem();
			this.mnuMidi = new System.Windows.Forms.MenuItem();
			this.mnuMidiReceiveAll = new System.Windows.Forms.MenuItem();
			this.mnuMidiSendAll = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// mnuMain
			// 
			this.mnuMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuFile, this.mnuEdit, this.mnuView, this.mnuPattern, this.mnuMidi});
			// 
			// mnuFile
			// 
			this.mnuFile.Text = "&File";
			this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuFileOpen, this.mnuFileSaveAs, this.mnuFileExit});
			this.mnuFileOpen.Text = "&Open...";
			this.mnuFileOpen.Click += new System.EventHandler(this.MnuFileOpenClick);
			this.mnuFileSaveAs.Text = "Save &As...";
			this.mnuFileSaveAs.Click += new System.EventHandler(this.MnuFileSaveAsClick);
			this.mnuFileExit.Text = "E&xit";
			this.mnuFileExit.Click += new System.EventHandler(this.MnuFileExitClick);
			// 
			// mnuEdit
			// 
			this.mnuEdit.Text = "&Edit";
			this.mnuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuEditConfiguration, this.mnuEditCopyPattern, this.mnuEditCopyTrack,
				this.mnuEditCopyBank, this.mnuEditCopyAll, this.mnuEditPaste});
			this.mnuEditConfiguration.Text = "P3 &Configuration...";
			this.mnuEditConfiguration.Click += new System.EventHandler(this.MnuEditConfigurationClick);
			this.mnuEditCopyPattern.Text = "Copy &Pattern";
			this.mnuEditCopyPattern.Click += new System.EventHandler(this.MnuEditCopyPatternClick);
			this.mnuEditCopyTrack.Text = "Copy &Track";
			this.mnuEditCopyTrack.Click += new System.EventHandler(this.MnuEditCopyTrackClick);
			this.mnuEditCopyBank.Text = "Copy &Bank";
			this.mnuEditCopyBank.Click += new System.EventHandler(this.MnuEditCopyBankClick);
			this.mnuEditCopyAll.Text = "Copy &All";
			this.mnuEditCopyAll.Click += new System.EventHandler(this.MnuEditCopyAllClick);
			this.mnuEditPaste.Text = "&Paste";
			this.mnuEditPaste.Click += new System.EventHandler(this.MnuEditPasteClick);
			// 
			// mnuView
			// 
			this.mnuView.Text = "&View";
			this.mnuView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuView3x16, this.mnuView6x8, this.mnuView12x4, this.mnuViewCompressed});
			this.mnuView3x16.RadioCheck = true;
			this.mnuView3x16.Text = "3 x 16";
			this.mnuView3x16.Click += new System.EventHandler(this.MnuView3x16Click);
			this.mnuView6x8.RadioCheck = true;
			this.mnuView6x8.Text = "6 x 8";
			this.mnuView6x8.Click += new System.EventHandler(this.MnuView6x8Click);
			this.mnuView12x4.RadioCheck = true;
			this.mnuView12x4.Text = "12 x 4";
			this.mnuView12x4.Click += new System.EventHandler(this.MnuView12x4Click);
			this.mnuViewCompressed.Text = "&Compressed View";
			this.mnuViewCompressed.Click += new System.EventHandler(this.MnuViewCompressedClick);
			// 
			// mnuPattern
			// 
			this.mnuPattern.Text = "&Pattern";
			this.mnuPattern.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuPatternDrumSelect, this.mnuPatternClearAllTies, this.mnuPatternTranslateGrabAndSwap,
				this.mnuPatternTranslateNoteAbs, this.mnuPatternExport, this.mnuPatternImport});
			this.mnuPatternDrumSelect.Text = "&Drum Select...";
			this.mnuPatternDrumSelect.Click += new System.EventHandler(this.MnuPatternDrumSelectClick);
			this.mnuPatternClearAllTies.Text = "&Clear All Ties";
			this.mnuPatternClearAllTies.Click += new System.EventHandler(this.MnuPatternClearAllTiesClick);
			this.mnuPatternTranslateGrabAndSwap.Text = "Translate &Grab And Swap Auxes";
			this.mnuPatternTranslateGrabAndSwap.Click += new System.EventHandler(this.MnuPatternTranslateGrabAndSwapClick);
			this.mnuPatternTranslateNoteAbs.Text = "Translate &Note Abs Auxes";
			this.mnuPatternTranslateNoteAbs.Click += new System.EventHandler(this.MnuPatternTranslateNoteAbsClick);
			this.mnuPatternExport.Text = "&Export...";
			this.mnuPatternExport.Click += new System.EventHandler(this.MnuPatternExportClick);
			this.mnuPatternImport.Text = "&Import...";
			this.mnuPatternImport.Click += new System.EventHandler(this.MnuPatternImportClick);
			// 
			// mnuMidi
			// 
			this.mnuMidi.Text = "&MIDI";
			this.mnuMidi.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuMidiReceiveAll, this.mnuMidiSendAll});
			this.mnuMidiReceiveAll.Text = "&Receive All";
			this.mnuMidiReceiveAll.Click += new System.EventHandler(this.MnuMidiReceiveAllClick);
			this.mnuMidiSendAll.Text = "&Send All";
			this.mnuMidiSendAll.Click += new System.EventHandler(this.MnuMidiSendAllClick);
			// 
			// grdMain
			// 
			this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdMain.Name = "grdMain";
			this.grdMain.DoubleClick += new System.EventHandler(this.GrdMainDoubleClick);
			// 
			// frmMain
			// 
			this.ClientSize = new System.Drawing.Size(1000, 600);
			this.Controls.Add(this.grdMain);
			this.Menu = this.mnuMain;
			this.Name = "frmMain";
			this.Text = "P3Tools";
			this.ResumeLayout(false);
		}

		/// <summary> The memory image the window shows. </summary>
		public P3Seq P3 {
			get { return m_P3; }
		}

		protected override void Dispose(bool p_Disposing) {
			m_MidiIn.Close();
			base.Dispose(p_Disposing);
		}

		#region Grid

		/// <summary>
		/// Lays the grid out for the bank mode and the view: the header row, the row titles in
		/// column 0, the 8 playlist columns, then the pattern columns. Expanded, a row holds one
		/// track of a bank; compressed, a row holds a bank with its tracks' patterns one after
		/// another.
		/// </summary>
		public void RenderGrid() {
			bool l_Compressed = Consts.Instance.CompressedView;
			int l_Banks = m_P3.NumOfUserBanks;
			int l_Tracks = m_P3.NumOfUserTracks;
			int l_Patterns = m_P3.NumOfUserPatternsPerTrack;
			int l_PatternCols = l_Compressed ? l_Tracks * l_Patterns : l_Patterns;

			// Cells are reused between renders, so every old place is cleared first.
			for (int l_Row = 0; l_Row < grdMain.Rows.Count; l_Row++) {
				for (int l_Col = 0; l_Col < grdMain.Columns.Count; l_Col++)
					grdMain.RemoveCell(l_Row, l_Col);
			}
			grdMain.RowsCount = 1 + (l_Compressed ? l_Banks : l_Banks * l_Tracks);
			grdMain.ColumnsCount = 1 + 8 + l_PatternCols;
			grdMain.FixedRows = 1;
			grdMain.FixedColumns = 1;

			grdMain[0, 0] = new SourceGrid2.Cells.Real.Cell("");
			for (int l_Col = 1; l_Col < grdMain.ColumnsCount; l_Col++) {
				int l_PatternCol = l_Col - 9;
				string l_Title = (l_Col <= 8) ? string.Format("PL {0}", l_Col) :
					l_Compressed ? string.Format("T{0} P{1}", l_PatternCol / l_Patterns + 1, l_PatternCol % l_Patterns + 1) :
					string.Format("P{0}", l_PatternCol + 1);
				grdMain[0, l_Col] = new SourceGrid2.Cells.Real.Cell(l_Title);
				grdMain.Columns[l_Col].Width = MainFormRenderUtils.ItemWidth;
			}
			for (int l_Row = 1; l_Row < grdMain.RowsCount; l_Row++)
				grdMain[l_Row, 0] = new SourceGrid2.Cells.Real.Cell("");
			MainFormRenderUtils.SetRowTitles(m_P3CtrlSet);

			int l_GridRow = 1;
			for (int l_Bank = 0; l_Bank < l_Banks; l_Bank++) {
				if (l_Compressed) {
					int l_Col = MainFormRenderUtils.RenderBankPartPlaylists(m_P3CtrlSet, true, l_Bank, 0, l_GridRow, 1);
					for (int l_Track = 0; l_Track < l_Tracks; l_Track++)
						l_Col = MainFormRenderUtils.RenderTrackPatterns(m_P3CtrlSet, l_Bank, l_Track, l_GridRow, l_Col);
					l_GridRow++;
				}
				else {
					for (int l_Track = 0; l_Track < l_Tracks; l_Track++) {
						int l_Col = MainFormRenderUtils.RenderBankPartPlaylists(m_P3CtrlSet, false, l_Bank, l_Track, l_GridRow, 1);
						MainFormRenderUtils.RenderTrackPatterns(m_P3CtrlSet, l_Bank, l_Track, l_GridRow, l_Col);
						l_GridRow++;
					}
				}
			}
			MainFormRenderUtils.SetCurrentMode(m_P3CtrlSet);
		}

		/// <summary> The item of the focused cell, null where it holds none. </summary>
		private P3BasicItem SelectedItem {
			get {
				P3VisualItem l_Cell = grdMain.FocusCell as P3VisualItem;
				return (l_Cell == null) ? null : l_Cell.P3Item;
			}
		}

		/// <summary>
		/// True when the item holds data; otherwise a message box says that nothing is selected,
		/// or that nothing has been received or opened for it yet.
		/// </summary>
		private bool HoldsData(P3BasicItem p_Item) {
			if ((p_Item != null) && (p_Item.DataSysEx != null))
				return true;
			MessageBox.Show(this, (p_Item == null) ? "Select a cell of the kind this action works on first." :
				"This item holds no data yet: receive the memory from the unit or open a memory file first.", Text);
			return false;
		}

		/// <summary>
		/// After a dialog's Save (OK) or Save + TX (Yes): Yes also sends the item, and the grid
		/// shows the new state.
		/// </summary>
		private void AfterEdit(P3BasicItem p_Item, DialogResult p_Result) {
			if ((p_Result == DialogResult.Yes) && !SendItem(p_Item))
				MessageBox.Show(this, "The unit did not take the data.", Text);
			if ((p_Result == DialogResult.OK) || (p_Result == DialogResult.Yes))
				RenderGrid();
		}

		#endregion

		#region MIDI

		/// <summary>
		/// Takes one packet from the unit. An ack or a nak is only kept as the answer. Any other
		/// packet is stored if it passes IsP3SysExPacket, PktLengthIsOK and P3CsumIsOK, and is
		/// answered with GoodDataAck, else with BadDataNak.
		/// </summary>
		/// <returns>The answer sent back, null for an ack or a nak</returns>
		public SysExMessage HandleRxedSysEx(SysExMessage p_SysEx) {
			SysExMessage l_Reply = null;
			m_AnswerStored = false;
			if (!P3Seq.IsGoodDataAck(p_SysEx) && !P3Seq.IsBadDataNak(p_SysEx)) {
				if (P3Seq.IsP3SysExPacket(p_SysEx) && P3Seq.PktLengthIsOK(p_SysEx) && P3Seq.P3CsumIsOK(p_SysEx)) {
					m_P3.HandleRxedSysExPacket(p_SysEx, true);
					m_AnswerStored = true;
				}
				l_Reply = m_AnswerStored ? P3Seq.GoodDataAck() : P3Seq.BadDataNak();
				m_MidiOut.Send(l_Reply);
			}
			m_Answer = p_SysEx;
			return l_Reply;
		}

		void MidiInSysExReceived(object sender, SysExEventArgs e) {
			HandleRxedSysEx(e.Message);
		}

		/// <summary> Sends a packet and waits for the unit's answer; null when none comes in time. </summary>
		private SysExMessage TxAndWaitForAnswer(SysExMessage p_SysEx) {
			m_Answer = null;
			m_MidiOut.Send(p_SysEx);
			DateTime l_GiveUp = DateTime.Now.AddMilliseconds(ANSWER_TIMEOUT_MS);
			while ((m_Answer == null) && (DateTime.Now < l_GiveUp))
				Application.DoEvents();
			return m_Answer;
		}

		/// <summary> Requests one item: true when the matching packet came in and was stored. </summary>
		private bool RequestItem(P3BasicItem p_Item) {
			SysExMessage l_Answer = TxAndWaitForAnswer(p_Item.RqstSysEx);
			return (l_Answer != null) && m_AnswerStored && P3Seq.IsMatchingResponse(p_Item.RqstSysEx, l_Answer);
		}

		/// <summary>
		/// Requests the config, the bank FTS, the playlists of the bank mode and every pattern, then
		/// renders again.
		/// </summary>
		/// <returns>How many items came in; p_Failed counts the others</returns>
		public int ReceiveAll(out int p_Failed) {
			// The config comes first: its bank mode decides which playlists are requested.
			int l_Received = RequestItem(m_P3.GetConfig()) ? 1 : 0;
			ArrayList l_Items = new ArrayList();
			l_Items.Add(m_P3.GetBankFTS());
			l_Items.AddRange(m_P3.GetAllPartsPlaylists(true));
			l_Items.AddRange(m_P3.GetAllPatterns());
			foreach (P3BasicItem l_Item in l_Items) {
				if (RequestItem(l_Item))
					l_Received++;
			}
			p_Failed = 1 + l_Items.Count - l_Received;
			RenderGrid();
			return l_Received;
		}

		/// <summary> Sends an item's data: true when the unit acknowledged it. </summary>
		public bool SendItem(P3BasicItem p_Item) {
			SysExMessage l_Answer = TxAndWaitForAnswer(p_Item.DataSysEx);
			return (l_Answer != null) && P3Seq.IsGoodDataAck(l_Answer);
		}

		/// <summary> Sends every item that holds data. </summary>
		/// <returns>How many items the unit acknowledged; p_Failed counts the others</returns>
		public int SendAll(out int p_Failed) {
			int l_Sent = 0;
			p_Failed = 0;
			foreach (P3BasicItem l_Item in AllItems()) {
				if (l_Item.DataSysEx != null) {
					if (SendItem(l_Item))
						l_Sent++;
					else
						p_Failed++;
				}
			}
			return l_Sent;
		}

		void MnuMidiReceiveAllClick(object sender, EventArgs e) {
			int l_Failed;
			int l_Received = ReceiveAll(out l_Failed);
			MessageBox.Show(this, string.Format("{0} items received, {1} failed.", l_Received, l_Failed), Text);
		}

		void MnuMidiSendAllClick(object sender, EventArgs e) {
			int l_Failed;
			int l_Sent = SendAll(out l_Failed);
			MessageBox.Show(this, string.Format("{0} items sent, {1} failed.", l_Sent, l_Failed), Text);
		}

		#endregion

		#region Files

		/// <summary> The config, the bank FTS, every playlist and every pattern. </summary>
		private ArrayList AllItems() {
			ArrayList l_Items = new ArrayList();
			l_Items.Add(m_P3.GetConfig());
			l_Items.Add(m_P3.GetBankFTS());
			l_Items.AddRange(m_P3.GetAllPartsPlaylists(false));
			l_Items.AddRange(m_P3.GetAllPatterns());
			return l_Items;
		}

		/// <summary> Writes every item that holds data to a new .sp3 file. </summary>
		public void SaveMemory(string p_FilePath) {
			File.Delete(p_FilePath);
			foreach (P3BasicItem l_Item in AllItems())
				l_Item.AppendToSP3File(p_FilePath);
		}

		/// <summary>
		/// Takes each packet of an .sp3 file as one from a file, gives its item the name stored
		/// with it, and renders again.
		/// </summary>
		public void OpenMemory(string p_FilePath) {
			foreach (ItemPlusDescription l_Entry in Utilities.ReadSP3File(p_FilePath)) {
				P3BasicItem l_Item = m_P3.HandleRxedSysExPacket((SysExMessage)l_Entry.Item, false);
				if (l_Item != null)
					l_Item.Name = l_Entry.Description;
			}
			RenderGrid();
		}

		/// <summary> Writes the pattern to a new .pp3 file: the header line, then the pattern. </summary>
		public void ExportPattern(P3Pattern p_Pattern, string p_FilePath) {
			File.Delete(p_FilePath);
			Utilities.AppendStringToPP3File(p_FilePath, PP3_HEADER);
			p_Pattern.WriteToPP3File(p_FilePath);
		}

		/// <summary> Reads the pattern from a .pp3 file; its errors are thrown to the caller. </summary>
		public void ImportPattern(P3Pattern p_Pattern, string p_FilePath) {
			p_Pattern.ReadFromPP3File(p_FilePath);
			p_Pattern.VisualItem.Refresh();
		}

		void MnuFileOpenClick(object sender, EventArgs e) {
			using (OpenFileDialog l_Dlg = new OpenFileDialog()) {
				l_Dlg.Filter = SP3_FILTER;
				if (l_Dlg.ShowDialog(this) == DialogResult.OK) {
					try {
						OpenMemory(l_Dlg.FileName);
					}
					catch (Exception l_Ex) {
						MessageBox.Show(this, l_Ex.Message, Text);
					}
				}
			}
		}

		void MnuFileSaveAsClick(object sender, EventArgs e) {
			using (SaveFileDialog l_Dlg = new SaveFileDialog()) {
				l_Dlg.Filter = SP3_FILTER;
				if (l_Dlg.ShowDialog(this) == DialogResult.OK)
					SaveMemory(l_Dlg.FileName);
			}
		}

		void MnuFileExitClick(object sender, EventArgs e) {
			Close();
		}

		void MnuPatternExportClick(object sender, EventArgs e) {
			P3Pattern l_Pattern = SelectedItem as P3Pattern;
			if (HoldsData(l_Pattern)) {
				using (SaveFileDialog l_Dlg = new SaveFileDialog()) {
					l_Dlg.Filter = PP3_FILTER;
					if (l_Dlg.ShowDialog(this) == DialogResult.OK)
						ExportPattern(l_Pattern, l_Dlg.FileName);
				}
			}
		}

		void MnuPatternImportClick(object sender, EventArgs e) {
			P3Pattern l_Pattern = SelectedItem as P3Pattern;
			if (HoldsData(l_Pattern)) {
				using (OpenFileDialog l_Dlg = new OpenFileDialog()) {
					l_Dlg.Filter = PP3_FILTER;
					if (l_Dlg.ShowDialog(this) == DialogResult.OK) {
						try {
							ImportPattern(l_Pattern, l_Dlg.FileName);
						}
						catch (Exception l_Ex) {
							MessageBox.Show(this, l_Ex.Message, Text);
						}
					}
				}
			}
		}

		#endregion

		#region Edit

		void MnuEditConfigurationClick(object sender, EventArgs e) {
			P3Config l_Config = m_P3.GetConfig();
			if (HoldsData(l_Config)) {
				using (frmEditP3Configuration l_Frm = new frmEditP3Configuration()) {
					l_Frm.Config = l_Config;
					AfterEdit(l_Config, l_Frm.ShowDialog(this));
				}
			}
		}

		void GrdMainDoubleClick(object sender, EventArgs e) {
			P3PartsPlaylists l_PartPL = SelectedItem as P3PartsPlaylists;
			if ((l_PartPL != null) && HoldsData(l_PartPL)) {
				using (frmEditPartPlaylistConfiguration l_Frm = new frmEditPartPlaylistConfiguration()) {
					l_Frm.PartsPlaylists = l_PartPL;
					AfterEdit(l_PartPL, l_Frm.ShowDialog(this));
				}
			}
		}

		/// <summary>
		/// The items of a copy scope around an item: the item; its track's patterns; its bank's
		/// patterns, or playlists for a playlist; all patterns.
		/// </summary>
		private ArrayList ScopeItems(P3BasicItem p_Item, Consts.CopyTypeEnum p_CopyType) {
			switch (p_CopyType) {
				case Consts.CopyTypeEnum.Pattern:
					return new ArrayList(new P3BasicItem[] { p_Item });
				case Consts.CopyTypeEnum.Track:
					return m_P3.GetAllUTrackPatterns(p_Item.UBank, p_Item.UTrack);
				case Consts.CopyTypeEnum.Bank:
					return (p_Item is P3Pattern) ? m_P3.GetAllUBankPatterns(p_Item.UBank) : m_P3.GetAllUBankPartsPlaylists(p_Item.UBank);
				default:
					return m_P3.GetAllPatterns();
			}
		}

		private void CopySelected(Consts.CopyTypeEnum p_CopyType) {
			P3BasicItem l_Item = SelectedItem;
			if (HoldsData(l_Item)) {
				m_CopiedItems = ScopeItems(l_Item, p_CopyType);
				m_CopyType = p_CopyType;
			}
		}

		/// <summary>
		/// Pastes over the copied scope around the selected cell: each target that holds data
		/// takes each copied item that it accepts.
		/// </summary>
		void MnuEditPasteClick(object sender, EventArgs e) {
			P3BasicItem l_Item = SelectedItem;
			if ((m_CopiedItems != null) && HoldsData(l_Item)) {
				foreach (P3BasicItem l_Target in ScopeItems(l_Item, m_CopyType)) {
					foreach (P3BasicItem l_Copied in m_CopiedItems) {
						if ((l_Target.DataSysEx != null) && l_Target.IsPastableIntoThis(l_Copied, m_CopyType)) {
							l_Target.CopyFrom(l_Copied);
							l_Target.VisualItem.Refresh();
						}
					}
				}
			}
		}

		void MnuEditCopyPatternClick(object sender, EventArgs e) {
			CopySelected(Consts.CopyTypeEnum.Pattern);
		}

		void MnuEditCopyTrackClick(object sender, EventArgs e) {
			CopySelected(Consts.CopyTypeEnum.Track);
		}

		void MnuEditCopyBankClick(object sender, EventArgs e) {
			CopySelected(Consts.CopyTypeEnum.Bank);
		}

		void MnuEditCopyAllClick(object sender, EventArgs e) {
			CopySelected(Consts.CopyTypeEnum.All);
		}

		#endregion

		#region View

		private void SetBankMode(P3Config.BankMode p_BankMode) {
			m_P3.BankMode = p_BankMode;
			RenderGrid();
		}

		void MnuView3x16Click(object sender, EventArgs e) {
			SetBankMode(P3Config.BankMode.Mode3x16);
		}

		void MnuView6x8Click(object sender, EventArgs e) {
			SetBankMode(P3Config.BankMode.Mode6x8);
		}

		void MnuView12x4Click(object sender, EventArgs e) {
			SetBankMode(P3Config.BankMode.Mode12x4);
		}

		void MnuViewCompressedClick(object sender, EventArgs e) {
			Consts.Instance.CompressedView = !Consts.Instance.CompressedView;
			mnuViewCompressed.Checked = Consts.Instance.CompressedView;
			RenderGrid();
		}

		#endregion

		#region Pattern

		/// <summary> Changes the selected pattern, then shows its new Label. </summary>
		private void ChangeSelectedPattern(Action<P3Pattern> p_Change) {
			P3Pattern l_Pattern = SelectedItem as P3Pattern;
			if (HoldsData(l_Pattern)) {
				p_Change(l_Pattern);
				l_Pattern.VisualItem.Refresh();
			}
		}

		void MnuPatternDrumSelectClick(object sender, EventArgs e) {
			P3Pattern l_Pattern = SelectedItem as P3Pattern;
			if (HoldsData(l_Pattern)) {
				using (frmDrumSelect l_Frm = new frmDrumSelect()) {
					DialogResult l_Result = l_Frm.ShowDialog(this);
					if ((l_Result == DialogResult.OK) || (l_Result == DialogResult.Yes)) {
						l_Pattern.SetAllStepsToNote(l_Frm.Note);
						l_Pattern.SetAllStepsToVelocity(l_Frm.Velocity);
					}
					AfterEdit(l_Pattern, l_Result);
				}
			}
		}

		void MnuPatternClearAllTiesClick(object sender, EventArgs e) {
			ChangeSelectedPattern(p_Pattern => p_Pattern.ClearAllTies());
		}

		void MnuPatternTranslateGrabAndSwapClick(object sender, EventArgs e) {
			ChangeSelectedPattern(p_Pattern => p_Pattern.TranslateGrabAndSwapAuxes());
		}

		void MnuPatternTranslateNoteAbsClick(object sender, EventArgs e) {
			ChangeSelectedPattern(p_Pattern => p_Pattern.TranslateNoteAbsAuxes());
		}

		#endregion
	}
}
