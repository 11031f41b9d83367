namespace P3Tools
{
	/// <summary>
	/// Values shared across the program: the SysEx manufacturer id, the main grid's view, and the
	/// scopes of copy and paste.
	/// </summary>
	public sealed class Consts
	{
		private static Consts m_Instance = new Consts();

		private byte[] m_ManufacturerId = new byte[] { 0x00, 0x20, 0x5F };
		private bool m_CompressedView = false;

		private Consts()
		{
		}

		public static Consts Instance
		{
			get { return m_Instance; }
		}

		public byte[] ManufacturerId
		{
			get { return m_ManufacturerId; }
		}

		/// <summary> True when the grid shows one row a bank instead of one a track. </summary>
		public bool CompressedView
		{
			get { return m_CompressedView; }
			set { m_CompressedView = value; }
		}

		public enum CopyTypeEnum
		{
			Pattern,
			Track,
			Bank,
			All
		}
	}
}
