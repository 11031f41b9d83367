using System;
using Multimedia.Midi;
using P3Tools.Misc;

namespace P3Tools.P3
{
	/// <summary>
	/// Summary description for P3BasicItem.
	/// </summary>
	[System.Serializable()]
	public class P3BasicItem : IComparable
	{
		private const int UNUSED_VALUE = 0;
		private int	   m_TypeId			= Int32.MinValue;
		private int    m_PBank		    = -1;		// The physical bank (0 - 2, or MEMORY sets)
        private int    m_PTrack		    = -1;		// The physical track
        private int    m_PPattern		= -1;	    // The physical pattern
		// These are initialized in the
		//  derived constructors
		private P3VisualItem m_VisualItem = null;
		private string m_Name			  = "";
		protected SysExMessage m_DataSysEx = null;	// Data portion of SysEx (without leading 0xF0 or trailing 0xF7)
		private SysExMessage  m_RqstSysEx  = null;
		private P3Seq      m_P3Seq			  = null;	// Used to build back references, and for SortOrder
		// Member items used in calc'ing SysEx packet
		private byte[] m_SysExAsBytes	  = null;
		private byte[] m_TypeAndId      = null;  // Typically '0 xx yy' for user memory, xx = track, yy = pattern
		private byte[] m_DecodedDataBytes = null;

		/// <summary>
		/// Base for every stored item: it holds the physical location, the raw data SysEx, and its
		/// decoded form, which is kept in step by DataSysEx.
		/// </summary>
		public P3BasicItem(P3Seq p_P3Seq, int p_TypeId,
			int p_PBank, int p_PTrack, int p_PPattern)
		{
			m_P3Seq  = p_P3Seq;
			m_TypeId = p_TypeId;
			m_PBank  = p_PBank;
			m_PTrack = p_PTrack;
			m_PPattern = p_PPattern;
		}

		public P3BasicItem(P3Seq p_P3Seq, int p_TypeId,
			int p_PBank, int p_PTrack)
		{
			m_P3Seq  = p_P3Seq;
			m_TypeId = p_TypeId;
			m_PBank  = p_PBank;
			m_PTrack = p_PTrack;
			m_PPattern = 0;
		}

		public P3BasicItem(P3Seq p_P3Seq, int p_TypeId)
		{
			m_P3Seq  = p_P3Seq;
			m_TypeId = p_TypeId;
			m_PBank  = 0;
			m_PTrack = 0;
			m_PPattern = 0;
		}

        /// <summary>
        /// Packs type, bank, track and pattern into one byte each, so items sort by type first,
        /// then by location. Example: type 1, bank 2, track 3, pattern 4 gives 0x01020304. Each
        /// field must be 0-255, and the default values of -1 or Int32.MinValue would spread into
        /// the higher bytes.
        /// </summary>
        protected UInt64 InternalId
        {
            get
            {
                UInt64 l_Id = 0;
                l_Id = (ulong)m_TypeId; l_Id <<= 8;
                l_Id += (ulong)m_PBank; l_Id <<= 8;
                l_Id += (ulong)m_PTrack; l_Id <<= 8;
                l_Id += (ulong)m_PPattern;
                return l_Id;
            }
        }


		public virtual int TypeId
		{ get { return m_TypeId; } }

		public virtual int PBank
		{ get { return m_PBank; } }

		public virtual int PTrack
		{ get { return m_PTrack; } }

		public int PPattern
		{ get { return m_PPattern; } }

		// Some derived classes return pseudo user knowledge about
		//  their banks
		//
		// This is a little confusing. There is no such thing
		//  as a 'user bank', rather there are 3 physical
		//  banks, each containing 16 physical patterns per track.
		// We adjust the 'user' values of our patterns so they match
        //  pattern labels as seen on the P3 unit. However the app always works with physical banks/patterns.
		public virtual int UBank
		{ 
			get
			{
				return PBank;
			}
			set
			{
			}
		}

		public virtual int UTrack
		{
			get
			{
				return PTrack;
			}
			set
			{
			}
		}

		public virtual int UPattern
		{
			get
			{
				return PPattern;
			}
			set
			{
			}
		}



		public virtual P3VisualItem VisualItem
		{
			get
			{
				if (m_VisualItem == null)
				{
					m_VisualItem = new P3VisualItem();
					m_VisualItem.P3Item = this;
				}
				return m_VisualItem;
			}
		}

		public virtual string Name
		{
			// We need to 'virtualize' this, because we will override
			//  it in P3Pattern - if the p3 stores no name, we return
			//  a default
			get
			{
				return m_Name;
			}
			set
			{
				m_Name = value;
			}
		}

		public virtual string Label
		{
			// We need to 'virtualize' this, because we will override
			//  it in P3Pattern - if the p3 stores no name, we return
			//  a default
			get
			{
				// An empty label means no data has been received, and "*" means data was received
				// but has no name.
				if (m_DataSysEx == null)
				{
					return "";
				}
				else 
					if (Name == "")
					{
						return "*";
					}
				
				return Name;
			}
		}

		public virtual int IdLength
		{
			get
			{
				return 0;    // BankFTS, Config, etc.
			}
		}

		public virtual byte[] DecodedDataBytes
		{
			get
			{
				return m_DecodedDataBytes;
			}
			set
			{
				// The value is copied with Clone, so changing the caller's array later does not
				// change this item. A null value throws.
				m_DecodedDataBytes = (byte[])value.Clone();
			}
		}

		// The get param calculates the checksum and generates
		//  a SysExMessage
		// The set param handles any received SysEx packet
		//  matching this type of data
		public virtual SysExMessage DataSysEx
		{
			get
			{
				// The packet is rebuilt from the decoded bytes on every read, so edits made
				// through DecodedDataBytes reach the output. An item that never received a packet
				// (data copied in) builds one from its request: the same header and id, the data
				// type 0x20 below the request type, and room for the data and checksum.
				if (m_DecodedDataBytes != null)
				{
					if (m_SysExAsBytes == null)
					{
						byte[] l_Rqst = Utilities.SysExAsBytes(RqstSysEx);
						m_SysExAsBytes = new byte[8 + IdLength + P3Seq.EncodeP3Data(m_DecodedDataBytes).Length + 2];
						ArrayFuncs.CopyArrayBytes(l_Rqst, 0, ref m_SysExAsBytes, 0, 8 + IdLength);
						m_SysExAsBytes[7] -= 0x20;
						m_SysExAsBytes[m_SysExAsBytes.Length - 1] = 0xF7;
						m_TypeAndId = ArrayFuncs.DuplicateArrayBytes(m_SysExAsBytes, 7, 1 + IdLength);
					}
					// Load the encoded data bytes into the SysEx packet array
					byte[] l_EncodedDataBytes = P3Seq.EncodeP3Data(m_DecodedDataBytes);
					// Offset 7 is the type byte in the array that includes 0xF0. The encoded data
					// must be no longer than the received data, or the copy overruns the packet.
					ArrayFuncs.CopyArrayBytes(
						l_EncodedDataBytes, 0, ref m_SysExAsBytes,
						7 + m_TypeAndId.Length, l_EncodedDataBytes.Length);
				
					// Add in the checksum
					m_SysExAsBytes[m_SysExAsBytes.Length - 2] =
						P3Seq.CalcP3Csum(m_TypeAndId, m_DecodedDataBytes);
			
					m_DataSysEx = Utilities.BytesAsSysEx(m_SysExAsBytes);
				}
				return m_DataSysEx;
			}
			set
			{
				m_DataSysEx = value;

				// Break down the SysEx packet, ready for calculating and/ checksumming

				// The SysEx byte array returned is 0 [F0] 1 [rest of mfrs SysEx header] 7 [rest of SEQTX header] 8 [rest stuff] (size-1) [F7] === size
				m_SysExAsBytes = Utilities.SysExAsBytes(value);

				// Create an offset byte array which points to the type and ID data bytes only
				//  (starting at position 7)
				m_TypeAndId = new byte[1 + IdLength];
				ArrayFuncs.CopyArrayBytes(m_SysExAsBytes, 7, ref m_TypeAndId, 0, m_TypeAndId.Length);

				// Create an offset byte array which points to the encoded data bytes only,
				//  decode it, and return as member variable
				int l_P3DataLength = m_SysExAsBytes.Length - 7 - m_TypeAndId.Length - 2;
				m_DecodedDataBytes = P3Seq.DecodeP3Data(m_SysExAsBytes, 8 + IdLength, l_P3DataLength);
			}
		}

		public virtual SysExMessage RqstSysEx
		{
			get
			{
				return m_RqstSysEx; 
			}
			set
			{
				m_RqstSysEx = value;
			}
		}

		/// <summary>
		/// A request for an item: the manufacturer id, the 0 'P' '3' header, the request type and
		/// its id bytes, then 0xF7.
		/// </summary>
		protected static SysExMessage BuildRqstSysEx(params byte[] p_TypeAndId)
		{
			byte[] l_Header = ArrayFuncs.ConcatByteArrays(Consts.Instance.ManufacturerId, new byte[] { 0x00, 0x50, 0x33 });
			return new SysExMessage(SysExType.Start, ArrayFuncs.ConcatByteArrays(l_Header, p_TypeAndId, new byte[] { 0xF7 }));
		}

		// Overloaded and overridden by Pattern so its fields
		//  (which it inherits) are retained
		public virtual void CopyFrom(P3BasicItem p_ItemToCopy)
		{
			// Copying from an item with no data leaves this item as it is, so pasting an empty
			// slot changes nothing.
			if (p_ItemToCopy.DecodedDataBytes != null)
			{
				DecodedDataBytes = p_ItemToCopy.DecodedDataBytes; 
				Name             = p_ItemToCopy.Name;
			}
		}

		public virtual bool IsPastableIntoThis(P3BasicItem p_CopiedItem, Consts.CopyTypeEnum p_CopyType)
		{
			bool l_Rtn = false;
			// You can always paste into a same-type item at the current location
			if ((TypeId == p_CopiedItem.TypeId) &&
				(UPattern == p_CopiedItem.UPattern) &&
				(p_CopiedItem.DataSysEx != null))
			{
                switch (p_CopyType)
                {
                    case Consts.CopyTypeEnum.Pattern:
                        l_Rtn = true;
                        break;

                    case Consts.CopyTypeEnum.Track:
                        l_Rtn = true;
                        break;

                    case Consts.CopyTypeEnum.Bank:
                        if (UTrack == p_CopiedItem.UTrack)
                        {
                            l_Rtn = true;
                        }
                        break;

                    case Consts.CopyTypeEnum.All:
                        if ((UTrack == p_CopiedItem.UTrack) &&
                            (UBank == p_CopiedItem.UBank))
                        {
                            l_Rtn = true;
                        }
                        break;

                    default:
                        break;
                }
			}
			return l_Rtn;
		}


		/// <summary> Implementation of IComparable </summary>
		/// <param name="p_Obj">Object to compare to</param>
		/// <returns> Greater, Same or Lesser value </returns>
		public virtual int CompareTo(Object p_Obj)
		{
			// A null always sorts before any item.
			if (p_Obj == null)
			{
				return 1;
			}
			if (!(p_Obj is P3BasicItem))
			{
				throw new ArgumentException();
			}
			P3BasicItem l_P3Obj = (P3BasicItem)p_Obj;

            return InternalId.CompareTo(l_P3Obj.InternalId);
		}

		public void AppendToSP3File(string p_FilePath)
		{
			if (DataSysEx != null)
			{
				Utilities.AppendStringToSP3File(p_FilePath, Name);
				Utilities.AppendSysExToSP3File(p_FilePath, DataSysEx);
			}
		}

	}
}
