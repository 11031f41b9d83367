using System;
using System.Windows.Forms;

namespace P3Tools.Misc {

	/// <summary>
	/// The value lists the dialogs' combo boxes show, and the helpers that fill and read them. Each
	/// entry's Item is its int value.
	/// </summary>
	public sealed class ScreenUtilities {
		private static readonly string[] SHARP_NOTE_NAMES = { "C", "C#", "D", "D#", "E", "F", "F#", "G", "G#", "A", "A#", "B" };

		// Built after the note names, which its constructor reads.
		private static ScreenUtilities m_Instance = new ScreenUtilities();

		private ItemPlusDescriptionList m_MidiNoteNums = new ItemPlusDescriptionList();
		private ItemPlusDescriptionList m_Values0To127 = new ItemPlusDescriptionList();
		private ItemPlusDescriptionList m_ConfigChnls = new ItemPlusDescriptionList();
		private ItemPlusDescriptionList m_FTSSharpRootNotes = new ItemPlusDescriptionList(SHARP_NOTE_NAMES);
		private ItemPlusDescriptionList m_FTSFlatRootNotes = new ItemPlusDescriptionList("C", "Db", "D", "Eb", "E", "F", "Gb", "G", "Ab", "A", "Bb", "B");
		private ItemPlusDescriptionList m_FTSScaleLongNames = new ItemPlusDescriptionList("Off");

		private ScreenUtilities() {
			// Note 60 is C3, so note 0 is in octave -2.
			for (int l_Value = 0; l_Value < 128; l_Value++) {
				m_MidiNoteNums.Add(l_Value, SHARP_NOTE_NAMES[l_Value % 12] + (l_Value / 12 - 2));
				m_Values0To127.Add(l_Value, l_Value.ToString());
			}
			m_ConfigChnls.Add(0, "Off");
			for (int l_Chnl = 1; l_Chnl <= 16; l_Chnl++)
				m_ConfigChnls.Add(l_Chnl, l_Chnl.ToString());
			m_ConfigChnls.Add(17, "All");
			// Scale 0 is Off, which disables the root note.
			for (int l_Scale = 1; l_Scale < 16; l_Scale++)
				m_FTSScaleLongNames.Add(l_Scale, "Scale " + l_Scale);
		}

		public static ScreenUtilities Instance {
			get { return m_Instance; }
		}

		#region Lists
		public ItemPlusDescriptionList MidiNoteNumsDescriptionList {
			get { return m_MidiNoteNums; }
		}

		public ItemPlusDescriptionList Values0To127DescriptionList {
			get { return m_Values0To127; }
		}

		public ItemPlusDescriptionList MidiCtrlValuesDescriptionList {
			get { return m_Values0To127; }
		}

		public ItemPlusDescriptionList ConfigThruChnlDescriptionList {
			get { return m_ConfigChnls; }
		}

		public ItemPlusDescriptionList ConfigRecordChnlDescriptionList {
			get { return m_ConfigChnls; }
		}

		public ItemPlusDescriptionList FTSSharpRootNotesDescriptionList {
			get { return m_FTSSharpRootNotes; }
		}

		public ItemPlusDescriptionList FTSFlatRootNotesDescriptionList {
			get { return m_FTSFlatRootNotes; }
		}

		public ItemPlusDescriptionList FTSScaleLongNamesDescriptionList {
			get { return m_FTSScaleLongNames; }
		}
		#endregion

		/// <summary>
		/// Fills the combo with the list's entries and selects the one whose Item is p_Item; none
		/// is selected for -1 or a value that is not in the list.
		/// </summary>
		public static void FillCombo(ComboBox p_Combo, ItemPlusDescriptionList p_List, int p_Item) {
			p_Combo.Items.Clear();
			foreach (ItemPlusDescription l_Entry in p_List)
				p_Combo.Items.Add(l_Entry);
			SelectComboItem(p_Combo, p_Item);
		}

		/// <summary> The selected entry's Item, -1 when none is selected. </summary>
		public static int GetSelectedComboItemAsInt(ComboBox p_Combo) {
			ItemPlusDescription l_Entry = p_Combo.SelectedItem as ItemPlusDescription;
			return (l_Entry == null) ? -1 : (int)l_Entry.Item;
		}

		public static void SelectComboItem(ComboBox p_Combo, int p_Item) {
			int l_Index = -1;
			for (int l_Idx = 0; l_Idx < p_Combo.Items.Count; l_Idx++) {
				if ((int)((ItemPlusDescription)p_Combo.Items[l_Idx]).Item == p_Item)
					l_Index = l_Idx;
			}
			p_Combo.SelectedIndex = l_Index;
		}
	}
}
