/*
 * Keeps the device's data as one set of items and carries the SysEx framing, checksum and 7-bit
 * data encoding that the item classes use to read and build packets. The constructor creates the
 * config, the bank FTS item, 96 parts-playlist slots and 384 pattern slots up front. Each received
 * packet is routed by its type byte to one of these existing objects, which then decodes it
 * through its DataSysEx setter, so references held elsewhere stay valid. The static helpers build
 * and recognise the short acknowledgement packets and match a response to the request that caused
 * it. User bank, track and pattern numbers are mapped onto the fixed physical pattern slots
 * according to the bank mode held in the config.
 */
using System;
using Multimedia.Midi;
using P3Tools.Misc;
using System.Collections;

namespace P3Tools.P3
{
    /// <summary>
    /// Also serves as the back reference each item receives through its constructor.
    /// </summary>
    public sealed class P3Seq
    {
        /// <summary>
        /// Reply type codes. TypeAck and TypeBadData are used both in the 5-byte firmware packets
        /// and in the 8-byte packets with the 0 'P' '3' header; TypeAllOK and TypeBadCsum appear
        /// only in the firmware ones.
        /// </summary>
        public const byte TypeAck = 0x10;
        public const byte TypeAllOK = 0x20;
        public const byte TypeBadData = 0x1E;
        public const byte TypeBadCsum = 0x2E;

        /// <summary>
        /// The config and bank FTS items are single objects that are replaced in content, never in
        /// identity, when a packet for them arrives.
        /// </summary>
        private P3Config m_ConfigData;
        private P3BankFTS m_BankFTS;
        private P3PatternSet m_P3PatternSet = new P3PatternSet();
        private P3PartsPlaylistsSet m_P3PartsPlaylistsSet = new P3PartsPlaylistsSet();

        /// <summary>
        /// The config is created before the pattern and playlist slots, because the bank-mode
        /// properties and SetPatternUserValues read it.
        /// </summary>
        public P3Seq()
        {
            m_ConfigData = new P3Config(this);
            m_BankFTS = new P3BankFTS(this);
            ConstructP3Patterns();
            ConstructP3PartsPlaylists();
        }

        /// <summary>
        /// Lazily built shared ack packets. They are static, so every P3Seq instance returns the
        /// same message objects.
        /// </summary>
        private static SysExMessage m_GoodDataAck = null;
        private static SysExMessage m_BadDataNak = null;
        private static SysExMessage m_FirmwareAck = null;
        private static SysExMessage m_FirmwareAllOkAck = null;
        private static SysExMessage m_FirmwareBadDataNak = null;
        private static SysExMessage m_FirmwareBadCsumNak = null;


        /// <summary>
        /// Stays -1 until HandleRxedSysExPacket stores a config packet whose FromP3 flag is true.
        /// </summary>
        private int m_MemoryOsVersion = -1;
        public int MemoryOsVersion
        {
            get
            {
                return m_MemoryOsVersion;
            }
        }

        /// <summary>
        /// Setting the mode writes into the config item, so it changes the counts below and the
        /// user-to-physical mapping in SetPatternUserValues from then on.
        /// </summary>
        public P3Config.BankMode BankMode
        {
            get
            {
                return m_ConfigData.P3BankMode;
            }
            set
            {
                m_ConfigData.P3BankMode = value;
            }
        }

        /// <summary>
        /// Every mode gives 48 user patterns per track (3 x 16, 6 x 8, 12 x 4), matching the 3
        /// physical banks of 16 patterns each. Any mode value other than the two listed counts as 3
        /// banks.
        /// </summary>
        public int NumOfUserBanks
        {
            get
            {
                switch (this.BankMode)
                {
                    case P3Config.BankMode.Mode6x8:
                        return 6;
					case P3Config.BankMode.Mode12x4:
						return 12;
                    default:
                        return 3;
                }
            }
        }

        public int NumOfUserTracks
        {
            get
            {
                return 8;
            }
        }

        /// <summary>
        /// Reads the config directly rather than through BankMode; the result is the same.
        /// </summary>
        public int NumOfUserPatternsPerTrack
        {
            get
            {
                switch (m_ConfigData.P3BankMode)
                {
                    case P3Config.BankMode.Mode6x8:
                        return 8;
					case P3Config.BankMode.Mode12x4:
						return 4;
                    default:
                        return 16;
                }
            }
        }


        /// <summary>
        /// Routes a packet by its type byte to the matching stored item and returns that item, or
        /// null for an unknown type. It checks neither length nor checksum; PktLengthIsOK and
        /// P3CsumIsOK are separate calls.
        /// </summary>
        public P3BasicItem HandleRxedSysExPacket(SysExMessage p_SysEx, bool FromP3)
        {
            P3BasicItem l_P3Item = null;

            // Index 6 of the message is the type byte; the byte arrays from Utilities.SysExAsBytes
            // carry a leading 0xF0, so the same byte sits at index 7 there.
            int l_TypeId = p_SysEx[6];
            switch (l_TypeId)
            {
                case P3Config.DataType:	// P3 System Config
                    l_P3Item = StoreRxedConfig(p_SysEx);
                    // Only a config that came from the unit updates MemoryOsVersion; a config
                    // taken from another source leaves the version untouched.
                    if (FromP3)
                    {
                        m_MemoryOsVersion = ((P3Config)l_P3Item).MemoryOsVersion;
                    }
                    break;
                case P3BankFTS.DataType:	// Bank FTS
                    l_P3Item = StoreRxedBankFTS(p_SysEx);
                    break;
                case P3PartsPlaylists.DataType:	// Parts playlist
                    l_P3Item = StoreRxedPartPlaylist(p_SysEx);
                    break;
                case P3Pattern.DataType:	// Pattern
                    l_P3Item = StoreRxedPattern(p_SysEx);
                    break;
                default:
                    l_P3Item = null;
                    break;
            }
            return l_P3Item;
        }

        private P3BasicItem StoreRxedConfig(SysExMessage p_SysEx)
        {
            m_ConfigData.DataSysEx = p_SysEx;
            return m_ConfigData;
        }

        private P3BasicItem StoreRxedBankFTS(SysExMessage p_SysEx)
        {
            m_BankFTS.DataSysEx = p_SysEx;
            return m_BankFTS;
        }

        private P3BasicItem StoreRxedPartPlaylist(SysExMessage p_SysEx)
        {
            // The single id byte after the type selects the playlist slot. The slot must already
            // exist in the set, which the constructor fills for banks 0-11 and playlists 0-7.
            int l_Id = p_SysEx[7];
            P3PartsPlaylists l_P3PList = m_P3PartsPlaylistsSet[l_Id];
            l_P3PList.DataSysEx = p_SysEx;
            l_P3PList.VisualItem.Refresh();
            return l_P3PList;
        }

        private P3BasicItem StoreRxedPattern(SysExMessage p_SysEx)
        {
			// p_SysEx[7] is yyyyyxxx: yyyyy is bank, xxx is track (0-7)
			int l_Bnk = p_SysEx[7] >> 3;
			// For example, an id byte of 0x0B (binary 01011) gives bank 1 and track 3.
			int l_Trk = p_SysEx[7] & 7;
			int l_Pat = p_SysEx[8];
			
            // For bank 1, track 3, pattern 5 the key is 65536 + 768 + 5 = 66309, the same key
            // ConstructP3Patterns used for that slot.
            int l_Id = GetPatternId(l_Bnk, l_Trk, l_Pat);
            P3Pattern l_P3Patt = m_P3PatternSet[l_Id];
            l_P3Patt.DataSysEx = p_SysEx;
            l_P3Patt.VisualItem.Refresh();
            return l_P3Patt;
        }

        /// <summary>
        /// Compares the message length with a fixed size for each of the four known types; any
        /// other type is rejected.
        /// </summary>
        public static bool PktLengthIsOK(SysExMessage p_SysEx)
        {
            bool l_Rtn = false;
            int l_TypeId = p_SysEx[6];
            switch (l_TypeId)
            {
                case P3Config.DataType:	// P3 System Config
                    l_Rtn = (p_SysEx.Length == 169);
                    break;
                case P3BankFTS.DataType:	// Bank FTS
                    l_Rtn = (p_SysEx.Length == 57);
                    break;
                case P3PartsPlaylists.DataType:	// Parts playlist
                    l_Rtn = (p_SysEx.Length == 178);
                    break;
                case P3Pattern.DataType:	// Pattern
                    l_Rtn = (p_SysEx.Length == 171);
                    break;

                default:
                    l_Rtn = false;
                    break;
            }
            return l_Rtn;
        }

        // Simply sum up all the bytes provided and take the remainder of division by 0x80
        //  (no carry bit)
        public static byte CalcP3Csum(params byte[][] p_Data)
        {
            // All the arrays passed are joined and summed as one run, so splitting the data across
            // several arguments does not change the result.
            byte[] l_AllData = ArrayFuncs.ConcatByteArrays(p_Data);

            // Bytes are at most 255, so a uint sum stays exact for any packet of practical size
            // before the modulo.
            uint l_Tcsum = 0;
            foreach (byte l_Byte in l_AllData)
            {
                l_Tcsum += l_Byte;
            }
            // Example: bytes 0x7F and 0x02 sum to 129, and 129 % 128 gives a checksum of 1.
            return (byte)(l_Tcsum % 128);
        }

        /// <summary>
        /// Any exception while joining or summing, for example a null array, is reported as a
        /// mismatch rather than thrown.
        /// </summary>
        public static bool P3CsumIsOK(byte p_ExpectedChecksum, params byte[][] p_Data)
        {
            bool l_Rtn = false;
            try
            {
                l_Rtn = false;
                if (CalcP3Csum(p_Data) == p_ExpectedChecksum)
                {
                    l_Rtn = true;
                }
            }
            catch
            {
                l_Rtn = false;
            }
            return l_Rtn;
        }

        /// <summary>
        /// Splits a full packet into its type-and-id bytes, its decoded data and the received
        /// checksum, then recomputes the checksum over the first two. Any exception, such as a
        /// packet too short to index, yields false.
        /// </summary>
        public static bool P3CsumIsOK(SysExMessage p_SysEx)
        {
            bool l_Rtn = false;
            try
            {
                byte[] l_SysExAsBytes = Utilities.SysExAsBytes(p_SysEx);

                // The idx of the 1st byte of the encoded data
                int l_IdxOfEncodedData = 8;
                // Index 7 of the array is the type byte. The encoded data starts after the type
                // and id bytes: 8 for config and FTS (no id), 9 for playlists (one id), 10 for
                // patterns (two ids); an unknown type keeps 8. The data runs up to length - 3,
                // with the checksum at length - 2 and 0xF7 last.
                switch (l_SysExAsBytes[7])
                {
                    case P3Config.DataType:	// P3 System Config
                        l_IdxOfEncodedData = 8;
                        break;
                    case P3BankFTS.DataType:	// Bank FTS
                        l_IdxOfEncodedData = 8;
                        break;
                    case P3PartsPlaylists.DataType:	// Parts playlist
                        l_IdxOfEncodedData = 9;
                        break;
                    case P3Pattern.DataType:	// Pattern
                        l_IdxOfEncodedData = 10;
                        break;
                    default:
                        break;
                }

                // Length of encoded data, without checksum
                int l_UnencodedLength = l_SysExAsBytes.Length - 2 - l_IdxOfEncodedData;

                // The received checksum, found in the last byte of the array before termination
                int l_ExpectedCsumIdx = l_SysExAsBytes.Length - 2;

                // For calculating the checksum, we use the type and id bytes,
                //  but no other header bytes
                byte[] l_UnencodedData0 = ArrayFuncs.DuplicateArrayBytes(l_SysExAsBytes, 7, l_IdxOfEncodedData - 7);

                // Decode the data straight from the encoded array
                byte[] l_UnencodedData1 = P3Seq.DecodeP3Data(l_SysExAsBytes, l_IdxOfEncodedData, l_UnencodedLength);

                // Get the expected csum from the data
                byte l_ExpectedCsum = l_SysExAsBytes[l_ExpectedCsumIdx];

                // Check it
                l_Rtn = P3CsumIsOK(l_ExpectedCsum, l_UnencodedData0, l_UnencodedData1);
            }
            catch
            {
                l_Rtn = false;
            }
            return l_Rtn;
        }

        /// <summary>
        /// Turns 8-bit data into 7-bit-safe bytes: every 7 input bytes become 8 output bytes.
        /// DataSysEx in P3BasicItem uses the result as the packet body, and DecodeP3Data reverses
        /// it.
        /// </summary>
        public static byte[] EncodeP3Data(byte[] p_BytesToEncode)
        {
            // Add some additional bytes to the encode array so that
            //  it is an integral multiple of 7
            int l_SetNum = (p_BytesToEncode.Length + 6) / 7;
            // Example: 10 input bytes give 2 groups, so 14 bytes padded with 4 zeros, and 16
            // encoded bytes.
            byte[] l_UnencodedBytes = new byte[l_SetNum * 7];
            ArrayFuncs.FillArrayWithByte(ref l_UnencodedBytes, 0);
            ArrayFuncs.CopyArrayBytes(p_BytesToEncode, ref l_UnencodedBytes);

            // Make an array to hold the encoded data
            byte[] l_EncodedBytes = new byte[l_SetNum * 8];

            // For every group of 7 bytes, the 7 LSBs of each byte are written
            //  sequentially to the encoded array, and the MSBs are packed
            //  together into an 8th byte following the group.
            int l_BatchStartIdx = 0, l_EncodedArrayIdx = 0;
            byte l_PackedBits = 0;
            for (int l_BatchIdx = 0; l_BatchIdx < l_SetNum; l_BatchIdx++)
            {
                for (int l_Idx = 0; l_Idx < 7; l_Idx++)
                {
                    l_EncodedBytes[l_EncodedArrayIdx++] = (byte)(l_UnencodedBytes[l_BatchStartIdx] & 0x7f);
                    // The first byte of a group ends up in bit 6 of the packed byte and the
                    // seventh in bit 0. For a group of 0x80, five zeros and 0x81, the output is
                    // 00, 00, 00, 00, 00, 00, 01 and then 0x41.
                    l_PackedBits = (byte)((l_PackedBits << 1) | (l_UnencodedBytes[l_BatchStartIdx] >> 7));
                    l_BatchStartIdx++;
                }
                // The accumulator is cleared after each group so bits do not carry into the next
                // packed byte.
                l_EncodedBytes[l_EncodedArrayIdx++] = l_PackedBits;
                l_PackedBits = 0;
            }
            return l_EncodedBytes;
        }


        /// <summary>
        /// Decodes the whole array from its start; see the overload below for the group rules.
        /// </summary>
        public static byte[] DecodeP3Data(byte[] p_BytesToDecode)
        {
            // Overloaded, just calls the one below
            return DecodeP3Data(p_BytesToDecode, 0, p_BytesToDecode.Length);
        }

        /// <summary>
        /// The output length is always a multiple of 7, so decoding an encoded array gives back the
        /// input rounded up to a multiple of 7, with zero padding at the end.
        /// </summary>
        public static byte[] DecodeP3Data(byte[] p_BytesToDecode, int p_StartIdx, int p_Length)
        {
            // Every complete group of 8 encoded bytes decodes to 7 bytes,
            //  any remainder is ignored
            int l_SetNum = p_Length / 8;
            // Example: 16 encoded bytes make 2 groups and 14 decoded bytes; 17 bytes would still
            // give 14, the extra byte being skipped.
            int l_ActualLength = l_SetNum * 7;
            byte[] l_UnencodedBytes = new byte[l_ActualLength];

            // Run through the encoding to restore the original bytes
            int l_BatchStartIdx = p_StartIdx, l_DecodedArrayIdx = 0;
            byte l_PackedBit = 0, l_PackedBits = 0;
            for (int l_BatchIdx = 0; l_BatchIdx < l_SetNum; l_BatchIdx++)
            {
                // Save the packed bits, we need them in the packet sequence
                //  restore each bit so we can restore the MSB of the original bytes
                l_PackedBits = p_BytesToDecode[l_BatchStartIdx + 7];

                for (int l_Idx = 0; l_Idx < 7; l_Idx++)
                {
                    // Shifting left first brings bit 6 to bit 7, so the first data byte of the
                    // group gets the packed byte's bit 6, matching the order EncodeP3Data wrote
                    // them in.
                    l_PackedBits <<= 1;
                    l_PackedBit = (byte)(l_PackedBits & 0x80);
                    // Adding 0x80 restores the high bit because each encoded data byte holds only
                    // its low 7 bits.
                    l_UnencodedBytes[l_DecodedArrayIdx++] = (byte)(p_BytesToDecode[l_BatchStartIdx++] + l_PackedBit);
                }
                // Skips the packed byte so the next group starts at its first data byte.
                l_BatchStartIdx++;
            }
            return l_UnencodedBytes;
        }


        // The ack messages are ALWAYS the same, so can be static properties
        public static SysExMessage FirmwareAck()
        {
            // A firmware reply is only the manufacturer id, one type byte and 0xF7, with no 0 'P'
            // '3' header. The same layout is used by the other three firmware packets below.
            if (m_FirmwareAck == null)
            {
                byte[] l_Pkt = new byte[5];
                l_Pkt[0] = Consts.Instance.ManufacturerId[0];
                l_Pkt[1] = Consts.Instance.ManufacturerId[1];
                l_Pkt[2] = Consts.Instance.ManufacturerId[2];
                l_Pkt[3] = TypeAck;
                l_Pkt[4] = 0xF7;

                m_FirmwareAck = new SysExMessage(SysExType.Start, l_Pkt);
            }
            return m_FirmwareAck;
        }

        /// <summary>
        /// Checks the id, the ack type at index 3 and the terminator at index 4; an index past the
        /// end of a short message is caught and reported as false.
        /// </summary>
        public static Boolean IsFirmwareAck(SysExMessage p_SysEx)
        {
            try
            {
                // The id check can rewrite the message's first three bytes; see
                // IsEvvalioSysExPacket.
                return IsEvvalioSysExPacket(p_SysEx) &&
                    (p_SysEx[3] == TypeAck) &&
                    (p_SysEx[4] == 0xF7);
            }
            catch
            {
                return (false);
            }
        }


        public static SysExMessage FirmwareAllOkAck()
        {
            if (m_FirmwareAllOkAck == null)
            {
                byte[] l_Pkt = new byte[5];
                l_Pkt[0] = Consts.Instance.ManufacturerId[0];
                l_Pkt[1] = Consts.Instance.ManufacturerId[1];
                l_Pkt[2] = Consts.Instance.ManufacturerId[2];
                l_Pkt[3] = TypeAllOK;
                l_Pkt[4] = 0xF7;

                m_FirmwareAllOkAck = new SysExMessage(SysExType.Start, l_Pkt);
            }
            return m_FirmwareAllOkAck;
        }

        public static Boolean IsFirmwareAllOkAck(SysExMessage p_SysEx)
        {
            try
            {
                return IsEvvalioSysExPacket(p_SysEx) &&
                    (p_SysEx[3] == TypeAllOK) &&
                    (p_SysEx[4] == 0xF7);
            }
            catch
            {
                return (false);
            }
        }


        public static SysExMessage FirmwareBadDataNak()
        {
            if (m_FirmwareBadDataNak == null)
            {
                byte[] l_Pkt = new byte[5];
                l_Pkt[0] = Consts.Instance.ManufacturerId[0];
                l_Pkt[1] = Consts.Instance.ManufacturerId[1];
                l_Pkt[2] = Consts.Instance.ManufacturerId[2];
                l_Pkt[3] = TypeBadData;
                l_Pkt[4] = 0xF7;

                m_FirmwareBadDataNak = new SysExMessage(SysExType.Start, l_Pkt);
            }
            return m_FirmwareBadDataNak;
        }

        public static Boolean IsFirmwareBadDataNak(SysExMessage p_SysEx)
        {
            try
            {
                return IsEvvalioSysExPacket(p_SysEx) &&
                    (p_SysEx[3] == TypeBadData) &&
                    (p_SysEx[4] == 0xF7);
            }
            catch
            {
                return (false);
            }
        }



        public static SysExMessage FirmwareBadCsumNak()
        {
            if (m_FirmwareBadCsumNak == null)
            {
                byte[] l_Pkt = new byte[5];
                l_Pkt[0] = Consts.Instance.ManufacturerId[0];
                l_Pkt[1] = Consts.Instance.ManufacturerId[1];
                l_Pkt[2] = Consts.Instance.ManufacturerId[2];
                l_Pkt[3] = TypeBadCsum;
                l_Pkt[4] = 0xF7;

                m_FirmwareBadCsumNak = new SysExMessage(SysExType.Start, l_Pkt);
            }
            return m_FirmwareBadCsumNak;
        }

        public static Boolean IsFirmwareBadCsumNak(SysExMessage p_SysEx)
        {
            try
            {
                return IsEvvalioSysExPacket(p_SysEx) &&
                    (p_SysEx[3] == TypeBadCsum) &&
                    (p_SysEx[4] == 0xF7);
            }
            catch
            {
                return (false);
            }
        }



        /// <summary>
        /// Unlike the firmware acks, the data-level ack carries the 0 'P' '3' header, so its type
        /// byte moves to index 6 and 0xF7 to index 7.
        /// </summary>
        public static SysExMessage GoodDataAck()
        {
            if (m_GoodDataAck == null)
            {
                byte[] l_Pkt = new byte[8];
                l_Pkt[0] = Consts.Instance.ManufacturerId[0];
                l_Pkt[1] = Consts.Instance.ManufacturerId[1];
                l_Pkt[2] = Consts.Instance.ManufacturerId[2];
                l_Pkt[3] = 0;	
                l_Pkt[4] = 0x50;	// 'P'
                l_Pkt[5] = 0x33;	// '3'
                l_Pkt[6] = TypeAck;
                l_Pkt[7] = 0xF7;

                m_GoodDataAck = new SysExMessage(SysExType.Start, l_Pkt);
            }
            return m_GoodDataAck;
        }



        public static Boolean IsGoodDataAck(SysExMessage p_SysEx)
        {
            try
            {
                // IsP3SysExPacket checks the header bytes at indices 3 to 5 before the type and
                // terminator are compared.
                return (IsP3SysExPacket(p_SysEx) &&
                    (p_SysEx[6] == TypeAck) &&
                    (p_SysEx[7] == 0xF7));
            }
            catch
            {
                return (false);
            }
        }

        public static SysExMessage BadDataNak()
        {
            if (m_BadDataNak == null)
            {
                byte[] l_Pkt = new byte[8];
                l_Pkt[0] = Consts.Instance.ManufacturerId[0];
                l_Pkt[1] = Consts.Instance.ManufacturerId[1];
                l_Pkt[2] = Consts.Instance.ManufacturerId[2];
                l_Pkt[3] = 0;	
                l_Pkt[4] = 0x50;	// 'P'
                l_Pkt[5] = 0x33;	// '3'
                l_Pkt[6] = TypeBadData;
                l_Pkt[7] = 0xF7;

                m_BadDataNak = new SysExMessage(SysExType.Start, l_Pkt);
            }
            return m_BadDataNak;
        }

        public static Boolean IsBadDataNak(SysExMessage p_SysEx)
        {
            try
            {
                return (IsP3SysExPacket(p_SysEx) &&
                    (p_SysEx[6] == TypeBadData) &&
                    (p_SysEx[7] == 0xF7));
            }
            catch
            {
                return (false);
            }
        }

        /// <summary>
        /// Accepts a message that starts with the configured manufacturer id or with either of two
        /// other fixed three-byte prefixes.
        /// </summary>
        public static Boolean IsEvvalioSysExPacket(SysExMessage p_SysEx)
        {
            Boolean l_Rtn = false;
            try
            {
                if ((p_SysEx[0] == Consts.Instance.ManufacturerId[0]) &&
                   (p_SysEx[1] == Consts.Instance.ManufacturerId[1]) &&
                    (p_SysEx[2] == Consts.Instance.ManufacturerId[2]))
                {
                    l_Rtn = true;
                }
                else if ((p_SysEx[0] == 0x00) && (p_SysEx[1] == 0x20) && (p_SysEx[2] == 0x5f))
                {
                    // A message matched on one of the other prefixes is changed in place to carry
                    // the configured id, so every check and copy after this sees the configured
                    // id.
                    p_SysEx[0] = Consts.Instance.ManufacturerId[0];
                    p_SysEx[1] = Consts.Instance.ManufacturerId[1];
                    p_SysEx[2] = Consts.Instance.ManufacturerId[2];
                    l_Rtn = true;
                }
                else if ((p_SysEx[0] == 0x43) && (p_SysEx[1] == 0x4a) && (p_SysEx[2] == 0x46))
                {
                    p_SysEx[0] = Consts.Instance.ManufacturerId[0];
                    p_SysEx[1] = Consts.Instance.ManufacturerId[1];
                    p_SysEx[2] = Consts.Instance.ManufacturerId[2];
                    l_Rtn = true;
                }
                else
                {
                    l_Rtn = false;
                }
            }
            catch
            {
                l_Rtn = false;
            }
            return l_Rtn;
        }

        /// <summary>
        /// Requires the manufacturer id, then 0, 'P', '3' at indices 3 to 5. The id check runs
        /// first and may rewrite the first three bytes.
        /// </summary>
        public static Boolean IsP3SysExPacket(SysExMessage p_SysEx)
        {
            Boolean l_Rtn = false;
            try
            {
                if (IsEvvalioSysExPacket(p_SysEx) &&
                    (p_SysEx[3] == 0) &&
                    (p_SysEx[4] == 0x50) &&
                    (p_SysEx[5] == 0x33))
                {
                    l_Rtn = true;
                }
                else
                {
                    l_Rtn = false;
                }
            }
            catch
            {
                l_Rtn = false;
            }
            return l_Rtn;
        }


        /// <summary>
        /// Pairs a received packet with the request that was sent. Both are turned into byte
        /// arrays, so index 7 is the type and index 8 onward are the id bytes.
        /// </summary>
        public static Boolean IsMatchingResponse(SysExMessage p_SysExTxed, SysExMessage p_SysExRxed)
        {
            Boolean l_Rtn = false;
            if (IsP3SysExPacket(p_SysExRxed))
            {
                byte[] l_SysExTxed = Utilities.SysExAsBytes(p_SysExTxed);
                byte[] l_SysExRxed = Utilities.SysExAsBytes(p_SysExRxed);

                // Number of id bytes following the request type
                int l_IdLength = 0;
                // An unlisted request type keeps an id length of 0, so a matching type alone is
                // enough.
                switch (l_SysExTxed[7])
                {
                    case P3Config.DataTypeRqst:	// Config request
                        l_IdLength = 0;
                        break;
                    case P3BankFTS.DataTypeRqst:	// Bank FTS request
                        l_IdLength = 0;
                        break;
                    case P3PartsPlaylists.DataTypeRqst:	// Parts playlist request
                        l_IdLength = 1;
                        break;
                    case P3Pattern.DataTypeRqst:	// Pattern request
                        l_IdLength = 2;
                        break;
                }
                // A data type is 0x20 below its request type, the same offset DataSysEx in
                // P3BasicItem subtracts when it builds a packet from a request.
                if (l_SysExTxed[7] == l_SysExRxed[7] + 32)
                {
                    // For a pattern request both id bytes, bank-and-track and pattern, must be
                    // equal; for a playlist the single id byte must be equal.
                    l_Rtn = (l_IdLength == 0) |
                        ArrayFuncs.ArrayBytesAreEqual(l_SysExTxed, l_SysExRxed, 8, l_IdLength);
                }
            }
            return l_Rtn;
        }

        /// <summary>
        /// Creates all 12 x 8 = 96 playlist slots, whatever the bank mode, so a packet for any of
        /// them finds an object to fill.
        /// </summary>
        private void ConstructP3PartsPlaylists()
        {
            for (int l_Bank = 0; l_Bank < 12; l_Bank++)
            {
                for (int l_Playlist = 0; l_Playlist < 8; l_Playlist++)
                {
                    P3PartsPlaylists l_P3PList = new P3PartsPlaylists(this, l_Bank, l_Playlist);
                    int l_Id = P3PartsPlaylists.GetPartsPlayListId(l_Bank, l_Playlist);
                    m_P3PartsPlaylistsSet.Add(l_Id, l_P3PList);
                }
            }
        }

        /// <summary>
        /// Creates 3 x 8 x 16 = 384 pattern slots at physical positions. User positions only pick
        /// among these through SetPatternUserValues.
        /// </summary>
        private void ConstructP3Patterns()
        {
            for (int l_Bank = 0; l_Bank < 3; l_Bank++)
            {
                for (int l_Track = 0; l_Track < 8; l_Track++)
                {
                    for (int l_Pattern = 0; l_Pattern < 16; l_Pattern++)
                    {
                        P3Pattern l_P3Patt = new P3Pattern(this, l_Bank, l_Track, l_Pattern);
						int l_Id = GetPatternId(l_Bank, l_Track, l_Pattern);
                        m_P3PatternSet.Add(l_Id, l_P3Patt);
                    }
                }
            }
        }


        // Config values
        public P3Config GetConfig()
        {
            return m_ConfigData;
        }

        // Rx'ed bank FTS display values
        public P3BankFTS GetBankFTS()
        {
            return m_BankFTS;
        }

        // Rx'ed part, playlist values
        public P3PartsPlaylists GetUserPartsPlayList(int p_PartsPlayListId)
        {
            return m_P3PartsPlaylistsSet[p_PartsPlayListId];
        }

        public P3PartsPlaylists GetUserPartsPlayList(int p_UserBank, int p_UserId)
        {
            int l_Id = P3PartsPlaylists.GetPartsPlayListId(p_UserBank, p_UserId);
            return GetUserPartsPlayList(l_Id);
        }

        /// <summary>
        /// With restriction on, keeps only items whose UBank is below the bank count of the current
        /// mode; a mode value outside the three cases adds nothing. Without restriction the set's
        /// values are returned as they are.
        /// </summary>
        public ArrayList GetAllPartsPlaylists(bool p_BankModeRestricted)
        {
            ArrayList l_Rtn;
            ArrayList l_AllValues = new ArrayList(m_P3PartsPlaylistsSet.Values);

            if (p_BankModeRestricted)
            {
                l_Rtn = new ArrayList();
                foreach (P3BasicItem l_Itm in l_AllValues)
                {
                    switch (this.BankMode)
                    {
                        case P3Config.BankMode.Mode3x16:
                            if (l_Itm.UBank < 3)
                            {
                                l_Rtn.Add(l_Itm);
                            }
                            break;
                        case P3Config.BankMode.Mode6x8:
                            if (l_Itm.UBank < 6)
                            {
                                l_Rtn.Add(l_Itm);
                            }
                            break;
						case P3Config.BankMode.Mode12x4:
							if (l_Itm.UBank < 12)
							{
								l_Rtn.Add(l_Itm);
							}
							break;
                    }
                }
            }
            else
            {
                l_Rtn = l_AllValues;
            }
            return l_Rtn;
        }

        /// <summary>
        /// Filters the unrestricted list, so a bank number above the current mode's count can still
        /// return items.
        /// </summary>
        public ArrayList GetAllUBankPartsPlaylists(int p_UBank)
        {
            ArrayList l_Rtn = new ArrayList();
            ArrayList l_AllValues = GetAllPartsPlaylists(false);

            foreach (P3BasicItem l_Itm in l_AllValues)
            {
                if (l_Itm.UBank == p_UBank)
                {
                    l_Rtn.Add(l_Itm);
                }
            }
            return l_Rtn;
        }



        // Rx'ed pattern values
        public ArrayList GetAllPatterns()
        {
            // Each call makes a new list, so callers may change it without touching the set.
            return new ArrayList(m_P3PatternSet.Values);
        }

        /// <summary>
        /// Selects by the UBank each pattern reports, which depends on the user values last given
        /// to it through SetPatternUserValues.
        /// </summary>
        public ArrayList GetAllUBankPatterns(int p_UBank)
        {
            ArrayList l_Rtn = new ArrayList();
            ArrayList l_AllValues = GetAllPatterns();

            foreach (P3BasicItem l_Itm in l_AllValues)
            {
                if (l_Itm.UBank == p_UBank)
                {
                    l_Rtn.Add(l_Itm);
                }
            }
            return l_Rtn;
        }

        public ArrayList GetAllUTrackPatterns(int p_UBank, int p_UTrack)
        {
            ArrayList l_Rtn = new ArrayList();
            ArrayList l_AllValues = GetAllPatterns();

            foreach (P3BasicItem l_Itm in l_AllValues)
            {
                if ((l_Itm.UBank == p_UBank) && (l_Itm.UTrack == p_UTrack))
                {
                    l_Rtn.Add(l_Itm);
                }
            }
            return l_Rtn;
        }


        /// <summary>
        /// Packs bank into bits 16 and up, track into bits 8-15 and pattern into bits 0-7. Keys
        /// stay distinct while track and pattern are below 256. Example: (2, 7, 15) gives 131072 +
        /// 1792 + 15 = 132879.
        /// </summary>
        public static int GetPatternId(int p_PBank, int p_Track, int p_Pattern)
        {
            return (p_PBank << 16) + (p_Track << 8) + p_Pattern;
        }

        public P3Pattern GetPhysicalPattern(int p_PatternId)
        {
            return m_P3PatternSet[p_PatternId];
        }

        /// <summary>
        /// Maps a user bank, track and pattern to one of the 384 physical slots, records the user
        /// numbers on that pattern and returns it.
        /// </summary>
        public P3Pattern SetPatternUserValues(int p_UserBank, int p_UserTrack, int p_UserPattern)
        {
            int l_PBank = 0, l_PBankOffset = 0;
            // Consecutive user banks cycle through the three physical banks.
            l_PBank = p_UserBank % 3;
            switch (m_ConfigData.P3BankMode)
            {
                case P3Config.BankMode.Mode6x8:
                    // In 6x8 mode user banks 0-2 use physical patterns 0-7 and banks 3-5 use 8-15.
                    // Example: user bank 4, pattern 5 gives physical bank 1 and offset ((4 / 3) <<
                    // 3) & 8 = 8, so physical pattern 13.
                    l_PBankOffset = ((p_UserBank / 3) << 3) & 0x00000008;
                    break;
				case P3Config.BankMode.Mode12x4:
					// In 12x4 mode each group of three user banks takes the next 4 physical
					// patterns. Example: user bank 10, pattern 2 gives physical bank 1 and offset
					// (3 << 2) & 12 = 12, so physical pattern 14; user bank 7 would use offset 8.
					l_PBankOffset = ((p_UserBank / 3) << 2) & 0x0000000c;
					break;
                default:
                    l_PBankOffset = 0;
                    break;
            }
            // In 3x16 mode the offset is 0, so user bank, track and pattern equal the physical
            // ones.
            int l_PatternId = P3Seq.GetPatternId(l_PBank, p_UserTrack, p_UserPattern + l_PBankOffset);
            P3Pattern l_P3Pattern = m_P3PatternSet[l_PatternId];
            // The user values are stored on the shared pattern object, so the per-bank pattern
            // lists and the pasting checks that read UBank, UTrack and UPattern see these numbers
            // until the next call for that slot.
            l_P3Pattern.UBank = p_UserBank;
            l_P3Pattern.UTrack = p_UserTrack;
            l_P3Pattern.UPattern = p_UserPattern;

            return l_P3Pattern;
        }
    }
}
