/*
 * Dialog that edits one P3PartsPlaylists object. After the caller sets PartsPlaylists, loading the
 * form writes a hex dump of the object's decoded bytes into a hidden text box. It then copies the
 * name, force-to-scale settings, global bar length, chain repeat count and transpose into the
 * controls, and enables the root-note controls according to the selected scale. Save and Save + TX
 * both write the controls back into that object and close, differing only in the DialogResult they
 * return (OK or Yes). Cancel closes without writing.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

using P3Tools.Misc;
using P3Tools.P3;

#endregion

namespace P3Tools {
	
	public class frmEditPartPlaylistConfiguration : System.Windows.Forms.Form {
		private System.Windows.Forms.TextBox txtDebug;
		private System.Windows.Forms.Label    lblTranspose;
		private System.Windows.Forms.CheckBox chkDisplayFlats;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button   btnCancel;
		private System.Windows.Forms.TextBox  txtName;
		
		private P3Tools.P3.P3PartsPlaylists m_PartPlaylists = null;
		
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.GroupBox groupBox3;
		
		private System.Windows.Forms.GroupBox groupBox2;
		
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.TrackBar trkGbarLength;
		private System.Windows.Forms.Label lblGbarValue;
		private System.Windows.Forms.TrackBar trkTranspose;
		private System.Windows.Forms.ComboBox cboFtsScale;
		private System.Windows.Forms.GroupBox Misc;
		private System.Windows.Forms.Button btnSaveAndTx;
		private System.Windows.Forms.TrackBar trkChainRepeatCount;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cboFtsNote;
		private System.Windows.Forms.Label lblChainRepeatCount;
		private byte mFTSRoot = 0; // Kept so the selected root survives switching between sharp and flat note names
		
		#region Constructors
		
		public frmEditPartPlaylistConfiguration() {
			InitializeComponent();
		}

		#endregion
		
		/// <summary>
		/// Each TrackBar has a bordered value label beneath it, refreshed by the bar's Scroll
		/// handler. btnSave carries DialogResult OK and btnSaveAndTx carries Yes, so a modal caller
		/// can tell which button was pressed.
		/// </summary>
		void InitializeComponent() {
			this.lblChainRepeatCount = new System.Windows.Forms.Label();
			this.cboFtsNote = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.trkChainRepeatCount = new System.Windows.Forms.TrackBar();
			this.btnSaveAndTx = new System.Windows.Forms.Button();
			this.Misc = new System.Windows.Forms.GroupBox();
			this.cboFtsScale = new System.Windows.Forms.ComboBox();
			this.trkTranspose = new System.Windows.Forms.TrackBar();
			this.lblGbarValue = new System.Windows.Forms.Label();
			this.trkGbarLength = new System.Windows.Forms.TrackBar();
			this.btnSave = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.txtName = new System.Windows.Forms.TextBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkDisplayFlats = new System.Windows.Forms.CheckBox();
			this.lblTranspose = new System.Windows.Forms.Label();
			this.txtDebug = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.trkChainRepeatCount)).BeginInit();
			this.Misc.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trkTranspose)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trkGbarLength)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblChainRepeatCount
			// 
			this.lblChainRepeatCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblChainRepeatCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblChainRepeatCount.Location = new System.Drawing.Point(10, 56);
			this.lblChainRepeatCount.Name = "lblChainRepeatCount";
			this.lblChainRepeatCount.Size = new System.Drawing.Size(490, 16);
			this.lblChainRepeatCount.TabIndex = 219;
			this.lblChainRepeatCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cboFtsNote
			// 
			this.cboFtsNote.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFtsNote.Location = new System.Drawing.Point(120, 24);
			this.cboFtsNote.Name = "cboFtsNote";
			this.cboFtsNote.Size = new System.Drawing.Size(64, 21);
			this.cboFtsNote.TabIndex = 217;
			this.cboFtsNote.SelectedIndexChanged += new System.EventHandler(this.CboFtsNoteSelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label1.Location = new System.Drawing.Point(16, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 12);
			this.label1.TabIndex = 175;
			this.label1.Text = "Name";
			// 
			// trkChainRepeatCount
			// 
			this.trkChainRepeatCount.AutoSize = false;
			this.trkChainRepeatCount.Dock = System.Windows.Forms.DockStyle.Top;
			this.trkChainRepeatCount.LargeChange = 4;
			this.trkChainRepeatCount.Location = new System.Drawing.Point(3, 16);
			this.trkChainRepeatCount.Maximum = 128;
			this.trkChainRepeatCount.Minimum = 1;
			this.trkChainRepeatCount.Name = "trkChainRepeatCount";
			this.trkChainRepeatCount.Size = new System.Drawing.Size(506, 48);
			this.trkChainRepeatCount.TabIndex = 217;
			this.trkChainRepeatCount.TickFrequency = 4;
			this.trkChainRepeatCount.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.trkChainRepeatCount.Value = 1;
			this.trkChainRepeatCount.Scroll += new System.EventHandler(this.TrkChainRepeatCountScroll);
			// 
			// btnSaveAndTx
			// 
			this.btnSaveAndTx.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSaveAndTx.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btnSaveAndTx.Location = new System.Drawing.Point(248, 380);
			this.btnSaveAndTx.Name = "btnSaveAndTx";
			this.btnSaveAndTx.Size = new System.Drawing.Size(80, 19);
			this.btnSaveAndTx.TabIndex = 211;
			this.btnSaveAndTx.Text = "Save + TX";
			this.btnSaveAndTx.Click += new System.EventHandler(this.BtnSaveAndTxClick);
			// 
			// Misc
			// 
			this.Misc.Controls.Add(this.txtName);
			this.Misc.Controls.Add(this.label1);
			this.Misc.Location = new System.Drawing.Point(8, 6);
			this.Misc.Name = "Misc";
			this.Misc.Size = new System.Drawing.Size(512, 58);
			this.Misc.TabIndex = 215;
			this.Misc.TabStop = false;
			this.Misc.Text = "Misc";
			// 
			// cboFtsScale
			// 
			this.cboFtsScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFtsScale.Location = new System.Drawing.Point(192, 24);
			this.cboFtsScale.Name = "cboFtsScale";
			this.cboFtsScale.Size = new System.Drawing.Size(208, 21);
			this.cboFtsScale.TabIndex = 218;
			this.cboFtsScale.SelectedIndexChanged += new System.EventHandler(this.CboFtsScaleSelectedIndexChanged);
			// 
			// trkTranspose
			// 
			this.trkTranspose.AutoSize = false;
			this.trkTranspose.Dock = System.Windows.Forms.DockStyle.Top;
			this.trkTranspose.LargeChange = 4;
			this.trkTranspose.Location = new System.Drawing.Point(3, 16);
			this.trkTranspose.Maximum = 63;
			this.trkTranspose.Minimum = -64;
			this.trkTranspose.Name = "trkTranspose";
			this.trkTranspose.Size = new System.Drawing.Size(506, 48);
			this.trkTranspose.TabIndex = 217;
			this.trkTranspose.TickFrequency = 4;
			this.trkTranspose.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.trkTranspose.Scroll += new System.EventHandler(this.TrkTransposeScroll);
			// 
			// lblGbarValue
			// 
			this.lblGbarValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblGbarValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblGbarValue.Location = new System.Drawing.Point(10, 56);
			this.lblGbarValue.Name = "lblGbarValue";
			this.lblGbarValue.Size = new System.Drawing.Size(490, 16);
			this.lblGbarValue.TabIndex = 219;
			this.lblGbarValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// trkGbarLength
			// 
			this.trkGbarLength.AutoSize = false;
			this.trkGbarLength.Dock = System.Windows.Forms.DockStyle.Top;
			this.trkGbarLength.LargeChange = 8;
			this.trkGbarLength.Location = new System.Drawing.Point(3, 16);
			this.trkGbarLength.Maximum = 256;
			this.trkGbarLength.Minimum = 1;
			this.trkGbarLength.Name = "trkGbarLength";
			this.trkGbarLength.Size = new System.Drawing.Size(506, 48);
			this.trkGbarLength.TabIndex = 217;
			this.trkGbarLength.TickFrequency = 8;
			this.trkGbarLength.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.trkGbarLength.Value = 1;
			this.trkGbarLength.Scroll += new System.EventHandler(this.TrkGbarLengthScroll);
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSave.Location = new System.Drawing.Point(346, 380);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(80, 19);
			this.btnSave.TabIndex = 212;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.lblGbarValue);
			this.groupBox2.Controls.Add(this.trkGbarLength);
			this.groupBox2.Location = new System.Drawing.Point(8, 120);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(512, 80);
			this.groupBox2.TabIndex = 218;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Global Bar Length";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.lblChainRepeatCount);
			this.groupBox3.Controls.Add(this.trkChainRepeatCount);
			this.groupBox3.Location = new System.Drawing.Point(8, 200);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(512, 80);
			this.groupBox3.TabIndex = 219;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Part Chain Repeat Count";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.lblTranspose);
			this.groupBox4.Controls.Add(this.trkTranspose);
			this.groupBox4.Location = new System.Drawing.Point(9, 280);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(512, 80);
			this.groupBox4.TabIndex = 220;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Part Transpose";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(80, 19);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(368, 20);
			this.txtName.TabIndex = 12;
			this.txtName.Text = "";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(442, 380);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 19);
			this.btnCancel.TabIndex = 213;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cboFtsScale);
			this.groupBox1.Controls.Add(this.cboFtsNote);
			this.groupBox1.Controls.Add(this.chkDisplayFlats);
			this.groupBox1.Location = new System.Drawing.Point(8, 64);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(512, 56);
			this.groupBox1.TabIndex = 216;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Force To Scale";
			// 
			// chkDisplayFlats
			// 
			this.chkDisplayFlats.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkDisplayFlats.Location = new System.Drawing.Point(8, 24);
			this.chkDisplayFlats.Name = "chkDisplayFlats";
			this.chkDisplayFlats.Size = new System.Drawing.Size(96, 24);
			this.chkDisplayFlats.TabIndex = 221;
			this.chkDisplayFlats.Text = "Display Flats";
			this.chkDisplayFlats.CheckedChanged += new System.EventHandler(this.ChkDisplayFlatsCheckedChanged);
			// 
			// lblTranspose
			// 
			this.lblTranspose.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTranspose.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblTranspose.Location = new System.Drawing.Point(10, 56);
			this.lblTranspose.Name = "lblTranspose";
			this.lblTranspose.Size = new System.Drawing.Size(490, 16);
			this.lblTranspose.TabIndex = 219;
			this.lblTranspose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtDebug
			// 
			this.txtDebug.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtDebug.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtDebug.Location = new System.Drawing.Point(8, 372);
			this.txtDebug.Multiline = true;
			this.txtDebug.Name = "txtDebug";
			this.txtDebug.Size = new System.Drawing.Size(232, 36);
			this.txtDebug.TabIndex = 214;
			this.txtDebug.Text = "";
			this.txtDebug.Visible = false;
			// 
			// frmEditPartPlaylistConfiguration
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(530, 410);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.Misc);
			this.Controls.Add(this.btnSaveAndTx);
			this.Controls.Add(this.txtDebug);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmEditPartPlaylistConfiguration";
			this.Text = "Edit Part/Playlist Configuration";
			this.Load += new System.EventHandler(this.FrmEditPartPlaylistConfigurationLoad);
			((System.ComponentModel.ISupportInitialize)(this.trkChainRepeatCount)).EndInit();
			this.Misc.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.trkTranspose)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trkGbarLength)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		#region EVENTS #####################################################################
		/// <summary>
		/// Leaves m_PartPlaylists untouched. This button is also the form's CancelButton, so
		/// pressing Escape takes the same path.
		/// </summary>
		void BtnCancelClick(object sender, System.EventArgs e) {
			Close();		
		}
		
		/// <summary>
		/// Writes the same data as BtnSaveClick; only the Yes DialogResult on this button sets it
		/// apart for the caller.
		/// </summary>
		void BtnSaveAndTxClick(object sender, System.EventArgs e) {
			SaveData();
			Close();
		}
		
		void BtnSaveClick(object sender, System.EventArgs e) {
			SaveData();
			Close();
		}

		/// <summary>
		/// SetEnables runs after RenderData so the enabled state follows the scale that RenderData
		/// just selected.
		/// </summary>
		void FrmEditPartPlaylistConfigurationLoad(object sender, System.EventArgs e) {
			DumpData();
			RenderData();
			SetEnables();
		}
		#endregion EVENTS ##################################################################

		/// <summary>
		/// Formats the decoded bytes as two-digit hex, sixteen per line, in the hidden debug box,
		/// and Trim drops the leading space before each line's first value. With 20 bytes, the text
		/// becomes a line break, 16 values, another line break, then the last 4 values. Fewer than
		/// 16 bytes give a single line with no break.
		/// </summary>
		private void DumpData() {
			txtDebug.Text = "";
			string tmpStr = "";
			int	   index  = 0;

			foreach(byte ba in m_PartPlaylists.DecodedDataBytes) {
				tmpStr += " " + ba.ToString("X2");
				tmpStr  = tmpStr.Trim();
				index++;
				if (index == 16) {
					txtDebug.Text += "\r\n" + tmpStr;
					index = 0;
					tmpStr = "";
				}
			}
			if (txtDebug.Text != "")
				txtDebug.Text += "\r\n";
			txtDebug.Text += tmpStr;
			index = 0;
			tmpStr = "";
		}
		
		/// <summary>
		/// A selected scale value of 0 disables the root-note list and the flats checkbox; any
		/// other value enables both.
		/// </summary>
		void SetEnables() {
			// enable/disable root note based on scale
			if (ScreenUtilities.GetSelectedComboItemAsInt(cboFtsScale) == 0) {
				cboFtsNote.Enabled     = false;
				chkDisplayFlats.Enabled = false;
			}
			else {
				cboFtsNote.Enabled     = true;
				chkDisplayFlats.Enabled = true;
			}
		}
		
		private void RenderData() {
			// Any exception while rendering is swallowed, and the controls after the failing step
			// keep their designer defaults.
			try {
				txtName.MaxLength = 64;
				txtName.Text = m_PartPlaylists.Name;
	
				chkDisplayFlats.Checked = m_PartPlaylists.FTSDisplayFlats;
				
				// mFTSRoot is seeded from the stored root before either list is filled, so
				// whichever note list is shown opens on that root.
				mFTSRoot = m_PartPlaylists.FTSRoot;

				if (chkDisplayFlats.Checked) {
					ScreenUtilities.FillCombo(cboFtsNote,
											  ScreenUtilities.Instance.FTSFlatRootNotesDescriptionList,        
											  mFTSRoot
											  );
				}
				else {
					ScreenUtilities.FillCombo(cboFtsNote,
											  ScreenUtilities.Instance.FTSSharpRootNotesDescriptionList,        
											  mFTSRoot
											  );
				}

				ScreenUtilities.FillCombo(cboFtsScale,
				                          ScreenUtilities.Instance.FTSScaleLongNamesDescriptionList,        
				                          m_PartPlaylists.FTSScale
				                          );

				// A TrackBar throws if a stored value is outside its range (1-256, 1-128,
				// -64..63). The bar length and repeat count getters stay inside theirs; a stored
				// transpose beyond -64..63 is shown at the nearest end.
				trkGbarLength.Value = m_PartPlaylists.GlobalBarLength;
				lblGbarValue.Text = trkGbarLength.Value.ToString();
				
				trkChainRepeatCount.Value = m_PartPlaylists.PartChainRepeatCount;
				lblChainRepeatCount.Text = trkChainRepeatCount.Value.ToString();
				
				trkTranspose.Value = Math.Max(trkTranspose.Minimum, Math.Min(trkTranspose.Maximum, m_PartPlaylists.Transpose));
				lblTranspose.Text = trkTranspose.Value.ToString();
			}
			catch {
			
			}
			
		}

		/// <summary>
		/// The casts narrow values back to the object's types. The transpose bar's -64..63 range
		/// fits sbyte, and the combo values are taken as bytes.
		/// </summary>
		void SaveData() {
			m_PartPlaylists.Name             = txtName.Text;
			m_PartPlaylists.FTSDisplayFlats  = chkDisplayFlats.Checked;
			m_PartPlaylists.FTSRoot		     = (byte)ScreenUtilities.GetSelectedComboItemAsInt(cboFtsNote);
			m_PartPlaylists.FTSScale         = (byte)ScreenUtilities.GetSelectedComboItemAsInt(cboFtsScale);
			m_PartPlaylists.GlobalBarLength  = trkGbarLength.Value;
			m_PartPlaylists.PartChainRepeatCount = trkChainRepeatCount.Value;
			m_PartPlaylists.Transpose		 = (sbyte)trkTranspose.Value;
		}

		#region EVENTS #####################################################################
		void CboFtsScaleSelectedIndexChanged(object sender, System.EventArgs e) {
			SetEnables();
		}
		
		void TrkGbarLengthScroll(object sender, System.EventArgs e) {
			lblGbarValue.Text = trkGbarLength.Value.ToString();
		}
		
		void TrkChainRepeatCountScroll(object sender, System.EventArgs e) {
			lblChainRepeatCount.Text = trkChainRepeatCount.Value.ToString();
		}
	
		void TrkTransposeScroll(object sender, System.EventArgs e) {
			lblTranspose.Text = trkTranspose.Value.ToString();
		}
		
		
		/// <summary>
		/// Refills the note list with flat or sharp names but reselects mFTSRoot, so the same root
		/// stays selected. For example, a root chosen while sharps were shown stays selected after
		/// switching to flats.
		/// </summary>
		void ChkDisplayFlatsCheckedChanged(object sender, System.EventArgs e) {
			if (chkDisplayFlats.Checked) {
				ScreenUtilities.FillCombo(cboFtsNote,
										  ScreenUtilities.Instance.FTSFlatRootNotesDescriptionList,        
										  mFTSRoot
										  );
			}
			else {
				ScreenUtilities.FillCombo(cboFtsNote,
										  ScreenUtilities.Instance.FTSSharpRootNotesDescriptionList,        
										  mFTSRoot
										  );
			}
		}
		
		/// <summary>
		/// Tracks the user's choice so that a later flats/sharps toggle reselects it rather than
		/// the value loaded from the object.
		/// </summary>
		void CboFtsNoteSelectedIndexChanged(object sender, System.EventArgs e) {
			mFTSRoot = (byte)ScreenUtilities.GetSelectedComboItemAsInt(cboFtsNote);
		}
		#endregion EVENTS ##################################################################
	
		#region Properties
		/// <summary>
		/// Must be assigned before the form loads. The load handler calls DumpData, which reads
		/// this object outside any try block, so a null value throws there.
		/// </summary>
		public P3Tools.P3.P3PartsPlaylists PartsPlaylists {
			  set { m_PartPlaylists = value; }
		}
		#endregion Properties

	}
}
