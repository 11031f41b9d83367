// Stand-in for the Multimedia.Midi library's MIDI ports (the real ones drive Windows' MIDI
// driver). Both ports are wired to P3Unit, a plain stand-in for the P3 unit itself.
using System;

namespace Multimedia.Midi
{
	/// <summary>
	/// MIDI out: each message sent reaches the unit.
	/// </summary>
	public class OutputDevice
	{
		public void Send(SysExMessage p_Message)
		{
			P3Unit.Instance.Receive(p_Message);
		}
	}

	/// <summary>
	/// MIDI in: raises SysExReceived for each SysEx message the unit sends, until Close.
	/// </summary>
	public class InputDevice
	{
		public event EventHandler<SysExEventArgs> SysExReceived;

		public InputDevice()
		{
			P3Unit.Instance.Answer += OnAnswer;
		}

		public void Close()
		{
			P3Unit.Instance.Answer -= OnAnswer;
		}

		private void OnAnswer(object p_Sender, SysExEventArgs p_Args)
		{
			if (SysExReceived != null)
			{
				SysExReceived(this, p_Args);
			}
		}
	}
}
