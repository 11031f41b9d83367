// Stand-in for the Multimedia.Midi library's SysEx message (the real library drives Windows' MIDI
// driver and no registry serves it). It holds only what P3Tools calls.
using System;

namespace Multimedia.Midi
{
	/// <summary>
	/// The status byte a SysEx message starts with.
	/// </summary>
	public enum SysExType
	{
		Start = 0xF0
	}

	/// <summary>
	/// One system exclusive message: the bytes that follow the 0xF0 status byte, through the
	/// closing 0xF7.
	/// </summary>
	public class SysExMessage
	{
		private SysExType m_Type;
		private byte[] m_Data;

		public SysExMessage(SysExType p_Type, byte[] p_Data)
		{
			m_Type = p_Type;
			m_Data = (byte[])p_Data.Clone();
		}

		public byte this[int p_Index]
		{
			get { return m_Data[p_Index]; }
			set { m_Data[p_Index] = value; }
		}

		public int Length
		{
			get { return m_Data.Length; }
		}
	}

	/// <summary>
	/// Carries a SysEx message that arrived at an input device.
	/// </summary>
	public class SysExEventArgs : EventArgs
	{
		private SysExMessage m_Message;

		public SysExEventArgs(SysExMessage p_Message)
		{
			m_Message = p_Message;
		}

		public SysExMessage Message
		{
			get { return m_Message; }
		}
	}
}
