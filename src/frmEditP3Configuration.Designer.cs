#pragma warning disable 1591

namespace P3Tools
{
	partial class frmEditP3Configuration
	{
		private System.Windows.Forms.CheckBox chkHoldChainMute;
		private System.Windows.Forms.CheckBox chkRxRemoteCtrl;
		private System.Windows.Forms.CheckBox chkAuxEditSetsOn;
		private System.Windows.Forms.CheckBox chkPatternEditRecMidiThru;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.CheckBox chkRedirCCsToRec;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.ComboBox cboUkrrLow;
		private System.Windows.Forms.ComboBox cboBaseNote7;
		private System.Windows.Forms.CheckBox chkRecApplyFtsToThru;
		private System.Windows.Forms.CheckBox chkApplyFtsToThru;
		private System.Windows.Forms.CheckBox chkGlobalXdIgnore;
		private System.Windows.Forms.CheckBox chkAutoSaveEdits;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.CheckBox chkEnableMixer;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox cboBaseNote8;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.ComboBox cboBaseNote6;
		private System.Windows.Forms.CheckBox chkStickyKeys;
		private System.Windows.Forms.ComboBox cboBaseNote4;
		private System.Windows.Forms.ComboBox cboBaseNote5;
		private System.Windows.Forms.ComboBox cboBaseNote2;
		private System.Windows.Forms.ComboBox cboBaseNote3;
		private System.Windows.Forms.ComboBox cboBaseNote1;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.CheckBox chkExitRecOnStop;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.TextBox txtDebug;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button btnSaveAndTx;
		private System.Windows.Forms.CheckBox chkTxRemoteCtrl;
		private System.Windows.Forms.CheckBox chkStartOnContinueMsg;
		private System.Windows.Forms.CheckBox chkRecTieOverlapNotes;
		private System.Windows.Forms.ComboBox cboRecordChnl;
		private System.Windows.Forms.ComboBox cboUkrrHigh;
		private System.Windows.Forms.ComboBox cboLkrrHigh;
		private System.Windows.Forms.CheckBox chkQuickPtnSelect;
		private System.Windows.Forms.ComboBox cboLkrrLow;
		private System.Windows.Forms.CheckBox chkRecNoteOverdub;
		private System.Windows.Forms.CheckBox chkResetOnNewGroup;
		private System.Windows.Forms.CheckBox chkDisableAllNotesOff;
		private System.Windows.Forms.CheckBox chkTxMidiClock;
		private System.Windows.Forms.ComboBox cboThruChnl;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.CheckBox chkMidiChansPerBank;
		private System.Windows.Forms.CheckBox chkSendBpgmOnRun;
		private System.Windows.Forms.GroupBox grpMidiChannels;
		private System.Windows.Forms.CheckBox chkMiddleCEqualsC4;
		private System.Windows.Forms.CheckBox chkPlayModeRecMidiThru;
		private System.Windows.Forms.CheckBox chkLockBtempo;
		private SourceGrid2.Grid grdMidiChnls;
		private System.Windows.Forms.ComboBox cboRange4;
		private System.Windows.Forms.ComboBox cboRange5;
		private System.Windows.Forms.ComboBox cboRange6;
		private System.Windows.Forms.ComboBox cboRange7;
		private System.Windows.Forms.ComboBox cboRange1;
		private System.Windows.Forms.ComboBox cboRange2;
		private System.Windows.Forms.ComboBox cboRange3;
		private System.Windows.Forms.ComboBox cboRange8;
		private System.Windows.Forms.CheckBox chkNoteNumbers;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox chkAutoMuteHold;
		private System.Windows.Forms.CheckBox chkSafeStop;
		private void InitializeComponent()
		{
			this.chkSafeStop = new System.Windows.Forms.CheckBox();
			this.chkAutoMuteHold = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.chkNoteNumbers = new System.Windows.Forms.CheckBox();
			this.cboRange8 = new System.Windows.Forms.ComboBox();
			this.cboRange3 = new System.Windows.Forms.ComboBox();
			this.cboRange2 = new System.Windows.Forms.ComboBox();
			this.cboRange1 = new System.Windows.Forms.ComboBox();
			this.cboRange7 = new System.Windows.Forms.ComboBox();
			this.cboRange6 = new System.Windows.Forms.ComboBox();
			this.cboRange5 = new System.Windows.Forms.ComboBox();
			this.cboRange4 = new System.Windows.Forms.ComboBox();
			this.grdMidiChnls = new SourceGrid2.Grid();
			this.chkLockBtempo = new System.Windows.Forms.CheckBox();
			this.chkPlayModeRecMidiThru = new System.Windows.Forms.CheckBox();
			this.chkMiddleCEqualsC4 = new System.Windows.Forms.CheckBox();
			this.grpMidiChannels = new System.Windows.Forms.GroupBox();
			this.chkSendBpgmOnRun = new System.Windows.Forms.CheckBox();
			this.chkMidiChansPerBank = new System.Windows.Forms.CheckBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.cboThruChnl = new System.Windows.Forms.ComboBox();
			this.chkTxMidiClock = new System.Windows.Forms.CheckBox();
			this.chkDisableAllNotesOff = new System.Windows.Forms.CheckBox();
			this.chkResetOnNewGroup = new System.Windows.Forms.CheckBox();
			this.chkRecNoteOverdub = new System.Windows.Forms.CheckBox();
			this.cboLkrrLow = new System.Windows.Forms.ComboBox();
			this.chkQuickPtnSelect = new System.Windows.Forms.CheckBox();
			this.cboLkrrHigh = new System.Windows.Forms.ComboBox();
			this.cboUkrrHigh = new System.Windows.Forms.ComboBox();
			this.cboRecordChnl = new System.Windows.Forms.ComboBox();
			this.chkRecTieOverlapNotes = new System.Windows.Forms.CheckBox();
			this.chkStartOnContinueMsg = new System.Windows.Forms.CheckBox();
			this.chkTxRemoteCtrl = new System.Windows.Forms.CheckBox();
			this.btnSaveAndTx = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtDebug = new System.Windows.Forms.TextBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.chkExitRecOnStop = new System.Windows.Forms.CheckBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.cboBaseNote1 = new System.Windows.Forms.ComboBox();
			this.cboBaseNote3 = new System.Windows.Forms.ComboBox();
			this.cboBaseNote2 = new System.Windows.Forms.ComboBox();
			this.cboBaseNote5 = new System.Windows.Forms.ComboBox();
			this.cboBaseNote4 = new System.Windows.Forms.ComboBox();
			this.chkStickyKeys = new System.Windows.Forms.CheckBox();
			this.cboBaseNote6 = new System.Windows.Forms.ComboBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.cboBaseNote8 = new System.Windows.Forms.ComboBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.chkEnableMixer = new System.Windows.Forms.CheckBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.chkAutoSaveEdits = new System.Windows.Forms.CheckBox();
			this.chkGlobalXdIgnore = new System.Windows.Forms.CheckBox();
			this.chkApplyFtsToThru = new System.Windows.Forms.CheckBox();
			this.chkRecApplyFtsToThru = new System.Windows.Forms.CheckBox();
			this.cboBaseNote7 = new System.Windows.Forms.ComboBox();
			this.cboUkrrLow = new System.Windows.Forms.ComboBox();
			this.label18 = new System.Windows.Forms.Label();
			this.chkRedirCCsToRec = new System.Windows.Forms.CheckBox();
			this.label17 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.chkPatternEditRecMidiThru = new System.Windows.Forms.CheckBox();
			this.chkAuxEditSetsOn = new System.Windows.Forms.CheckBox();
			this.chkRxRemoteCtrl = new System.Windows.Forms.CheckBox();
			this.chkHoldChainMute = new System.Windows.Forms.CheckBox();
			this.grpMidiChannels.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.SuspendLayout();
			// 
			// chkSafeStop
			// 
			this.chkSafeStop.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkSafeStop.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkSafeStop.Location = new System.Drawing.Point(8, 32);
			this.chkSafeStop.Name = "chkSafeStop";
			this.chkSafeStop.Size = new System.Drawing.Size(152, 16);
			this.chkSafeStop.TabIndex = 12;
			this.chkSafeStop.Text = "Safe Stop";
			// 
			// chkAutoMuteHold
			// 
			this.chkAutoMuteHold.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkAutoMuteHold.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkAutoMuteHold.Location = new System.Drawing.Point(176, 160);
			this.chkAutoMuteHold.Name = "chkAutoMuteHold";
			this.chkAutoMuteHold.Size = new System.Drawing.Size(144, 16);
			this.chkAutoMuteHold.TabIndex = 90;
			this.chkAutoMuteHold.Text = "Auto Mute Hold";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label3.Location = new System.Drawing.Point(8, 40);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 16);
			this.label3.TabIndex = 96;
			this.label3.Text = "Note Range";
			// 
			// chkNoteNumbers
			// 
			this.chkNoteNumbers.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkNoteNumbers.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkNoteNumbers.Location = new System.Drawing.Point(176, 32);
			this.chkNoteNumbers.Name = "chkNoteNumbers";
			this.chkNoteNumbers.Size = new System.Drawing.Size(144, 16);
			this.chkNoteNumbers.TabIndex = 82;
			this.chkNoteNumbers.Text = "Display Note Numbers";
			// 
			// cboRange8
			// 
			this.cboRange8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboRange8.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cboRange8.Location = new System.Drawing.Point(632, 54);
			this.cboRange8.Name = "cboRange8";
			this.cboRange8.Size = new System.Drawing.Size(64, 21);
			this.cboRange8.TabIndex = 125;
			this.cboRange8.SelectedIndexChanged += new System.EventHandler(this.CboRange8SelectedIndexChanged);
			// 
			// cboRange3
			// 
			this.cboRange3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboRange3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cboRange3.Location = new System.Drawing.Point(232, 54);
			this.cboRange3.Name = "cboRange3";
			this.cboRange3.Size = new System.Drawing.Size(64, 21);
			this.cboRange3.TabIndex = 115;
			this.cboRange3.SelectedIndexChanged += new System.EventHandler(this.CboRange3SelectedIndexChanged);
			// 
			// cboRange2
			// 
			this.cboRange2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboRange2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cboRange2.Location = new System.Drawing.Point(152, 54);
			this.cboRange2.Name = "cboRange2";
			this.cboRange2.Size = new System.Drawing.Size(64, 21);
			this.cboRange2.TabIndex = 113;
			this.cboRange2.SelectedIndexChanged += new System.EventHandler(this.CboRange2SelectedIndexChanged);
			// 
			// cboRange1
			// 
			this.cboRange1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboRange1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cboRange1.Location = new System.Drawing.Point(72, 54);
			this.cboRange1.Name = "cboRange1";
			this.cboRange1.Size = new System.Drawing.Size(64, 21);
			this.cboRange1.TabIndex = 111;
			this.cboRange1.SelectedIndexChanged += new System.EventHandler(this.CboRange1SelectedIndexChanged);
			// 
			// cboRange7
			// 
			this.cboRange7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboRange7.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cboRange7.Location = new System.Drawing.Point(552, 54);
			this.cboRange7.Name = "cboRange7";
			this.cboRange7.Size = new System.Drawing.Size(64, 21);
			this.cboRange7.TabIndex = 123;
			this.cboRange7.SelectedIndexChanged += new System.EventHandler(this.CboRange7SelectedIndexChanged);
			// 
			// cboRange6
			// 
			this.cboRange6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboRange6.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cboRange6.Location = new System.Drawing.Point(472, 54);
			this.cboRange6.Name = "cboRange6";
			this.cboRange6.Size = new System.Drawing.Size(64, 21);
			this.cboRange6.TabIndex = 121;
			this.cboRange6.SelectedIndexChanged += new System.EventHandler(this.CboRange6SelectedIndexChanged);
			// 
			// cboRange5
			// 
			this.cboRange5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboRange5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cboRange5.Location = new System.Drawing.Point(392, 54);
			this.cboRange5.Name = "cboRange5";
			this.cboRange5.Size = new System.Drawing.Size(64, 21);
			this.cboRange5.TabIndex = 119;
			this.cboRange5.SelectedIndexChanged += new System.EventHandler(this.CboRange5SelectedIndexChanged);
			// 
			// cboRange4
			// 
			this.cboRange4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboRange4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cboRange4.Location = new System.Drawing.Point(312, 54);
			this.cboRange4.Name = "cboRange4";
			this.cboRange4.Size = new System.Drawing.Size(64, 21);
			this.cboRange4.TabIndex = 117;
			this.cboRange4.SelectedIndexChanged += new System.EventHandler(this.CboRange4SelectedIndexChanged);
			// 
			// grdMidiChnls
			// 
			this.grdMidiChnls.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
									| System.Windows.Forms.AnchorStyles.Left) 
									| System.Windows.Forms.AnchorStyles.Right)));
			this.grdMidiChnls.AutoSizeMinHeight = 10;
			this.grdMidiChnls.AutoSizeMinWidth = 10;
			this.grdMidiChnls.AutoStretchColumnsToFitWidth = false;
			this.grdMidiChnls.AutoStretchRowsToFitHeight = false;
			this.grdMidiChnls.ContextMenuStyle = SourceGrid2.ContextMenuStyle.None;
			this.grdMidiChnls.CustomSort = false;
			this.grdMidiChnls.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.grdMidiChnls.GridToolTipActive = true;
			this.grdMidiChnls.Location = new System.Drawing.Point(16, 19);
			this.grdMidiChnls.Name = "grdMidiChnls";
			this.grdMidiChnls.SpecialKeys = SourceGrid2.GridSpecialKeys.Default;
			this.grdMidiChnls.Size = new System.Drawing.Size(674, 298);
			this.grdMidiChnls.TabIndex = 301;
			this.grdMidiChnls.TabStop = true;
			// 
			// chkLockBtempo
			// 
			this.chkLockBtempo.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkLockBtempo.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkLockBtempo.Location = new System.Drawing.Point(8, 80);
			this.chkLockBtempo.Name = "chkLockBtempo";
			this.chkLockBtempo.Size = new System.Drawing.Size(144, 16);
			this.chkLockBtempo.TabIndex = 75;
			this.chkLockBtempo.Text = "Lock Bank Tempo";
			// 
			// chkPlayModeRecMidiThru
			// 
			this.chkPlayModeRecMidiThru.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkPlayModeRecMidiThru.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkPlayModeRecMidiThru.Location = new System.Drawing.Point(8, 16);
			this.chkPlayModeRecMidiThru.Name = "chkPlayModeRecMidiThru";
			this.chkPlayModeRecMidiThru.Size = new System.Drawing.Size(152, 16);
			this.chkPlayModeRecMidiThru.TabIndex = 31;
			this.chkPlayModeRecMidiThru.Text = "Play Mode Midi Thru";
			// 
			// chkMiddleCEqualsC4
			// 
			this.chkMiddleCEqualsC4.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkMiddleCEqualsC4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkMiddleCEqualsC4.Location = new System.Drawing.Point(176, 128);
			this.chkMiddleCEqualsC4.Name = "chkMiddleCEqualsC4";
			this.chkMiddleCEqualsC4.Size = new System.Drawing.Size(144, 16);
			this.chkMiddleCEqualsC4.TabIndex = 87;
			this.chkMiddleCEqualsC4.Text = "Middle C = C4";
			// 
			// grpMidiChannels
			// 
			this.grpMidiChannels.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
									| System.Windows.Forms.AnchorStyles.Left) 
									| System.Windows.Forms.AnchorStyles.Right)));
			this.grpMidiChannels.Controls.Add(this.grdMidiChnls);
			this.grpMidiChannels.Location = new System.Drawing.Point(8, 360);
			this.grpMidiChannels.Name = "grpMidiChannels";
			this.grpMidiChannels.Size = new System.Drawing.Size(706, 328);
			this.grpMidiChannels.TabIndex = 300;
			this.grpMidiChannels.TabStop = false;
			this.grpMidiChannels.Text = "Midi Channels";
			// 
			// chkSendBpgmOnRun
			// 
			this.chkSendBpgmOnRun.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkSendBpgmOnRun.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkSendBpgmOnRun.Location = new System.Drawing.Point(8, 64);
			this.chkSendBpgmOnRun.Name = "chkSendBpgmOnRun";
			this.chkSendBpgmOnRun.Size = new System.Drawing.Size(144, 16);
			this.chkSendBpgmOnRun.TabIndex = 74;
			this.chkSendBpgmOnRun.Text = "Send BPGM On Run";
			// 
			// chkMidiChansPerBank
			// 
			this.chkMidiChansPerBank.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkMidiChansPerBank.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkMidiChansPerBank.Location = new System.Drawing.Point(8, 128);
			this.chkMidiChansPerBank.Name = "chkMidiChansPerBank";
			this.chkMidiChansPerBank.Size = new System.Drawing.Size(144, 16);
			this.chkMidiChansPerBank.TabIndex = 78;
			this.chkMidiChansPerBank.Text = "Midi Channels Per Bank";
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSave.Location = new System.Drawing.Point(538, 700);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(80, 18);
			this.btnSave.TabIndex = 161;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
			// 
			// cboThruChnl
			// 
			this.cboThruChnl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboThruChnl.Location = new System.Drawing.Point(288, 16);
			this.cboThruChnl.Name = "cboThruChnl";
			this.cboThruChnl.Size = new System.Drawing.Size(64, 21);
			this.cboThruChnl.TabIndex = 14;
			// 
			// chkTxMidiClock
			// 
			this.chkTxMidiClock.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkTxMidiClock.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkTxMidiClock.Location = new System.Drawing.Point(8, 16);
			this.chkTxMidiClock.Name = "chkTxMidiClock";
			this.chkTxMidiClock.Size = new System.Drawing.Size(152, 16);
			this.chkTxMidiClock.TabIndex = 11;
			this.chkTxMidiClock.Text = "TX Midi Clock";
			// 
			// chkDisableAllNotesOff
			// 
			this.chkDisableAllNotesOff.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkDisableAllNotesOff.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkDisableAllNotesOff.Location = new System.Drawing.Point(176, 80);
			this.chkDisableAllNotesOff.Name = "chkDisableAllNotesOff";
			this.chkDisableAllNotesOff.Size = new System.Drawing.Size(144, 16);
			this.chkDisableAllNotesOff.TabIndex = 85;
			this.chkDisableAllNotesOff.Text = "Disable All Notes Off";
			// 
			// chkResetOnNewGroup
			// 
			this.chkResetOnNewGroup.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkResetOnNewGroup.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkResetOnNewGroup.Location = new System.Drawing.Point(8, 16);
			this.chkResetOnNewGroup.Name = "chkResetOnNewGroup";
			this.chkResetOnNewGroup.Size = new System.Drawing.Size(152, 16);
			this.chkResetOnNewGroup.TabIndex = 91;
			this.chkResetOnNewGroup.Text = "Reset On New Group";
			// 
			// chkRecNoteOverdub
			// 
			this.chkRecNoteOverdub.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkRecNoteOverdub.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkRecNoteOverdub.Location = new System.Drawing.Point(200, 32);
			this.chkRecNoteOverdub.Name = "chkRecNoteOverdub";
			this.chkRecNoteOverdub.Size = new System.Drawing.Size(152, 16);
			this.chkRecNoteOverdub.TabIndex = 35;
			this.chkRecNoteOverdub.Text = "Note Overdub";
			// 
			// cboLkrrLow
			// 
			this.cboLkrrLow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLkrrLow.DropDownWidth = 53;
			this.cboLkrrLow.Location = new System.Drawing.Point(80, 40);
			this.cboLkrrLow.Name = "cboLkrrLow";
			this.cboLkrrLow.Size = new System.Drawing.Size(64, 21);
			this.cboLkrrLow.TabIndex = 97;
			this.cboLkrrLow.SelectedIndexChanged += new System.EventHandler(this.CboLkrrLowSelectedIndexChanged);
			// 
			// chkQuickPtnSelect
			// 
			this.chkQuickPtnSelect.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkQuickPtnSelect.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkQuickPtnSelect.Location = new System.Drawing.Point(8, 16);
			this.chkQuickPtnSelect.Name = "chkQuickPtnSelect";
			this.chkQuickPtnSelect.Size = new System.Drawing.Size(144, 16);
			this.chkQuickPtnSelect.TabIndex = 71;
			this.chkQuickPtnSelect.Text = "Quick Pattern Select";
			// 
			// cboLkrrHigh
			// 
			this.cboLkrrHigh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLkrrHigh.DropDownWidth = 54;
			this.cboLkrrHigh.Location = new System.Drawing.Point(176, 40);
			this.cboLkrrHigh.Name = "cboLkrrHigh";
			this.cboLkrrHigh.Size = new System.Drawing.Size(64, 21);
			this.cboLkrrHigh.TabIndex = 99;
			this.cboLkrrHigh.SelectedIndexChanged += new System.EventHandler(this.CboLkrrHighSelectedIndexChanged);
			// 
			// cboUkrrHigh
			// 
			this.cboUkrrHigh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboUkrrHigh.DropDownWidth = 52;
			this.cboUkrrHigh.Location = new System.Drawing.Point(176, 16);
			this.cboUkrrHigh.Name = "cboUkrrHigh";
			this.cboUkrrHigh.Size = new System.Drawing.Size(64, 21);
			this.cboUkrrHigh.TabIndex = 94;
			this.cboUkrrHigh.SelectedIndexChanged += new System.EventHandler(this.CboUkrrHighSelectedIndexChanged);
			// 
			// cboRecordChnl
			// 
			this.cboRecordChnl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboRecordChnl.Location = new System.Drawing.Point(288, 48);
			this.cboRecordChnl.Name = "cboRecordChnl";
			this.cboRecordChnl.Size = new System.Drawing.Size(64, 21);
			this.cboRecordChnl.TabIndex = 37;
			// 
			// chkRecTieOverlapNotes
			// 
			this.chkRecTieOverlapNotes.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkRecTieOverlapNotes.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkRecTieOverlapNotes.Location = new System.Drawing.Point(8, 48);
			this.chkRecTieOverlapNotes.Name = "chkRecTieOverlapNotes";
			this.chkRecTieOverlapNotes.Size = new System.Drawing.Size(152, 16);
			this.chkRecTieOverlapNotes.TabIndex = 33;
			this.chkRecTieOverlapNotes.Text = "Tie Overlapped Notes";
			// 
			// chkStartOnContinueMsg
			// 
			this.chkStartOnContinueMsg.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkStartOnContinueMsg.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkStartOnContinueMsg.Location = new System.Drawing.Point(8, 96);
			this.chkStartOnContinueMsg.Name = "chkStartOnContinueMsg";
			this.chkStartOnContinueMsg.Size = new System.Drawing.Size(144, 16);
			this.chkStartOnContinueMsg.TabIndex = 76;
			this.chkStartOnContinueMsg.Text = "Start On Continue Msg";
			// 
			// chkTxRemoteCtrl
			// 
			this.chkTxRemoteCtrl.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkTxRemoteCtrl.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkTxRemoteCtrl.Location = new System.Drawing.Point(176, 48);
			this.chkTxRemoteCtrl.Name = "chkTxRemoteCtrl";
			this.chkTxRemoteCtrl.Size = new System.Drawing.Size(144, 16);
			this.chkTxRemoteCtrl.TabIndex = 83;
			this.chkTxRemoteCtrl.Text = "TX Remote Control";
			// 
			// btnSaveAndTx
			// 
			this.btnSaveAndTx.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSaveAndTx.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btnSaveAndTx.Location = new System.Drawing.Point(442, 700);
			this.btnSaveAndTx.Name = "btnSaveAndTx";
			this.btnSaveAndTx.Size = new System.Drawing.Size(80, 18);
			this.btnSaveAndTx.TabIndex = 160;
			this.btnSaveAndTx.Text = "Save + TX";
			this.btnSaveAndTx.Click += new System.EventHandler(this.BtnSaveAndTxClick);
			// 
			// label8
			// 
			this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label8.Location = new System.Drawing.Point(200, 48);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(80, 16);
			this.label8.TabIndex = 36;
			this.label8.Text = "Rec Channel";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label9
			// 
			this.label9.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label9.Location = new System.Drawing.Point(80, 18);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(48, 12);
			this.label9.TabIndex = 114;
			this.label9.Text = "Track 1";
			// 
			// label15
			// 
			this.label15.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label15.Location = new System.Drawing.Point(560, 18);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(48, 12);
			this.label15.TabIndex = 120;
			this.label15.Text = "Track 7";
			// 
			// label14
			// 
			this.label14.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label14.Location = new System.Drawing.Point(480, 18);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(48, 12);
			this.label14.TabIndex = 119;
			this.label14.Text = "Track 6";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label4.Location = new System.Drawing.Point(152, 40);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(17, 16);
			this.label4.TabIndex = 98;
			this.label4.Text = "To";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label5.Location = new System.Drawing.Point(152, 16);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(17, 16);
			this.label5.TabIndex = 73;
			this.label5.Text = "To";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label6.Location = new System.Drawing.Point(248, 40);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(48, 16);
			this.label6.TabIndex = 100;
			this.label6.Text = "Inclusive";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label7.Location = new System.Drawing.Point(248, 16);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(48, 16);
			this.label7.TabIndex = 95;
			this.label7.Text = "Inclusive";
			// 
			// label13
			// 
			this.label13.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label13.Location = new System.Drawing.Point(400, 18);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(48, 12);
			this.label13.TabIndex = 118;
			this.label13.Text = "Track 5";
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label1.Location = new System.Drawing.Point(200, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 13;
			this.label1.Text = "Thru Channel";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label2.Location = new System.Drawing.Point(8, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(71, 16);
			this.label2.TabIndex = 91;
			this.label2.Text = "Upper Range";
			// 
			// txtDebug
			// 
			this.txtDebug.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
									| System.Windows.Forms.AnchorStyles.Right)));
			this.txtDebug.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtDebug.Location = new System.Drawing.Point(8, 687);
			this.txtDebug.Multiline = true;
			this.txtDebug.Name = "txtDebug";
			this.txtDebug.Size = new System.Drawing.Size(362, 36);
			this.txtDebug.TabIndex = 170;
			this.txtDebug.Text = "";
			this.txtDebug.Visible = false;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.chkAutoMuteHold);
			this.groupBox3.Controls.Add(this.chkExitRecOnStop);
			this.groupBox3.Controls.Add(this.chkGlobalXdIgnore);
			this.groupBox3.Controls.Add(this.chkMiddleCEqualsC4);
			this.groupBox3.Controls.Add(this.chkStickyKeys);
			this.groupBox3.Controls.Add(this.chkDisableAllNotesOff);
			this.groupBox3.Controls.Add(this.chkRxRemoteCtrl);
			this.groupBox3.Controls.Add(this.chkTxRemoteCtrl);
			this.groupBox3.Controls.Add(this.chkEnableMixer);
			this.groupBox3.Controls.Add(this.chkAutoSaveEdits);
			this.groupBox3.Controls.Add(this.chkNoteNumbers);
			this.groupBox3.Controls.Add(this.chkMidiChansPerBank);
			this.groupBox3.Controls.Add(this.chkRedirCCsToRec);
			this.groupBox3.Controls.Add(this.chkStartOnContinueMsg);
			this.groupBox3.Controls.Add(this.chkLockBtempo);
			this.groupBox3.Controls.Add(this.chkSendBpgmOnRun);
			this.groupBox3.Controls.Add(this.chkAuxEditSetsOn);
			this.groupBox3.Controls.Add(this.chkHoldChainMute);
			this.groupBox3.Controls.Add(this.chkQuickPtnSelect);
			this.groupBox3.Controls.Add(this.chkApplyFtsToThru);
			this.groupBox3.ForeColor = System.Drawing.Color.Crimson;
			this.groupBox3.Location = new System.Drawing.Point(384, 6);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(328, 194);
			this.groupBox3.TabIndex = 70;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "User Settings";
			// 
			// chkExitRecOnStop
			// 
			this.chkExitRecOnStop.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkExitRecOnStop.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkExitRecOnStop.Location = new System.Drawing.Point(176, 144);
			this.chkExitRecOnStop.Name = "chkExitRecOnStop";
			this.chkExitRecOnStop.Size = new System.Drawing.Size(144, 16);
			this.chkExitRecOnStop.TabIndex = 89;
			this.chkExitRecOnStop.Text = "Exit Record on Stop";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(634, 700);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 18);
			this.btnCancel.TabIndex = 162;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
			// 
			// cboBaseNote1
			// 
			this.cboBaseNote1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBaseNote1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cboBaseNote1.Location = new System.Drawing.Point(72, 30);
			this.cboBaseNote1.Name = "cboBaseNote1";
			this.cboBaseNote1.Size = new System.Drawing.Size(64, 21);
			this.cboBaseNote1.TabIndex = 110;
			this.cboBaseNote1.SelectedIndexChanged += new System.EventHandler(this.CboBaseNote1SelectedIndexChanged);
			// 
			// cboBaseNote3
			// 
			this.cboBaseNote3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBaseNote3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cboBaseNote3.Location = new System.Drawing.Point(232, 30);
			this.cboBaseNote3.Name = "cboBaseNote3";
			this.cboBaseNote3.Size = new System.Drawing.Size(64, 21);
			this.cboBaseNote3.TabIndex = 114;
			this.cboBaseNote3.SelectedIndexChanged += new System.EventHandler(this.CboBaseNote3SelectedIndexChanged);
			// 
			// cboBaseNote2
			// 
			this.cboBaseNote2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBaseNote2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cboBaseNote2.Location = new System.Drawing.Point(152, 30);
			this.cboBaseNote2.Name = "cboBaseNote2";
			this.cboBaseNote2.Size = new System.Drawing.Size(64, 21);
			this.cboBaseNote2.TabIndex = 112;
			this.cboBaseNote2.SelectedIndexChanged += new System.EventHandler(this.CboBaseNote2SelectedIndexChanged);
			// 
			// cboBaseNote5
			// 
			this.cboBaseNote5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBaseNote5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cboBaseNote5.Location = new System.Drawing.Point(392, 30);
			this.cboBaseNote5.Name = "cboBaseNote5";
			this.cboBaseNote5.Size = new System.Drawing.Size(64, 21);
			this.cboBaseNote5.TabIndex = 118;
			this.cboBaseNote5.SelectedIndexChanged += new System.EventHandler(this.CboBaseNote5SelectedIndexChanged);
			// 
			// cboBaseNote4
			// 
			this.cboBaseNote4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBaseNote4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cboBaseNote4.Location = new System.Drawing.Point(312, 30);
			this.cboBaseNote4.Name = "cboBaseNote4";
			this.cboBaseNote4.Size = new System.Drawing.Size(64, 21);
			this.cboBaseNote4.TabIndex = 116;
			this.cboBaseNote4.SelectedIndexChanged += new System.EventHandler(this.CboBaseNote4SelectedIndexChanged);
			// 
			// chkStickyKeys
			// 
			this.chkStickyKeys.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkStickyKeys.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkStickyKeys.Location = new System.Drawing.Point(176, 96);
			this.chkStickyKeys.Name = "chkStickyKeys";
			this.chkStickyKeys.Size = new System.Drawing.Size(144, 16);
			this.chkStickyKeys.TabIndex = 86;
			this.chkStickyKeys.Text = "Sticky Keys";
			// 
			// cboBaseNote6
			// 
			this.cboBaseNote6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBaseNote6.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cboBaseNote6.Location = new System.Drawing.Point(472, 30);
			this.cboBaseNote6.Name = "cboBaseNote6";
			this.cboBaseNote6.Size = new System.Drawing.Size(64, 21);
			this.cboBaseNote6.TabIndex = 120;
			this.cboBaseNote6.SelectedIndexChanged += new System.EventHandler(this.CboBaseNote6SelectedIndexChanged);
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.label18);
			this.groupBox6.Controls.Add(this.label17);
			this.groupBox6.Controls.Add(this.label16);
			this.groupBox6.Controls.Add(this.label15);
			this.groupBox6.Controls.Add(this.label14);
			this.groupBox6.Controls.Add(this.label13);
			this.groupBox6.Controls.Add(this.label12);
			this.groupBox6.Controls.Add(this.label11);
			this.groupBox6.Controls.Add(this.label10);
			this.groupBox6.Controls.Add(this.label9);
			this.groupBox6.Controls.Add(this.cboRange8);
			this.groupBox6.Controls.Add(this.cboBaseNote8);
			this.groupBox6.Controls.Add(this.cboRange7);
			this.groupBox6.Controls.Add(this.cboBaseNote7);
			this.groupBox6.Controls.Add(this.cboRange6);
			this.groupBox6.Controls.Add(this.cboBaseNote6);
			this.groupBox6.Controls.Add(this.cboRange5);
			this.groupBox6.Controls.Add(this.cboBaseNote5);
			this.groupBox6.Controls.Add(this.cboRange4);
			this.groupBox6.Controls.Add(this.cboBaseNote4);
			this.groupBox6.Controls.Add(this.cboRange3);
			this.groupBox6.Controls.Add(this.cboBaseNote3);
			this.groupBox6.Controls.Add(this.cboRange2);
			this.groupBox6.Controls.Add(this.cboBaseNote2);
			this.groupBox6.Controls.Add(this.cboRange1);
			this.groupBox6.Controls.Add(this.cboBaseNote1);
			this.groupBox6.ForeColor = System.Drawing.Color.SaddleBrown;
			this.groupBox6.Location = new System.Drawing.Point(8, 264);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(704, 88);
			this.groupBox6.TabIndex = 105;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Track Base Notes and Ranges";
			// 
			// cboBaseNote8
			// 
			this.cboBaseNote8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBaseNote8.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cboBaseNote8.Location = new System.Drawing.Point(632, 30);
			this.cboBaseNote8.Name = "cboBaseNote8";
			this.cboBaseNote8.Size = new System.Drawing.Size(64, 21);
			this.cboBaseNote8.TabIndex = 124;
			this.cboBaseNote8.SelectedIndexChanged += new System.EventHandler(this.CboBaseNote8SelectedIndexChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.cboUkrrHigh);
			this.groupBox1.Controls.Add(this.cboLkrrHigh);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.cboUkrrLow);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.cboLkrrLow);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.ForeColor = System.Drawing.Color.Green;
			this.groupBox1.Location = new System.Drawing.Point(8, 184);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(360, 72);
			this.groupBox1.TabIndex = 50;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Randomizer Settings";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.chkResetOnNewGroup);
			this.groupBox2.ForeColor = System.Drawing.Color.DarkViolet;
			this.groupBox2.Location = new System.Drawing.Point(384, 208);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(328, 48);
			this.groupBox2.TabIndex = 90;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Arpeggio Settings";
			// 
			// chkEnableMixer
			// 
			this.chkEnableMixer.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkEnableMixer.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkEnableMixer.Location = new System.Drawing.Point(176, 16);
			this.chkEnableMixer.Name = "chkEnableMixer";
			this.chkEnableMixer.Size = new System.Drawing.Size(144, 16);
			this.chkEnableMixer.TabIndex = 81;
			this.chkEnableMixer.Text = "Enable Mixer";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.chkTxMidiClock);
			this.groupBox4.Controls.Add(this.label1);
			this.groupBox4.Controls.Add(this.cboThruChnl);
			this.groupBox4.Controls.Add(this.chkSafeStop);
			this.groupBox4.ForeColor = System.Drawing.Color.Blue;
			this.groupBox4.Location = new System.Drawing.Point(8, 6);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(360, 66);
			this.groupBox4.TabIndex = 10;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Misc Settings";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.label8);
			this.groupBox5.Controls.Add(this.cboRecordChnl);
			this.groupBox5.Controls.Add(this.chkPatternEditRecMidiThru);
			this.groupBox5.Controls.Add(this.chkRecApplyFtsToThru);
			this.groupBox5.Controls.Add(this.chkRecNoteOverdub);
			this.groupBox5.Controls.Add(this.chkRecTieOverlapNotes);
			this.groupBox5.Controls.Add(this.chkPlayModeRecMidiThru);
			this.groupBox5.ForeColor = System.Drawing.Color.Chocolate;
			this.groupBox5.Location = new System.Drawing.Point(8, 80);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(360, 88);
			this.groupBox5.TabIndex = 30;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Record Settings";
			// 
			// chkAutoSaveEdits
			// 
			this.chkAutoSaveEdits.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkAutoSaveEdits.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkAutoSaveEdits.Location = new System.Drawing.Point(8, 160);
			this.chkAutoSaveEdits.Name = "chkAutoSaveEdits";
			this.chkAutoSaveEdits.Size = new System.Drawing.Size(144, 16);
			this.chkAutoSaveEdits.TabIndex = 80;
			this.chkAutoSaveEdits.Text = "Auto Save Edits";
			// 
			// chkGlobalXdIgnore
			// 
			this.chkGlobalXdIgnore.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkGlobalXdIgnore.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkGlobalXdIgnore.Location = new System.Drawing.Point(176, 112);
			this.chkGlobalXdIgnore.Name = "chkGlobalXdIgnore";
			this.chkGlobalXdIgnore.Size = new System.Drawing.Size(144, 16);
			this.chkGlobalXdIgnore.TabIndex = 88;
			this.chkGlobalXdIgnore.Text = "Global Xd Ignore";
			// 
			// chkApplyFtsToThru
			// 
			this.chkApplyFtsToThru.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkApplyFtsToThru.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkApplyFtsToThru.Location = new System.Drawing.Point(8, 144);
			this.chkApplyFtsToThru.Name = "chkApplyFtsToThru";
			this.chkApplyFtsToThru.Size = new System.Drawing.Size(144, 16);
			this.chkApplyFtsToThru.TabIndex = 79;
			this.chkApplyFtsToThru.Text = "FTS To Thru Notes";
			// 
			// chkRecApplyFtsToThru
			// 
			this.chkRecApplyFtsToThru.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkRecApplyFtsToThru.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkRecApplyFtsToThru.Location = new System.Drawing.Point(200, 16);
			this.chkRecApplyFtsToThru.Name = "chkRecApplyFtsToThru";
			this.chkRecApplyFtsToThru.Size = new System.Drawing.Size(152, 16);
			this.chkRecApplyFtsToThru.TabIndex = 34;
			this.chkRecApplyFtsToThru.Text = "FTS To Thru Notes";
			// 
			// cboBaseNote7
			// 
			this.cboBaseNote7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBaseNote7.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cboBaseNote7.Location = new System.Drawing.Point(552, 30);
			this.cboBaseNote7.Name = "cboBaseNote7";
			this.cboBaseNote7.Size = new System.Drawing.Size(64, 21);
			this.cboBaseNote7.TabIndex = 122;
			this.cboBaseNote7.SelectedIndexChanged += new System.EventHandler(this.CboBaseNote7SelectedIndexChanged);
			// 
			// cboUkrrLow
			// 
			this.cboUkrrLow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboUkrrLow.DropDownWidth = 51;
			this.cboUkrrLow.Location = new System.Drawing.Point(80, 16);
			this.cboUkrrLow.Name = "cboUkrrLow";
			this.cboUkrrLow.Size = new System.Drawing.Size(64, 21);
			this.cboUkrrLow.TabIndex = 92;
			this.cboUkrrLow.SelectedIndexChanged += new System.EventHandler(this.CboUkrrLowSelectedIndexChanged);
			// 
			// label18
			// 
			this.label18.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label18.Location = new System.Drawing.Point(8, 54);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(56, 12);
			this.label18.TabIndex = 123;
			this.label18.Text = "To";
			// 
			// chkRedirCCsToRec
			// 
			this.chkRedirCCsToRec.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkRedirCCsToRec.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkRedirCCsToRec.Location = new System.Drawing.Point(8, 112);
			this.chkRedirCCsToRec.Name = "chkRedirCCsToRec";
			this.chkRedirCCsToRec.Size = new System.Drawing.Size(144, 16);
			this.chkRedirCCsToRec.TabIndex = 77;
			this.chkRedirCCsToRec.Text = "Redir CCs to Rec Chan";
			// 
			// label17
			// 
			this.label17.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label17.Location = new System.Drawing.Point(8, 30);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(56, 12);
			this.label17.TabIndex = 122;
			this.label17.Text = "From";
			// 
			// label16
			// 
			this.label16.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label16.Location = new System.Drawing.Point(640, 18);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(48, 12);
			this.label16.TabIndex = 121;
			this.label16.Text = "Track 8";
			// 
			// label11
			// 
			this.label11.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label11.Location = new System.Drawing.Point(240, 18);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(48, 12);
			this.label11.TabIndex = 116;
			this.label11.Text = "Track 3";
			// 
			// label10
			// 
			this.label10.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label10.Location = new System.Drawing.Point(160, 18);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(48, 12);
			this.label10.TabIndex = 115;
			this.label10.Text = "Track 2";
			// 
			// label12
			// 
			this.label12.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label12.Location = new System.Drawing.Point(320, 18);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(48, 12);
			this.label12.TabIndex = 117;
			this.label12.Text = "Track 4";
			// 
			// chkPatternEditRecMidiThru
			// 
			this.chkPatternEditRecMidiThru.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkPatternEditRecMidiThru.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkPatternEditRecMidiThru.Location = new System.Drawing.Point(8, 32);
			this.chkPatternEditRecMidiThru.Name = "chkPatternEditRecMidiThru";
			this.chkPatternEditRecMidiThru.Size = new System.Drawing.Size(152, 16);
			this.chkPatternEditRecMidiThru.TabIndex = 32;
			this.chkPatternEditRecMidiThru.Text = "Pattern Edit Midi Thru";
			// 
			// chkAuxEditSetsOn
			// 
			this.chkAuxEditSetsOn.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkAuxEditSetsOn.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkAuxEditSetsOn.Location = new System.Drawing.Point(8, 48);
			this.chkAuxEditSetsOn.Name = "chkAuxEditSetsOn";
			this.chkAuxEditSetsOn.Size = new System.Drawing.Size(144, 16);
			this.chkAuxEditSetsOn.TabIndex = 73;
			this.chkAuxEditSetsOn.Text = "Aux Edit Sets On";
			// 
			// chkRxRemoteCtrl
			// 
			this.chkRxRemoteCtrl.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkRxRemoteCtrl.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkRxRemoteCtrl.Location = new System.Drawing.Point(176, 64);
			this.chkRxRemoteCtrl.Name = "chkRxRemoteCtrl";
			this.chkRxRemoteCtrl.Size = new System.Drawing.Size(144, 16);
			this.chkRxRemoteCtrl.TabIndex = 84;
			this.chkRxRemoteCtrl.Text = "RX Remote Control";
			// 
			// chkHoldChainMute
			// 
			this.chkHoldChainMute.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkHoldChainMute.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkHoldChainMute.Location = new System.Drawing.Point(8, 32);
			this.chkHoldChainMute.Name = "chkHoldChainMute";
			this.chkHoldChainMute.Size = new System.Drawing.Size(144, 16);
			this.chkHoldChainMute.TabIndex = 72;
			this.chkHoldChainMute.Text = "Hold Chain Mute";
			// 
			// frmEditP3Configuration
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(722, 722);
			this.Controls.Add(this.txtDebug);
			this.Controls.Add(this.groupBox6);
			this.Controls.Add(this.btnSaveAndTx);
			this.Controls.Add(this.groupBox5);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.grpMidiChannels);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmEditP3Configuration";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit P3 Configuration";
			this.Load += new System.EventHandler(this.FrmEditP3ConfigurationLoad);
			this.grpMidiChannels.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
#pragma warning restore 1591
