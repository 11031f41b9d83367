// Plain stand-in for the P3 unit at the far end of the MIDI ports: it is a device, so it is not
// rebuilt, only answered for. It keeps the last data packet it was sent for each slot, answers a
// request with the packet of that slot, and acknowledges each data packet.
using System;
using System.Collections;

namespace Multimedia.Midi
{
	internal sealed class P3Unit
	{
		internal static readonly P3Unit Instance = new P3Unit();

		// Bytes 0-5 are the manufacturer id and the 0 'P' '3' header; byte 6 is the type.
		private const int TYPE_IDX = 6;
		private const byte TYPE_RQST_OFFSET = 0x20;
		private const byte TYPE_ACK = 0x10;
		private const byte CONFIG_TYPE = 4;
		private const byte CONFIG_BANK_MODE_3X16 = 3;

		// The last data packet sent for each slot, keyed by type and id bytes
		private Hashtable m_Memory = new Hashtable();

		/// <summary> Raised for each message the unit sends back. </summary>
		internal event EventHandler<SysExEventArgs> Answer;

		private P3Unit()
		{
		}

		internal void Receive(SysExMessage p_Message)
		{
			if (p_Message.Length <= TYPE_IDX)
			{
				return;
			}
			byte l_Type = p_Message[TYPE_IDX];
			if ((l_Type >= 1) && (l_Type <= 4))
			{
				m_Memory[SlotKey(p_Message, l_Type)] = p_Message;
				SendAnswer(Ack(p_Message));
			}
			else if ((l_Type >= 1 + TYPE_RQST_OFFSET) && (l_Type <= 4 + TYPE_RQST_OFFSET))
			{
				byte l_DataType = (byte)(l_Type - TYPE_RQST_OFFSET);
				SysExMessage l_Held = (SysExMessage)m_Memory[SlotKey(p_Message, l_DataType)];
				SendAnswer((l_Held != null) ? l_Held : EmptyPacket(p_Message, l_DataType));
			}
		}

		private void SendAnswer(SysExMessage p_Message)
		{
			if (Answer != null)
			{
				Answer(this, new SysExEventArgs(p_Message));
			}
		}

		/// <summary> Id bytes that follow the type: two for a pattern, one for a playlist. </summary>
		private static int IdLength(byte p_DataType)
		{
			switch (p_DataType)
			{
				case 1:
					return 2;
				case 2:
					return 1;
				default:
					return 0;
			}
		}

		/// <summary> Whole-message length of a data packet of each type. </summary>
		private static int PacketLength(byte p_DataType)
		{
			switch (p_DataType)
			{
				case 1:
					return 171;
				case 2:
					return 178;
				case 3:
					return 57;
				default:
					return 169;
			}
		}

		private static string SlotKey(SysExMessage p_Message, byte p_DataType)
		{
			string l_Key = p_DataType.ToString();
			for (int l_Idx = 0; l_Idx < IdLength(p_DataType); l_Idx++)
			{
				l_Key += "-" + p_Message[TYPE_IDX + 1 + l_Idx];
			}
			return l_Key;
		}

		/// <summary> The six header bytes, the ack type, then 0xF7. </summary>
		private static SysExMessage Ack(SysExMessage p_Message)
		{
			byte[] l_Pkt = new byte[TYPE_IDX + 2];
			for (int l_Idx = 0; l_Idx < TYPE_IDX; l_Idx++)
			{
				l_Pkt[l_Idx] = p_Message[l_Idx];
			}
			l_Pkt[TYPE_IDX] = TYPE_ACK;
			l_Pkt[TYPE_IDX + 1] = 0xF7;
			return new SysExMessage(SysExType.Start, l_Pkt);
		}

		/// <summary>
		/// The packet of a slot that was never sent: the request's header and id bytes, zero data
		/// but for the 3x16 bank mode in the config's first data byte, the checksum and 0xF7. Every
		/// data byte is below 0x80, so the 7-bit packing leaves them as they are and only adds
		/// zero high-bit bytes, and the checksum (type, id and data bytes summed, mod 128) can
		/// be taken over the packet as it stands.
		/// </summary>
		private static SysExMessage EmptyPacket(SysExMessage p_Rqst, byte p_DataType)
		{
			byte[] l_Pkt = new byte[PacketLength(p_DataType)];
			int l_IdLength = IdLength(p_DataType);
			for (int l_Idx = 0; l_Idx < TYPE_IDX + 1 + l_IdLength; l_Idx++)
			{
				l_Pkt[l_Idx] = p_Rqst[l_Idx];
			}
			l_Pkt[TYPE_IDX] = p_DataType;
			if (p_DataType == CONFIG_TYPE)
			{
				l_Pkt[TYPE_IDX + 1] = CONFIG_BANK_MODE_3X16;
			}
			int l_Csum = 0;
			for (int l_Idx = TYPE_IDX; l_Idx < l_Pkt.Length - 2; l_Idx++)
			{
				l_Csum += l_Pkt[l_Idx];
			}
			l_Pkt[l_Pkt.Length - 2] = (byte)(l_Csum % 128);
			l_Pkt[l_Pkt.Length - 1] = 0xF7;
			return new SysExMessage(SysExType.Start, l_Pkt);
		}
	}
}
