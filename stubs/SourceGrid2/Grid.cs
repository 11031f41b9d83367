// Stand-in for the SourceGrid2 grid control (served by no registry): only the members P3Tools
// calls, built on WinForms' DataGridView. Cells are placed by row and column; fixed rows and
// columns stay in view and look like headers; a double-click on a cell raises DoubleClick.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SourceGrid2.Cells.Real;

namespace SourceGrid2
{
	public enum GridSelectionMode
	{
		Cell
	}

	public enum AutoSizeMode
	{
		EnableAutoSize,
		EnableStretch
	}

	public enum ContextMenuStyle
	{
		None
	}

	public enum GridSpecialKeys
	{
		Default
	}

	public class SelectionChangeEventArgs : EventArgs
	{
	}

	public delegate void SelectionChangeEventHandler(object sender, SelectionChangeEventArgs e);

	public class Grid : UserControl
	{
		private DataGridView m_View = new DataGridView();
		private Dictionary<Point, Cell> m_Cells = new Dictionary<Point, Cell>();
		private int m_RowsCount = 0;
		private int m_ColumnsCount = 0;
		private int m_FixedRows = 0;
		private int m_FixedColumns = 0;
		private ColumnInfoCollection m_Columns;
		private Selection m_Selection;

		public Grid()
		{
			m_Columns = new ColumnInfoCollection(m_View);
			m_Selection = new Selection(this, m_View);
			m_View.Dock = DockStyle.Fill;
			m_View.AllowUserToAddRows = false;
			m_View.AllowUserToDeleteRows = false;
			m_View.AllowUserToResizeColumns = false;
			m_View.AllowUserToResizeRows = false;
			m_View.RowHeadersVisible = false;
			m_View.ColumnHeadersVisible = false;
			m_View.CellValidating += new DataGridViewCellValidatingEventHandler(ViewCellValidating);
			m_View.CellEndEdit += new DataGridViewCellEventHandler(ViewCellEndEdit);
			m_View.CellDoubleClick += new DataGridViewCellEventHandler(ViewCellDoubleClick);
			Controls.Add(m_View);
		}

		#region Designer properties
		public int AutoSizeMinHeight { get; set; }
		public int AutoSizeMinWidth { get; set; }
		public bool AutoStretchColumnsToFitWidth { get; set; }
		public bool AutoStretchRowsToFitHeight { get; set; }
		public ContextMenuStyle ContextMenuStyle { get; set; }
		public bool CustomSort { get; set; }
		public GridSpecialKeys SpecialKeys { get; set; }

		public bool GridToolTipActive
		{
			get { return m_View.ShowCellToolTips; }
			set { m_View.ShowCellToolTips = value; }
		}
		#endregion

		public int RowsCount
		{
			get { return m_RowsCount; }
			set
			{
				m_RowsCount = value;
				Relayout();
			}
		}

		public int ColumnsCount
		{
			get { return m_ColumnsCount; }
			set
			{
				m_ColumnsCount = value;
				Relayout();
			}
		}

		public int FixedRows
		{
			get { return m_FixedRows; }
			set
			{
				m_FixedRows = value;
				Relayout();
			}
		}

		public int FixedColumns
		{
			get { return m_FixedColumns; }
			set
			{
				m_FixedColumns = value;
				Relayout();
			}
		}

		public DataGridViewRowCollection Rows
		{
			get { return m_View.Rows; }
		}

		public ColumnInfoCollection Columns
		{
			get { return m_Columns; }
		}

		public Selection Selection
		{
			get { return m_Selection; }
		}

		/// <summary> The cell at the position, null where none is placed. </summary>
		public Cell this[int p_Row, int p_Column]
		{
			get
			{
				Cell l_Cell;
				return m_Cells.TryGetValue(new Point(p_Column, p_Row), out l_Cell) ? l_Cell : null;
			}
			set
			{
				RemoveCell(p_Row, p_Column);
				if (value != null)
				{
					value.Place(this, p_Row, p_Column);
					m_Cells[new Point(p_Column, p_Row)] = value;
					ShowCell(value);
				}
			}
		}

		/// <summary> The cell that has the focus, null where the position holds none. </summary>
		public Cell FocusCell
		{
			get
			{
				DataGridViewCell l_Current = m_View.CurrentCell;
				return (l_Current == null) ? null : this[l_Current.RowIndex, l_Current.ColumnIndex];
			}
		}

		public void RemoveCell(int p_Row, int p_Column)
		{
			Cell l_Cell = this[p_Row, p_Column];
			if (l_Cell != null)
			{
				m_Cells.Remove(new Point(p_Column, p_Row));
				l_Cell.Place(null, -1, -1);
				if (IsInView(p_Row, p_Column))
				{
					DataGridViewCell l_ViewCell = m_View[p_Column, p_Row];
					l_ViewCell.Value = null;
					l_ViewCell.Style.BackColor = Color.Empty;
				}
			}
		}

		/// <summary> Fits the column widths to the text. </summary>
		public new void AutoSize()
		{
			m_Columns.AutoSize(true);
		}

		internal void ShowCell(Cell p_Cell)
		{
			if (IsInView(p_Cell.Row, p_Cell.Column))
			{
				DataGridViewCell l_ViewCell = m_View[p_Cell.Column, p_Cell.Row];
				l_ViewCell.Value = Convert.ToString(p_Cell.Value);
				l_ViewCell.ReadOnly = (p_Cell.Editor == null);
				l_ViewCell.Style.BackColor = p_Cell.BackColor;
			}
		}

		private bool IsInView(int p_Row, int p_Column)
		{
			return (p_Row >= 0) && (p_Row < m_View.RowCount) && (p_Column >= 0) && (p_Column < m_View.ColumnCount);
		}

		/// <summary>
		/// Sizes the view (columns first: a DataGridView takes rows only once it has columns),
		/// drops the cells that fall outside, marks the fixed rows and columns and shows the cells.
		/// </summary>
		private void Relayout()
		{
			m_View.ColumnCount = m_ColumnsCount;
			m_View.RowCount = (m_ColumnsCount > 0) ? m_RowsCount : 0;
			foreach (Cell l_Cell in new List<Cell>(m_Cells.Values))
			{
				if (!IsInView(l_Cell.Row, l_Cell.Column))
				{
					RemoveCell(l_Cell.Row, l_Cell.Column);
				}
			}
			foreach (DataGridViewColumn l_Column in m_View.Columns)
			{
				l_Column.SortMode = DataGridViewColumnSortMode.NotSortable;
				l_Column.Frozen = (l_Column.Index < m_FixedColumns);
				l_Column.DefaultCellStyle.BackColor = l_Column.Frozen ? SystemColors.Control : Color.Empty;
			}
			foreach (DataGridViewRow l_Row in m_View.Rows)
			{
				l_Row.Frozen = (l_Row.Index < m_FixedRows);
				l_Row.DefaultCellStyle.BackColor = l_Row.Frozen ? SystemColors.Control : Color.Empty;
			}
			foreach (Cell l_Cell in m_Cells.Values)
			{
				ShowCell(l_Cell);
			}
		}

		private void ViewCellValidating(object p_Sender, DataGridViewCellValidatingEventArgs p_Args)
		{
			Cell l_Cell = this[p_Args.RowIndex, p_Args.ColumnIndex];
			object l_Value;
			if (m_View.IsCurrentCellInEditMode && (l_Cell != null) && (l_Cell.Editor != null))
			{
				if (l_Cell.Editor.TryParse(Convert.ToString(p_Args.FormattedValue), out l_Value))
				{
					l_Cell.StoreEditedValue(l_Value);
				}
				else
				{
					p_Args.Cancel = true;
				}
			}
		}

		private void ViewCellEndEdit(object p_Sender, DataGridViewCellEventArgs p_Args)
		{
			Cell l_Cell = this[p_Args.RowIndex, p_Args.ColumnIndex];
			if (l_Cell != null)
			{
				ShowCell(l_Cell);
			}
		}

		private void ViewCellDoubleClick(object p_Sender, DataGridViewCellEventArgs p_Args)
		{
			OnDoubleClick(p_Args);
		}
	}

	/// <summary>
	/// The grid's selection: cell by cell, raising SelectionChange when the focused cell moves.
	/// </summary>
	public class Selection
	{
		private Grid m_Grid;
		private DataGridView m_View;
		private GridSelectionMode m_SelectionMode = GridSelectionMode.Cell;

		public event SelectionChangeEventHandler SelectionChange;

		internal Selection(Grid p_Grid, DataGridView p_View)
		{
			m_Grid = p_Grid;
			m_View = p_View;
			m_View.SelectionMode = DataGridViewSelectionMode.CellSelect;
			m_View.CurrentCellChanged += new EventHandler(ViewCurrentCellChanged);
		}

		public Grid Grid
		{
			get { return m_Grid; }
		}

		public GridSelectionMode SelectionMode
		{
			get { return m_SelectionMode; }
			set { m_SelectionMode = value; }
		}

		public bool EnableMultiSelection
		{
			get { return m_View.MultiSelect; }
			set { m_View.MultiSelect = value; }
		}

		public void Clear()
		{
			m_View.ClearSelection();
		}

		private void ViewCurrentCellChanged(object p_Sender, EventArgs p_Args)
		{
			if (SelectionChange != null)
			{
				SelectionChange(this, new SelectionChangeEventArgs());
			}
		}
	}

	/// <summary>
	/// The grid's columns, by index.
	/// </summary>
	public class ColumnInfoCollection
	{
		private DataGridView m_View;

		internal ColumnInfoCollection(DataGridView p_View)
		{
			m_View = p_View;
		}

		public ColumnInfo this[int p_Index]
		{
			get { return new ColumnInfo(m_View, m_View.Columns[p_Index]); }
		}

		public int Count
		{
			get { return m_View.ColumnCount; }
		}

		public void AutoSize(bool p_AllRows)
		{
			for (int l_Idx = 0; l_Idx < m_View.ColumnCount; l_Idx++)
			{
				this[l_Idx].AutoSize(p_AllRows);
			}
		}
	}

	/// <summary>
	/// One column: its width, and whether AutoSize fits it to its text or it stretches to fill
	/// the grid (the mode is kept in the column's Tag).
	/// </summary>
	public class ColumnInfo
	{
		private DataGridView m_View;
		private DataGridViewColumn m_Column;

		internal ColumnInfo(DataGridView p_View, DataGridViewColumn p_Column)
		{
			m_View = p_View;
			m_Column = p_Column;
		}

		public int Width
		{
			get { return m_Column.Width; }
			set { m_Column.Width = value; }
		}

		public AutoSizeMode AutoSizeMode
		{
			get { return (m_Column.Tag == null) ? AutoSizeMode.EnableAutoSize : (AutoSizeMode)m_Column.Tag; }
			set
			{
				m_Column.Tag = value;
				m_Column.AutoSizeMode = (value == AutoSizeMode.EnableStretch) ?
					DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.NotSet;
			}
		}

		/// <summary> Fits the width to the text of all rows, or of the rows in view. </summary>
		public void AutoSize(bool p_AllRows)
		{
			if (AutoSizeMode == AutoSizeMode.EnableAutoSize)
			{
				m_View.AutoResizeColumn(m_Column.Index, p_AllRows ?
					DataGridViewAutoSizeColumnMode.AllCells : DataGridViewAutoSizeColumnMode.DisplayedCells);
			}
		}
	}
}
