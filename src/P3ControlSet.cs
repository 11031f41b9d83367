using System.Windows.Forms;
using P3Tools.P3;

namespace P3Tools
{
	/// <summary>
	/// What MainFormRenderUtils renders with: the main window's grid, its memory image, and the
	/// View menu's bank mode items.
	/// </summary>
	public class P3ControlSet
	{
		private SourceGrid2.Grid m_Grid;
		private P3Seq m_P3;
		private MenuItem m_Mode3x16;
		private MenuItem m_Mode6x8;
		private MenuItem m_Mode12x4;

		public P3ControlSet(SourceGrid2.Grid p_Grid, P3Seq p_P3, MenuItem p_Mode3x16, MenuItem p_Mode6x8, MenuItem p_Mode12x4)
		{
			m_Grid = p_Grid;
			m_P3 = p_P3;
			m_Mode3x16 = p_Mode3x16;
			m_Mode6x8 = p_Mode6x8;
			m_Mode12x4 = p_Mode12x4;
		}

		public SourceGrid2.Grid Grid
		{
			get { return m_Grid; }
		}

		public P3Seq P3
		{
			get { return m_P3; }
		}

		public MenuItem Mode3x16
		{
			get { return m_Mode3x16; }
		}

		public MenuItem Mode6x8
		{
			get { return m_Mode6x8; }
		}

		public MenuItem Mode12x4
		{
			get { return m_Mode12x4; }
		}
	}
}
