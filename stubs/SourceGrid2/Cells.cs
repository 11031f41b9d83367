// Stand-in for the SourceGrid2 grid library's cells and models (served by no registry): only the
// members P3Tools calls, shown through the Grid stand-in's DataGridView.
using System;
using System.Drawing;
using System.Globalization;

namespace SourceGrid2.Cells.Real
{
	/// <summary>
	/// A cell: a value shown as text, a back colour, and an editor when the value may be edited
	/// in place (read-only without one). A spanned cell shows in its first row only.
	/// </summary>
	public class Cell
	{
		private object m_Value = null;
		private DataModels.EditorTextBoxNumeric m_Editor = null;
		private Color m_BackColor = Color.Empty;
		private int m_RowSpan = 1;
		private Grid m_Grid = null;
		private int m_Row = -1;
		private int m_Column = -1;

		public Cell(object p_Value)
		{
			m_Value = p_Value;
		}

		public Cell(object p_Value, DataModels.EditorTextBoxNumeric p_Editor)
		{
			m_Value = p_Value;
			m_Editor = p_Editor;
		}

		public object Value
		{
			get { return m_Value; }
			set
			{
				m_Value = value;
				Show();
			}
		}

		public Color BackColor
		{
			get { return m_BackColor; }
			set
			{
				m_BackColor = value;
				Show();
			}
		}

		public int RowSpan
		{
			get { return m_RowSpan; }
			set { m_RowSpan = value; }
		}

		/// <summary> The row the cell is placed in, -1 while it is in no grid. </summary>
		public int Row
		{
			get { return m_Row; }
		}

		internal int Column
		{
			get { return m_Column; }
		}

		internal DataModels.EditorTextBoxNumeric Editor
		{
			get { return m_Editor; }
		}

		/// <summary> Takes an edited value; the grid shows it when the edit ends. </summary>
		internal void StoreEditedValue(object p_Value)
		{
			m_Value = p_Value;
		}

		internal void Place(Grid p_Grid, int p_Row, int p_Column)
		{
			m_Grid = p_Grid;
			m_Row = p_Row;
			m_Column = p_Column;
		}

		private void Show()
		{
			if (m_Grid != null)
			{
				m_Grid.ShowCell(this);
			}
		}
	}

	/// <summary>
	/// A fixed header cell, coloured by its visual model. The stand-in offers no sorting or
	/// resizing by header, so every header behaves as NoSortNoResizeHeader.
	/// </summary>
	public class ColumnHeader : Cell
	{
		public ColumnHeader(string p_Text, VisualModels.Header p_VisualModel, BehaviorModels.ColumnHeader p_BehaviorModel)
			: base(p_Text)
		{
			BackColor = p_VisualModel.BackColor;
		}
	}

	/// <summary>
	/// A read-only cell drawn in the button colour.
	/// </summary>
	public class Button : Cell
	{
		public Button(string p_Text)
			: base(p_Text)
		{
			BackColor = SystemColors.Control;
		}
	}
}

namespace SourceGrid2.VisualModels
{
	/// <summary>
	/// How a header cell looks.
	/// </summary>
	public class Header
	{
		public static readonly Header ColumnHeader = new Header();

		private Color m_BackColor = SystemColors.Control;

		public Color BackColor
		{
			get { return m_BackColor; }
		}

		public object Clone(bool p_ReadOnly)
		{
			return MemberwiseClone();
		}
	}
}

namespace SourceGrid2.BehaviorModels
{
	/// <summary>
	/// How a header cell behaves when clicked.
	/// </summary>
	public class ColumnHeader
	{
		public static readonly ColumnHeader NoSortNoResizeHeader = new ColumnHeader();
	}
}

namespace SourceGrid2.DataModels
{
	/// <summary>
	/// Edits a cell as a whole number from MinimumValue to MaximumValue; the cell's value becomes
	/// that number, of the type the editor was made for. Other text is refused.
	/// </summary>
	public class EditorTextBoxNumeric
	{
		private Type m_ValueType;

		public EditorTextBoxNumeric(Type p_ValueType)
		{
			m_ValueType = p_ValueType;
		}

		public SourceLibrary.Windows.Forms.NumericCharStyle NumericCharStyle { get; set; }

		public object MinimumValue { get; set; }

		public object MaximumValue { get; set; }

		public bool AllowNull { get; set; }

		internal bool TryParse(string p_Text, out object p_Value)
		{
			p_Value = null;
			if (p_Text.Trim() == "")
			{
				return AllowNull;
			}
			long l_Number;
			if (!long.TryParse(p_Text.Trim(), NumberStyles.Integer, CultureInfo.CurrentCulture, out l_Number) ||
				((MinimumValue != null) && (l_Number < Convert.ToInt64(MinimumValue))) ||
				((MaximumValue != null) && (l_Number > Convert.ToInt64(MaximumValue))))
			{
				return false;
			}
			p_Value = Convert.ChangeType(l_Number, m_ValueType);
			return true;
		}
	}
}
