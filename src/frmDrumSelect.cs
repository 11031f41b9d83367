/*
 * Shows a dialog that picks a drum note and a velocity, taking the note either from a grid of the
 * loaded drum kits or from a note list. RenderKits lays out the DrumSet singleton with one column
 * per kit: the kit name sits in a fixed header row and each drum's DrumDefinition fills a cell
 * below it. Focusing a drum, picking a note or entering the note list switches the radio buttons.
 * Each of these events calls SetEnables, which allows saving only once a source and a velocity are
 * chosen. On Save or Save + TX, SaveData copies the choice into Note and Velocity before the form
 * closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SourceGrid2;
using P3Tools.Misc;
using P3Tools.DrumSelection;



namespace P3Tools
{
	public class frmDrumSelect : System.Windows.Forms.Form
	{
        private RadioButton rdoNote;
        private Button btnSave;
        private Label label1;
        private ComboBox cboDrumVelocity;
        private GroupBox groupBox1;
        private Button btnSaveAndTx;
        private ComboBox cboDrumNote;
        private Grid grdKits;
        private RadioButton rdoGrid;
        private Button btnCancel;

        /// <summary>
        /// Hold the result the caller reads through Note and Velocity. They stay 0 unless SaveData
        /// has run, as after an immediate Cancel.
        /// </summary>
        private byte mNote = 0;
        private byte mVelocity = 0; 
		public frmDrumSelect ()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
		}
		
		

		/// <summary>
		/// Both radio buttons start unchecked and sit in groupBox1, so checking one unchecks the
		/// other.
		/// </summary>
		private void InitializeComponent ()
		{
            this.btnCancel = new System.Windows.Forms.Button();
            this.rdoGrid = new System.Windows.Forms.RadioButton();
            this.grdKits = new SourceGrid2.Grid();
            this.cboDrumNote = new System.Windows.Forms.ComboBox();
            this.btnSaveAndTx = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cboDrumVelocity = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.rdoNote = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            // Together with CancelButton set below, both Escape and this button close the form
            // with DialogResult.Cancel.
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(528, 544);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 18);
            this.btnCancel.TabIndex = 165;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // rdoGrid
            // 
            this.rdoGrid.Location = new System.Drawing.Point(16, 440);
            this.rdoGrid.Name = "rdoGrid";
            this.rdoGrid.Size = new System.Drawing.Size(200, 16);
            this.rdoGrid.TabIndex = 52;
            this.rdoGrid.Text = "Use drum selected above";
            this.rdoGrid.CheckedChanged += new System.EventHandler(this.RdoSourceCheckedChanged);
            // 
            // grdKits
            // 
            this.grdKits.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdKits.AutoSizeMinHeight = 10;
            this.grdKits.AutoSizeMinWidth = 10;
            this.grdKits.AutoStretchColumnsToFitWidth = false;
            this.grdKits.AutoStretchRowsToFitHeight = false;
            this.grdKits.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdKits.ContextMenuStyle = SourceGrid2.ContextMenuStyle.None;
            this.grdKits.CustomSort = false;
            this.grdKits.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.grdKits.GridToolTipActive = true;
            this.grdKits.Location = new System.Drawing.Point(16, 23);
            this.grdKits.Name = "grdKits";
            this.grdKits.Size = new System.Drawing.Size(568, 401);
            this.grdKits.SpecialKeys = SourceGrid2.GridSpecialKeys.Default;
            this.grdKits.TabIndex = 11;
            this.grdKits.TabStop = true;
            // 
            // cboDrumNote
            // 
            this.cboDrumNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.cboDrumNote.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDrumNote.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cboDrumNote.Location = new System.Drawing.Point(176, 464);
            this.cboDrumNote.Name = "cboDrumNote";
            this.cboDrumNote.Size = new System.Drawing.Size(80, 21);
            this.cboDrumNote.TabIndex = 50;
            this.cboDrumNote.SelectedIndexChanged += new System.EventHandler(this.CboDrumNoteSelectedIndexChanged);
            this.cboDrumNote.Enter += new System.EventHandler(this.CboDrumNoteEnter);
            // 
            // btnSaveAndTx
            // 
            this.btnSaveAndTx.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveAndTx.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnSaveAndTx.Location = new System.Drawing.Point(352, 544);
            this.btnSaveAndTx.Name = "btnSaveAndTx";
            this.btnSaveAndTx.Size = new System.Drawing.Size(80, 18);
            this.btnSaveAndTx.TabIndex = 163;
            this.btnSaveAndTx.Text = "Save + TX";
            this.btnSaveAndTx.Click += new System.EventHandler(this.BtnSaveAndTxClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.cboDrumVelocity);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.rdoNote);
            this.groupBox1.Controls.Add(this.rdoGrid);
            this.groupBox1.Controls.Add(this.grdKits);
            this.groupBox1.Controls.Add(this.cboDrumNote);
            this.groupBox1.Location = new System.Drawing.Point(8, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(600, 536);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Drum Kits";
            // 
            // cboDrumVelocity
            // 
            this.cboDrumVelocity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.cboDrumVelocity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDrumVelocity.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cboDrumVelocity.Location = new System.Drawing.Point(176, 504);
            this.cboDrumVelocity.Name = "cboDrumVelocity";
            this.cboDrumVelocity.Size = new System.Drawing.Size(80, 21);
            this.cboDrumVelocity.TabIndex = 51;
            this.cboDrumVelocity.SelectedIndexChanged += new System.EventHandler(this.CboDrumVelocitySelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(112, 504);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 16);
            this.label1.TabIndex = 54;
            this.label1.Text = "Velocity :";
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(440, 544);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 18);
            this.btnSave.TabIndex = 164;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
            // 
            // rdoNote
            // 
            this.rdoNote.Location = new System.Drawing.Point(176, 440);
            this.rdoNote.Name = "rdoNote";
            this.rdoNote.Size = new System.Drawing.Size(200, 16);
            this.rdoNote.TabIndex = 53;
            this.rdoNote.Text = "Use note selected below";
            this.rdoNote.CheckedChanged += new System.EventHandler(this.RdoSourceCheckedChanged);
            // 
            // frmDrumSelect
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(618, 570);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnSaveAndTx);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmDrumSelect";
            this.Text = "Drum Selector";
            this.Load += new System.EventHandler(this.FrmDrumSelectLoad);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

		}

        public byte Note
        {
            get
            {
                return mNote;
            }
        }

        public byte Velocity
        {
            get
            {
                return mVelocity;
            }
        }

        /// <summary>
        /// First removes every cell from an earlier render, then resizes the grid and fills it
        /// column by column.
        /// </summary>
        private void RenderKits()
        {
            //clear out grid first
            int rowCounter;
            int colCounter;
            for (rowCounter = 0; rowCounter < grdKits.Rows.Count; rowCounter++)
            {
                for (colCounter = 0; colCounter < grdKits.Columns.Count; colCounter++)
                {
                    grdKits.RemoveCell(rowCounter, colCounter);
                }
            }
            
            // One header row plus as many rows as the biggest kit has drums. Example: kits of 12
            // and 9 drums give 13 rows and 2 columns, and rows 10 to 12 of the second column get
            // no cell.
            grdKits.RowsCount = P3Tools.DrumSelection.DrumSet.Instance.LargestKitCount + 1;
            grdKits.ColumnsCount = P3Tools.DrumSelection.DrumSet.Instance.Count;
            grdKits.FixedRows = 1;
            grdKits.FixedColumns = 0;

            // Cloned once; every kit header cell shares this look.
            SourceGrid2.VisualModels.Header modelHeader = (SourceGrid2.VisualModels.Header)SourceGrid2.VisualModels.Header.ColumnHeader.Clone(false);

            grdKits.Selection.SelectionMode = GridSelectionMode.Cell;

            int kitIndex;
            for (kitIndex = 0; kitIndex < P3Tools.DrumSelection.DrumSet.Instance.Count;kitIndex++ )
            {
                DrumKit thisDrumKit = P3Tools.DrumSelection.DrumSet.Instance[kitIndex];
                grdKits[0,kitIndex] = new SourceGrid2.Cells.Real.ColumnHeader(thisDrumKit.Name, modelHeader, SourceGrid2.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
                

                int drumIndex;
                for(drumIndex=0;drumIndex< thisDrumKit.Count; drumIndex++)
                {
                    DrumDefinition thisDrum = thisDrumKit[drumIndex]; 
                    // The cell's value is the DrumDefinition object itself, not its name. SaveData
                    // casts FocusCell.Value back to read MidiNote.
                    grdKits[drumIndex + 1, kitIndex] = new SourceGrid2.Cells.Real.Cell(thisDrum);
                }
            }
            grdKits.Selection.EnableMultiSelection = false;

            // With no kits loaded there is no column to stretch.
            if (grdKits.ColumnsCount > 0)
            {
                // Only the first kit column is allowed to stretch; every column is then autosized.
                grdKits.Columns[0].AutoSizeMode = SourceGrid2.AutoSizeMode.EnableStretch;
            }
            grdKits.Columns.AutoSize(true);

        }

        /// <summary>
        /// Save and Save + TX need a velocity plus one complete source: either the grid is checked
        /// with a drum, not a header, focused, or the note list is checked with a note chosen.
        /// Example: grid checked and a drum focused but no velocity gives false; picking a velocity
        /// then gives true.
        /// </summary>
        private void SetEnables()
        {
            bool enabled = true;
            
            bool gridFocused = false;
            bool noteSelected = false;
            bool velocitySelected = (cboDrumVelocity.SelectedIndex >= 0);
            //this button is enabled only if a selection has been made
            
            if (cboDrumNote.SelectedIndex >= 0)
            {
                noteSelected = true;
            }
            if (grdKits.FocusCell != null)
            {
                // Row 0 holds the kit names, so a focused header does not count as a drum choice.
                if (grdKits.FocusCell.Row != 0)
                {
                    gridFocused = true;
                }
            }
            enabled = ((rdoGrid.Checked && gridFocused )|| (rdoNote.Checked && noteSelected))  && velocitySelected;

            btnSaveAndTx.Enabled = enabled;
            btnSave.Enabled = enabled;
        }

        /// <summary>
        /// Both lists are filled before the grid is drawn, and the Load handler calls SetEnables
        /// only after all three are ready.
        /// </summary>
        private void RenderData()
        {
            ScreenUtilities.FillCombo(cboDrumNote, ScreenUtilities.Instance.MidiNoteNumsDescriptionList, -1);
            ScreenUtilities.FillCombo(cboDrumVelocity, ScreenUtilities.Instance.Values0To127DescriptionList, -1);
                        
            RenderKits();
        }

        /// <summary>
        /// Reads whichever source is checked. If neither is, mNote keeps its previous value, though
        /// SetEnables keeps both save buttons disabled in that state.
        /// </summary>
        private void SaveData()
        {
            //save the note
            if (rdoGrid.Checked && grdKits.FocusCell != null)
            {
                // Every cell below the header holds a DrumDefinition, and the save buttons are
                // disabled while the header is focused, so this cast sees a drum.
                DrumDefinition selected = (DrumDefinition)grdKits.FocusCell.Value;
                mNote = selected.MidiNote;
            }
            else if (rdoNote.Checked)
            {
                // The cast keeps only the low 8 bits of the helper's int result; the velocity line
                // below does the same.
                mNote = (byte)ScreenUtilities.GetSelectedComboItemAsInt(cboDrumNote);
            }
            //save the velocity
            mVelocity = (byte)ScreenUtilities.GetSelectedComboItemAsInt(cboDrumVelocity);
        }

        /// <summary>
        /// Does the same work as Save. Only the button's DialogResult differs (Yes rather than OK),
        /// and the caller reads it after the form closes.
        /// </summary>
        private void BtnSaveAndTxClick(object sender, EventArgs e)
        {
            SaveData();

            this.Close();
        }
        private void BtnSaveClick(object sender, EventArgs e)
        {
            SaveData();

            this.Close();
        }
        /// <summary>
        /// Leaves Note and Velocity unchanged; the caller sees DialogResult.Cancel from the button.
        /// </summary>
        private void BtnCancelClick(object sender, EventArgs e)
        {
            this.Close();
        }
		/// <summary>
		/// The selection handler is attached before the grid is filled. SetEnables runs last, so
		/// the buttons match the controls as rendered, and they stay disabled while neither radio
		/// button is checked.
		/// </summary>
		private void FrmDrumSelectLoad(object sender, EventArgs e)
		{
            grdKits.Selection.SelectionChange += new SelectionChangeEventHandler(GrdDrumKits_SelectionChangeEventHandler);
            grdKits.Selection.EnableMultiSelection = false;
			RenderData();
            SetEnables();
		}

        
        /// <summary>
        /// Focusing the header row clears the selection so a kit name cannot be picked, while
        /// focusing a drum makes the grid the source. SetEnables runs either way, including when
        /// nothing has focus.
        /// </summary>
        private void GrdDrumKits_SelectionChangeEventHandler(object sender, SelectionChangeEventArgs e)
        {
            Selection selection = (Selection)sender;
            Grid grid = (Grid)selection.Grid;
            if (grid.FocusCell != null)
            {
                if (grid.FocusCell.Row == 0)
                {
                    selection.Clear();
                }
                else
                {
                    rdoGrid.Checked = true;
                }
                   
            }
            SetEnables();
        }
        /// <summary>
        /// Choosing a note by mouse or keyboard makes the note list the source.
        /// </summary>
        private void CboDrumNoteSelectedIndexChanged(object sender, EventArgs e)
        {
            rdoNote.Checked = true;
            SetEnables();
        }

        /// <summary>
        /// Switches source only when the list already holds a note, so tabbing into an empty list
        /// does not replace a grid choice with an incomplete one.
        /// </summary>
        private void CboDrumNoteEnter(object sender, EventArgs e)
        {
            if (cboDrumNote.SelectedIndex >= 0)
            {
                rdoNote.Checked = true;
            }
            SetEnables();

        }

        /// <summary>
        /// Velocity is required for both sources, so a change here alone can enable or disable the
        /// save buttons.
        /// </summary>
        private void CboDrumVelocitySelectedIndexChanged(object sender, EventArgs e)
        {
            SetEnables();
        }

        /// <summary>
        /// A radio button clicked directly changes the source, so the buttons follow it.
        /// </summary>
        private void RdoSourceCheckedChanged(object sender, EventArgs e)
        {
            // One switch of source fires this for both buttons, once for the button unchecked and
            // once for the one checked, so SetEnables may run twice; the last call sees the final
            // state.
            SetEnables();
        }

        
    }
}
