/*
 * Wraps one sequencer pattern's decoded data bytes, held by the P3BasicItem base as
 * DecodedDataBytes, and exposes its fields as properties that read and write bit fields at fixed
 * offsets. Accumulator settings exist in two layouts: an older one packed into bytes 40–47 and a
 * newer one in bytes 134–137. Getters prefer the newer layout when HasNewAccumulatorConfig reports
 * it populated, and setters always write both layouts so either reader sees the same value.
 * Reading HasNewAccumulatorConfig can itself migrate the old layout into the new one. Other
 * members build a cached sysex request, save and load a text PP3 file, decide paste compatibility,
 * and rewrite aux step bytes in place by table lookup or arithmetic.
 */
using System;
using System.IO;
using Multimedia.Midi;
using P3Tools.Misc;

namespace P3Tools.P3
{
    /// <summary>
    /// Pattern item whose properties work directly on the base's DecodedDataBytes, so that array
    /// must be assigned, and be at least 138 bytes long, before any byte-backed property is used;
    /// the highest offset touched is 137.
    /// </summary>
    [Serializable()]
	public class P3Pattern : P3BasicItem
	{
        public const byte DataType = 0x01;
        /// <summary>
        /// Request type byte, placed at index 6 of the message that RqstSysEx builds.
        /// </summary>
        public const byte DataTypeRqst = 0x21;
        /// <summary>
        /// Item type code handed to the base constructor.
        /// </summary>
        private const byte INTERNAL_ITEM_TYPE = 0x1E;

        //these values here exist for compatibility with regular P3 code
        private const int DLOS_PATTERN_NOTE_START   = 0;
        /// <summary>
        /// Each per-step row is 16 bytes, one per step: notes at 0–15, velocities at 16–31, lengths
        /// at 32–47 and status at 48–63.
        /// </summary>
        private const int DLOS_PATTERN_VELOCITY_START = 16;
        private const int DLOS_PATTERN_LENGTH_START = 32;
        private const int DLOS_PATTERN_STATUS_START = 48;
        /// <summary>
        /// Older layout: each 7-bit limit is split over two bytes, with its top three bits under
        /// mask 0x70 of the _1 byte and its low four bits in the high nibble of the _2 byte. These
        /// bytes lie inside the 16 bytes from DLOS_PATTERN_LENGTH_START, so every access goes
        /// through a bit mask.
        /// </summary>
        private const int DLOS_NOTE_ACC_LIMIT_1     = 40;
        private const int DLOS_NOTE_ACC_LIMIT_2     = 41;
        private const int DLOS_VELOCITY_ACC_LIMIT_1 = 42;
        private const int DLOS_VELOCITY_ACC_LIMIT_2 = 43;
        private const int DLOS_AUXD_ACC_LIMIT_1     = 44;
        private const int DLOS_AUXD_ACC_LIMIT_2     = 45;
        /// <summary>
        /// Aux rows of 16 step bytes each; bit 0x80 of a step byte marks a step that carries an
        /// event, as the HasAux and Translate methods test.
        /// </summary>
        private const int DLOS_AUXA_START           = 64;
        private const int DLOS_AUXB_START           = 80;
        private const int DLOS_AUXC_START           = 96;
        private const int DLOS_AUXD_START           = 112;
        
        /// <summary>
        /// Several offsets are shared and told apart only by mask. Byte 47 holds note limit
        /// behaviour in 0x30 and velocity limit behaviour in 0xC0, and the result behaviour bytes
        /// 40, 42 and 44 are the _1 limit bytes, using bit 0x80 above the 0x70 limit field.
        /// </summary>
        private const int DLOS_NOTE_ACC_LIMIT_BEHAVE = 47;
        private const int DLOS_NOTE_ACC_RESULT_BEHAVE = 40;
        private const int DLOS_VELOCITY_ACC_LIMIT_BEHAVE = 47;
        private const int DLOS_VELOCITY_ACC_RESULT_BEHAVE = 42;
        private const int DLOS_AUXD_ACC_LIMIT_BEHAVE = 46;
        private const int DLOS_AUXD_ACC_RESULT_BEHAVE = 44;

        /// <summary>
        /// Old-layout byte 46 holds AuxD limit behaviour in 0x30, the AuxD disconnect flag in 0x40
        /// and the inverted reset-on-select flag in 0x80.
        /// </summary>
        private const int DLOS_ACC_CONFIG = 46;


        //these values are new for D3000
        private const int DLOS_TIMEBASE     = 128;
        /// <summary>
        /// Byte 128 is shared: Timebase uses its high nibble and LastStep its low nibble, so
        /// LastStep ranges from 0 to 15.
        /// </summary>
        private const int DLOS_PATTERN_LAST_STEP = 128;
        /// <summary>
        /// Per-aux header bytes use bit 0x80 as the event flag and the low seven bits as the value.
        /// The Translate methods also read the whole byte as a type code.
        /// </summary>
        private const int DLOS_AUXA         = 129;
        private const int DLOS_AUXB         = 130;
        private const int DLOS_AUXC         = 131;
        private const int DLOS_AUXD         = 132;
        private const int DLOS_DIRECTION    = 133;

        /// <summary>
        /// Newer layout: bytes 134–136 each hold a 7-bit limit, with the result behaviour in bit
        /// 0x80. Byte 137 packs note, velocity and AuxD limit behaviour in bits 0–1, 2–3 and 4–5,
        /// the disconnect flag in 0x40 and the inverted reset flag in 0x80. If all four bytes are
        /// zero, the layout counts as unset.
        /// </summary>
        private const int DLOS_NEW_ACC_NOTE_CONFIG        = 134;
        private const int DLOS_NEW_ACC_VELOCITY_CONFIG    = 135;
        private const int DLOS_NEW_ACC_AUXD_CONFIG        = 136;
        private const int DLOS_NEW_ACC_STATUS_CONFIG      = 137;

        /// <summary>
        /// Aux type codes whose event steps TranslateNoteAbsAux rescales.
        /// </summary>
        private const byte AUX_NOTE_ABS         = 178;
        private const byte AUX_NOTE_ABS_xF         = 180;

        /// <summary>
        /// The numeric values 0–3 are exactly the two-bit codes stored in the pattern. Setters
        /// therefore cast the enum straight to a byte, and getters map the codes back with a
        /// switch.
        /// </summary>
        public enum LimitBehaviour{ReturnToZero, Clip, ReverseToZero, ReverseBiPolar};
        /// <summary>
        /// Clip is 0 and Wrap is 1, matching the single 0x80 bit that the result behaviour
        /// accessors read and write.
        /// </summary>
        public enum ResultBehaviour{Clip, Wrap};//This is in the order it is stored in the P3, with the new P3000 ordering of accumulators



        /// <summary>
        /// Passes the fixed item type and the bank, track and pattern position to the base. No
        /// pattern bytes are set here, so DecodedDataBytes must be assigned before the byte-backed
        /// properties are read.
        /// </summary>
        public P3Pattern(P3Seq p_P3Seq, int p_PBank, int p_PTrack, int p_PPattern)
            :base(p_P3Seq, INTERNAL_ITEM_TYPE, p_PBank, p_PTrack, p_PPattern)
		{
    	}

        /// <summary>
        /// While true, HasNewAccumulatorConfig reports false without looking at any bytes.
        /// CopyOldAccConfigToNew sets it so that its getters read the old layout and the migration
        /// cannot recurse.
        /// </summary>
        private bool mIgnoreNewAccConfig = false;

        #region P3BasicItem specific Methods
        /// <summary>
        /// Plain backing stores for the U position properties, starting at zero; IsPastableIntoThis
        /// compares them.
        /// </summary>
        private int m_UBank = 0;
        private int m_UTrack = 0;
        private int m_UPattern = 0;

        public override int UBank
        {
            get { return m_UBank; }
            set { m_UBank = value; }
        }

        public override int UTrack
        {
            get { return m_UTrack; }
            set { m_UTrack = value; }
        }

        public override int UPattern
        {
            get { return m_UPattern; }
            set { m_UPattern = value; }
        }

        public override int IdLength
        {
            get{return 2;}
        }

        /// <summary>
        /// Built on first read, when the base value is null, and cached in the base property; later
        /// reads return that same message.
        /// </summary>
        public override SysExMessage RqstSysEx
        {
            get
            {
                if (base.RqstSysEx == null)
                {
                    // Byte 7 packs bank and track as (PBank<<3)+PTrack, so bank 2, track 5 gives
                    // 21. PTrack must stay below 8 for the two to remain separable. The trailing
                    // 0xF7 is the MIDI end-of-sysex byte.
                    byte[] bytesToEncode = new byte[10]{
                        Consts.Instance.ManufacturerId[0],
                        Consts.Instance.ManufacturerId[1],
                        Consts.Instance.ManufacturerId[2],
                        0x00,
                        0x50,	// 'P'
                        0x33,	// '3'
                        DataTypeRqst,
                        (byte)((PBank<<3)+PTrack),
                        (byte)PPattern,
                        0xF7
                    };
                    base.RqstSysEx = new SysExMessage(SysExType.Start, bytesToEncode);
                }

                return base.RqstSysEx;
            }
        }

        /// <summary>
        /// Builds a summary such as "NAc : Bass". N appears when any step has a note, followed by
        /// one letter per aux row that has events: upper case if that aux's header event flag is
        /// set, lower case if not. An empty name shows as *. Returns "" when there is no data
        /// sysex, before any byte is read.
        /// </summary>
        public override string Label
        {
            get
            {
                if (m_DataSysEx == null) return "";
                string tags = "";
                if (HasNotes) tags = "N";
                if (HasAuxA) tags += ((AuxAIsEvent) ? "A" : "a" );
                if (HasAuxB) tags += ((AuxBIsEvent) ? "B" : "b" );
                if (HasAuxC) tags += ((AuxCIsEvent) ? "C" : "c" );
                if (HasAuxD) tags += ((AuxDIsEvent) ? "D" : "d" );
                tags = tags.Trim();
                if (tags != "")
                {
                    if (Name == "") return string.Format("{0} : *", tags);
                    return string.Format("{0} : {1}", tags, Name);
                }
                else
                    if (Name == "") return "*";
                    else return Name;
            }
        }


        /// <summary>
        /// The new model writes the pattern without sysex
        /// </summary>
        /// <param name="p_FilePath"></param>
        public void WriteToPP3File(string p_FilePath)
        {
            // Writes two lines, the name and then the bytes as text, and writes nothing when there
            // is no decoded data. ReadFromPP3File reads such lines back in pairs.
            if (DecodedDataBytes != null)
            {
                Utilities.AppendStringToPP3File(p_FilePath, Name);
                Utilities.AppendStringToPP3File(p_FilePath, Utilities.BytesAsString(DecodedDataBytes));
            }
        }

        /// <summary>
        /// Expects a first line that is a comma-separated header with the format version in its
        /// second field. Only "1.00" (compared case-insensitively) is accepted; any other version
        /// throws. An empty path does nothing.
        /// </summary>
        public void ReadFromPP3File(string loadfile)
        {
            if (loadfile != "")
            {
                using (System.IO.StreamReader sr = new StreamReader(loadfile))
                {
                    String l = sr.ReadLine();
                    string[] l_header = l.Split(',');
                    string fileVersion = l_header[1].ToLower();
                    string cName = null;
                    string cBytesAsString = null;

                    switch (fileVersion)
                    {
                        case "1.00":
                            // Reads name/bytes line pairs until the end of the file. Each valid
                            // pair overwrites Name and DecodedDataBytes, so the last pair in the
                            // file wins, and a final name with no bytes line after it is ignored.
                            while ((cName = sr.ReadLine()) != null)
                            {
                                if ((cBytesAsString = sr.ReadLine()) != null)
                                {
                                    byte[] cDecodedDataBytes = Utilities.StringAsBytes(cBytesAsString);
                                    // A bytes line that StringAsBytes turns into null aborts the
                                    // load with an exception; pairs applied before it stay
                                    // applied.
                                    if (cDecodedDataBytes != null)
                                    {
                                        Name = cName;
                                        DecodedDataBytes = cDecodedDataBytes;
                                    }
                                    else throw new Exception("Invalid Pattern Bytes");
                                }
                            }
                            break;
                        default:
                            throw new Exception("Version Unknown");
                    }
                    
                    sr.Close();
                }
            }
        }



        #endregion

        #region Paste methods

        /// <summary>
        /// Pasting requires the same item type, the same UPattern and data on the copied item.
        /// After that, Pattern and Track copies always succeed, Bank copies also need the same
        /// UTrack, and All copies need the same UTrack and UBank. Any other copy type gives false.
        /// </summary>
        public override bool IsPastableIntoThis(P3BasicItem p_CopiedItem, Consts.CopyTypeEnum p_CopyType)
        {
            bool ret = false;
            if (TypeId == p_CopiedItem.TypeId &&
                UPattern == p_CopiedItem.UPattern &&
                p_CopiedItem.DataSysEx != null)
            {
                switch (p_CopyType)
                {
                    case Consts.CopyTypeEnum.Pattern :      //Paste "X" pattern -> "X"
                        ret = true;
                        break;
                    case Consts.CopyTypeEnum.Track :        //Paste "X" pattern -> any "X"
                        ret = true;
                        break;
                    case Consts.CopyTypeEnum.Bank :         //If UTrack is the same, then yes
                        if (UTrack != p_CopiedItem.UTrack) break;
                        ret = true;
                        break;
                    case Consts.CopyTypeEnum.All :          //Paste "X" pattern -> any "X"
                        if (UTrack == p_CopiedItem.UTrack
                            && UBank == p_CopiedItem.UBank)
                            ret = true;
                        break;
                }
            }
            return ret;
        }

        #endregion

        /// <summary>
        /// This is used for the D3 style patterns, where selecting a new pattern
        /// change the accumulator state. Otherwise, a pattern retains its state
        /// across selects.
        /// </summary>
        public bool ResetOnPatternSelect
        {
            // Stored inverted: the pattern resets on select when bit 0x80 is clear. The getter
            // reads whichever layout is active.
            get { 
                if (HasNewAccumulatorConfig)
                    return !Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_NEW_ACC_STATUS_CONFIG], 
                            0x80);
                return !Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_ACC_CONFIG], 
                            0x80);
            }
            // Writes both layouts regardless of which is active, so the setting survives a later
            // migration.
            set {
                if (value)
                {
                    DecodedDataBytes[DLOS_NEW_ACC_STATUS_CONFIG] = Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_NEW_ACC_STATUS_CONFIG],0x80);
                    DecodedDataBytes[DLOS_ACC_CONFIG] = Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_ACC_CONFIG], 0x80);
                }
                else
                {
                    DecodedDataBytes[DLOS_NEW_ACC_STATUS_CONFIG] = Utilities.SetBitsInByte(DecodedDataBytes[DLOS_NEW_ACC_STATUS_CONFIG], 0x80);
                    DecodedDataBytes[DLOS_ACC_CONFIG] = Utilities.SetBitsInByte(DecodedDataBytes[DLOS_ACC_CONFIG],0x80);
                }
            }
        }


        /// <summary>
        /// Bit 0x40 of the active status byte; the setter sets or clears it in both layouts.
        /// </summary>
        public bool AuxDAccDisconnect
        {
            get {
                if (HasNewAccumulatorConfig)
                    return Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_NEW_ACC_STATUS_CONFIG], 
                            0x40);
                return Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_ACC_CONFIG], 
                            0x40);
            }
            set
            {
                if (value)
                {
                    DecodedDataBytes[DLOS_NEW_ACC_STATUS_CONFIG] = Utilities.SetBitsInByte(DecodedDataBytes[DLOS_NEW_ACC_STATUS_CONFIG],
                        0x40);
                    DecodedDataBytes[DLOS_ACC_CONFIG] = Utilities.SetBitsInByte(DecodedDataBytes[DLOS_ACC_CONFIG],
                        0x40);
                }
                else
                {
                    DecodedDataBytes[DLOS_NEW_ACC_STATUS_CONFIG] = Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_NEW_ACC_STATUS_CONFIG],
                        0x40);
                    DecodedDataBytes[DLOS_ACC_CONFIG] = Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_ACC_CONFIG],
                        0x40);
                }
            }
        }

        /// <summary>
        /// Reads and writes only the header's 0x80 flag, leaving the 7-bit value behind AuxAValue
        /// untouched. The B, C and D properties do the same on their own header bytes.
        /// </summary>
        public bool AuxAIsEvent
        {
            get { return Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_AUXA], 0x80); }
            set 
            { 
                if (value)
                    DecodedDataBytes[DLOS_AUXA] = Utilities.SetBitsInByte(DecodedDataBytes[DLOS_AUXA], 0x80);
                else
                    DecodedDataBytes[DLOS_AUXA] = Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_AUXA], 0x80);
            }
        }

        public bool AuxBIsEvent
        {
            get { return Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_AUXB], 0x80); }
            set
            {
                if (value)
                    DecodedDataBytes[DLOS_AUXB] = Utilities.SetBitsInByte(DecodedDataBytes[DLOS_AUXB], 0x80);
                else
                    DecodedDataBytes[DLOS_AUXB] = Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_AUXB], 0x80);
            }
        }

        public bool AuxCIsEvent
        {
            get { return Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_AUXC], 0x80); }
            set
            {
                if (value)
                    DecodedDataBytes[DLOS_AUXC] = Utilities.SetBitsInByte(DecodedDataBytes[DLOS_AUXC], 0x80);
                else
                    DecodedDataBytes[DLOS_AUXC] = Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_AUXC], 0x80);
            }
        }

        public bool AuxDIsEvent
        {
            get { return Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_AUXD], 0x80); }
            set
            {
                if (value)
                    DecodedDataBytes[DLOS_AUXD] = Utilities.SetBitsInByte(DecodedDataBytes[DLOS_AUXD], 0x80);
                else
                    DecodedDataBytes[DLOS_AUXD] = Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_AUXD], 0x80);
            }
        }

        /// <summary>
        /// Low seven bits of the aux header byte. The setter writes through a mask so the event
        /// flag survives; the other three aux values work the same way.
        /// </summary>
        public byte AuxAValue
        {
            get { return (byte)(DecodedDataBytes[DLOS_AUXA] & 0x7F); }
            set { DecodedDataBytes[DLOS_AUXA] = Utilities.SetValueInByte(DecodedDataBytes[DLOS_AUXA], Utilities.ByteMask("01111111"), value); }
        }

        public byte AuxBValue
        {
            get { return (byte)(DecodedDataBytes[DLOS_AUXB] & 0x7F); }
            set { DecodedDataBytes[DLOS_AUXB] = Utilities.SetValueInByte(DecodedDataBytes[DLOS_AUXB], Utilities.ByteMask("01111111"), value); }
        }

        public byte AuxCValue
        {
            get { return (byte)(DecodedDataBytes[DLOS_AUXC] & 0x7F); }
            set { DecodedDataBytes[DLOS_AUXC] = Utilities.SetValueInByte(DecodedDataBytes[DLOS_AUXC], Utilities.ByteMask("01111111"), value); }
        }

        public byte AuxDValue
        {
            get { return (byte)(DecodedDataBytes[DLOS_AUXD] & 0x7F); }
            set { DecodedDataBytes[DLOS_AUXD] = Utilities.SetValueInByte(DecodedDataBytes[DLOS_AUXD], Utilities.ByteMask("01111111"), value); }
        }

        //The accumulator limits are stored across 2 nibbles in P1K.

        public byte NoteAccLimit
        {
            // In the new layout, this is the low seven bits of byte 134. In the old layout, the
            // three bits under 0x70 of byte 40 become the high part and the four bits in the high
            // nibble of byte 41 the low part: 5 and 10 give (5<<4)+10 = 90.
            get 
            {
                if (HasNewAccumulatorConfig) {
                    return Utilities.GetValueInByte(DecodedDataBytes[DLOS_NEW_ACC_NOTE_CONFIG], 
                          Utilities.ByteMask("01111111"));
                }
                //reassemble the 3 bit 0x70 nibble into the low value and the 4 bits into the high value
                byte lActualLimitMSN = Utilities.GetValueInByte(DecodedDataBytes[DLOS_NOTE_ACC_LIMIT_1], Utilities.ByteMask("01110000"));
                byte lActualLimitLSN = Utilities.GetValueInByte(DecodedDataBytes[DLOS_NOTE_ACC_LIMIT_2], Utilities.ByteMask("11110000"));
                return (byte)((lActualLimitMSN << 4) + lActualLimitLSN);
            }
            set 
            {
                // Writes both layouts: the new byte gets the whole value, and the old pair gets it
                // split. For example, 90 (0x5A) stores 5 under mask 0x70 and 10 in the high
                // nibble. Bit 0x80 of the input is dropped by both.
                DecodedDataBytes[DLOS_NEW_ACC_NOTE_CONFIG] = Utilities.SetValueInByte(DecodedDataBytes[DLOS_NEW_ACC_NOTE_CONFIG], Utilities.ByteMask("01111111"), value);
                byte lActualLimitMSN = (byte)((value & 0x70) >> 4);
                byte lActualLimitLSN = (byte)(value & 0x0F);

                DecodedDataBytes[DLOS_NOTE_ACC_LIMIT_1] = Utilities.SetValueInByte(DecodedDataBytes[DLOS_NOTE_ACC_LIMIT_1], Utilities.ByteMask("01110000"), lActualLimitMSN);
                DecodedDataBytes[DLOS_NOTE_ACC_LIMIT_2] = Utilities.SetValueInByte(DecodedDataBytes[DLOS_NOTE_ACC_LIMIT_2], Utilities.ByteMask("11110000"), lActualLimitLSN);
            }
        }

        /// <summary>
        /// Same two-layout scheme as NoteAccLimit, using byte 135 in the new layout and bytes 42
        /// and 43 in the old.
        /// </summary>
        public byte VelocityAccLimit
        {
            get 
            {
                if (HasNewAccumulatorConfig) {
                    return Utilities.GetValueInByte(
                        DecodedDataBytes[DLOS_NEW_ACC_VELOCITY_CONFIG],
                        Utilities.ByteMask("01111111"));
                }
 
                byte lActualLimitMSN = Utilities.GetValueInByte(DecodedDataBytes[DLOS_VELOCITY_ACC_LIMIT_1], 
                    Utilities.ByteMask("01110000"));
                byte lActualLimitLSN = Utilities.GetValueInByte(DecodedDataBytes[DLOS_VELOCITY_ACC_LIMIT_2], 
                    Utilities.ByteMask("11110000"));
                return (byte)((lActualLimitMSN << 4) + lActualLimitLSN);
            }
            set 
            {
                DecodedDataBytes[DLOS_NEW_ACC_VELOCITY_CONFIG] = Utilities.SetValueInByte(DecodedDataBytes[DLOS_NEW_ACC_VELOCITY_CONFIG], Utilities.ByteMask("01111111"), value);
                byte lActualLimitMSN = (byte)((value & 0x70) >> 4);
                byte lActualLimitLSN = (byte)(value & 0x0F);

                DecodedDataBytes[DLOS_VELOCITY_ACC_LIMIT_1] = Utilities.SetValueInByte(DecodedDataBytes[DLOS_VELOCITY_ACC_LIMIT_1], Utilities.ByteMask("01110000"), lActualLimitMSN);
                DecodedDataBytes[DLOS_VELOCITY_ACC_LIMIT_2] = Utilities.SetValueInByte(DecodedDataBytes[DLOS_VELOCITY_ACC_LIMIT_2], Utilities.ByteMask("11110000"), lActualLimitLSN);
            }
         }

        /// <summary>
        /// Same two-layout scheme as NoteAccLimit, using byte 136 in the new layout and bytes 44
        /// and 45 in the old.
        /// </summary>
        public byte AuxDAccLimit
        {
            get 
            {
                if (HasNewAccumulatorConfig) {
                    return Utilities.GetValueInByte(
                        DecodedDataBytes[DLOS_NEW_ACC_AUXD_CONFIG],
                        Utilities.ByteMask("01111111"));
                }

                byte lActualLimitMSN = Utilities.GetValueInByte(DecodedDataBytes[DLOS_AUXD_ACC_LIMIT_1], Utilities.ByteMask("01110000"));
                byte lActualLimitLSN = Utilities.GetValueInByte(DecodedDataBytes[DLOS_AUXD_ACC_LIMIT_2], Utilities.ByteMask("11110000"));
                return (byte)((lActualLimitMSN << 4) + lActualLimitLSN);
            }
            set 
            {
                DecodedDataBytes[DLOS_NEW_ACC_AUXD_CONFIG] = Utilities.SetValueInByte(DecodedDataBytes[DLOS_NEW_ACC_AUXD_CONFIG], 
                    Utilities.ByteMask("01111111"), value);
                byte lActualLimitMSN = (byte)((value & 0x70) >> 4);
                byte lActualLimitLSN = (byte)(value & 0x0F);

                DecodedDataBytes[DLOS_AUXD_ACC_LIMIT_1] = Utilities.SetValueInByte(DecodedDataBytes[DLOS_AUXD_ACC_LIMIT_1], Utilities.ByteMask("01110000"), lActualLimitMSN);
                DecodedDataBytes[DLOS_AUXD_ACC_LIMIT_2] = Utilities.SetValueInByte(DecodedDataBytes[DLOS_AUXD_ACC_LIMIT_2], Utilities.ByteMask("11110000"), lActualLimitLSN);
            }
        }

        /// <summary>
        /// Reads a two-bit code from bits 0–1 of the new status byte, or from bits 4–5 of byte 47
        /// in the old layout. Code 0, or any value outside 1–3, maps to ReturnToZero.
        /// </summary>
        public LimitBehaviour NoteAccLimitBehave
        {
            get 
            {
                LimitBehaviour lRval;
                byte cBits;
                if (HasNewAccumulatorConfig)
                    cBits = Utilities.GetValueInByte(DecodedDataBytes[DLOS_NEW_ACC_STATUS_CONFIG], 
                        Utilities.ByteMask("00000011"));
                else
                    cBits = Utilities.GetValueInByte(DecodedDataBytes[DLOS_NOTE_ACC_LIMIT_BEHAVE], 
                        Utilities.ByteMask("00110000"));
                switch(cBits)
                {
                    case 2: lRval = LimitBehaviour.ReverseToZero;
                        break;
                    case 3: lRval = LimitBehaviour.ReverseBiPolar;
                        break;
                    case 1: lRval = LimitBehaviour.Clip;
                        break;
                    default: lRval = LimitBehaviour.ReturnToZero;
                        break;
                }
                return lRval;
            }
            set 
            { 
                // Writes the enum's numeric code into the field of each layout.
                DecodedDataBytes[DLOS_NEW_ACC_STATUS_CONFIG] = 
                    Utilities.SetValueInByte(
                        DecodedDataBytes[DLOS_NEW_ACC_STATUS_CONFIG], 
                        Utilities.ByteMask("00000011"), 
                        (byte)(value));
                //Original model didn't use same encoding for bits by offsets
                DecodedDataBytes[DLOS_NOTE_ACC_LIMIT_BEHAVE] = 
                    Utilities.SetValueInByte(
                        DecodedDataBytes[DLOS_NOTE_ACC_LIMIT_BEHAVE], 
                        Utilities.ByteMask("00110000"), 
                        (byte)(value));
            }
        }

        /// <summary>
        /// Reads bits 2–3 of the new status byte or the top two bits of byte 47, mapped with the
        /// same codes as NoteAccLimitBehave. The setter writes both layouts.
        /// </summary>
        public LimitBehaviour VelocityAccLimitBehave
        {
            get
            {
                LimitBehaviour lRval;
                byte cBits;
                if (HasNewAccumulatorConfig)
                    cBits = Utilities.GetValueInByte(DecodedDataBytes[DLOS_NEW_ACC_STATUS_CONFIG], 
                        Utilities.ByteMask("00001100"));
                else
                    cBits = Utilities.GetValueInByte(DecodedDataBytes[DLOS_VELOCITY_ACC_LIMIT_BEHAVE], 
                        Utilities.ByteMask("11000000"));
                switch(cBits)
                {
                    case 2: lRval = LimitBehaviour.ReverseToZero;
                        break;
                    case 3: lRval = LimitBehaviour.ReverseBiPolar;
                        break;
                    case 1: lRval = LimitBehaviour.Clip;
                        break;
                    default: lRval = LimitBehaviour.ReturnToZero;
                        break;
                }
                return lRval;
            }
            set 
            {
                DecodedDataBytes[DLOS_NEW_ACC_STATUS_CONFIG] = 
                    Utilities.SetValueInByte(
                        DecodedDataBytes[DLOS_NEW_ACC_STATUS_CONFIG], 
                        Utilities.ByteMask("00001100"), 
                        (byte)(value));
                DecodedDataBytes[DLOS_VELOCITY_ACC_LIMIT_BEHAVE] = 
                    Utilities.SetValueInByte(
                        DecodedDataBytes[DLOS_VELOCITY_ACC_LIMIT_BEHAVE], 
                        Utilities.ByteMask("11000000"), 
                        (byte)(value));
            }
        }

        /// <summary>
        /// Uses bits 4–5 of the new status byte or of old-layout byte 46; the same mask applies in
        /// both layouts.
        /// </summary>
        public LimitBehaviour AuxDAccLimitBehave
        {
            get 
            {
                LimitBehaviour lRval;
                byte cBits;
                if (HasNewAccumulatorConfig)
                    cBits = Utilities.GetValueInByte(DecodedDataBytes[DLOS_NEW_ACC_STATUS_CONFIG], 
                        Utilities.ByteMask("00110000"));
                else
                    cBits = Utilities.GetValueInByte(DecodedDataBytes[DLOS_ACC_CONFIG],
                        Utilities.ByteMask("00110000"));
                switch(cBits)
                {
                    case 2: lRval = LimitBehaviour.ReverseToZero;
                        break;
                    case 3: lRval = LimitBehaviour.ReverseBiPolar;
                        break;
                    case 1: lRval = LimitBehaviour.Clip;
                        break;
                    default: lRval = LimitBehaviour.ReturnToZero;
                        break;
                }
                return lRval;
            }
            set 
            { 
                DecodedDataBytes[DLOS_NEW_ACC_STATUS_CONFIG] = 
                    Utilities.SetValueInByte(
                        DecodedDataBytes[DLOS_NEW_ACC_STATUS_CONFIG], 
                        Utilities.ByteMask("00110000"), 
                        (byte)(value));
                DecodedDataBytes[DLOS_ACC_CONFIG] = 
                    Utilities.SetValueInByte(
                        DecodedDataBytes[DLOS_ACC_CONFIG],
                        Utilities.ByteMask("00110000"),
                        (byte)(value));
            }
        }

        /// <summary>
        /// Reads bit 0x80 of byte 134 or of byte 40: 1 means Wrap, and anything else means Clip.
        /// The setter writes the enum code into both layouts.
        /// </summary>
        public ResultBehaviour NoteAccResultBehave
        {
            get
            { 
                ResultBehaviour lRval;
                byte cBits;
                if (HasNewAccumulatorConfig)
                    cBits = Utilities.GetValueInByte(DecodedDataBytes[DLOS_NEW_ACC_NOTE_CONFIG], 
                        Utilities.ByteMask("10000000"));
                else 
                    cBits = Utilities.GetValueInByte(DecodedDataBytes[DLOS_NOTE_ACC_RESULT_BEHAVE],
                        Utilities.ByteMask("10000000"));
                if (cBits == 1) 
                    lRval = ResultBehaviour.Wrap;
                else 
                    lRval = ResultBehaviour.Clip;
                return lRval;
            }
            set 
            {
                DecodedDataBytes[DLOS_NEW_ACC_NOTE_CONFIG] = 
                    Utilities.SetValueInByte(
                        DecodedDataBytes[DLOS_NEW_ACC_NOTE_CONFIG], 
                        Utilities.ByteMask("10000000"), 
                        (byte)(value));
                DecodedDataBytes[DLOS_NOTE_ACC_RESULT_BEHAVE] = 
                    Utilities.SetValueInByte(
                        DecodedDataBytes[DLOS_NOTE_ACC_RESULT_BEHAVE], 
                        Utilities.ByteMask("10000000"), 
                        (byte)(value));
            }
        }

        /// <summary>
        /// Same as NoteAccResultBehave, on bit 0x80 of byte 135 or of byte 42.
        /// </summary>
        public ResultBehaviour VelocityAccResultBehave
        {
            get 
            {
                ResultBehaviour lRval;
                byte cBits;
                if (HasNewAccumulatorConfig)
                    cBits = Utilities.GetValueInByte(
                        DecodedDataBytes[DLOS_NEW_ACC_VELOCITY_CONFIG], 
                        Utilities.ByteMask("10000000"));
                else 
                    cBits = Utilities.GetValueInByte(
                        DecodedDataBytes[DLOS_VELOCITY_ACC_RESULT_BEHAVE],
                        Utilities.ByteMask("10000000"));
                if (cBits == 1) 
                    lRval = ResultBehaviour.Wrap;
                else 
                    lRval = ResultBehaviour.Clip;
                return lRval;
            }
            set 
            {
                DecodedDataBytes[DLOS_NEW_ACC_VELOCITY_CONFIG] = 
                    Utilities.SetValueInByte(
                        DecodedDataBytes[DLOS_NEW_ACC_VELOCITY_CONFIG], 
                        Utilities.ByteMask("10000000"), 
                        (byte)(value));
                DecodedDataBytes[DLOS_VELOCITY_ACC_RESULT_BEHAVE] = 
                    Utilities.SetValueInByte(
                        DecodedDataBytes[DLOS_VELOCITY_ACC_RESULT_BEHAVE], 
                        Utilities.ByteMask("10000000"), 
                        (byte)(value));
            }
        }

        /// <summary>
        /// Same as NoteAccResultBehave, on bit 0x80 of byte 136 or of byte 44.
        /// </summary>
        public ResultBehaviour AuxDAccResultBehave
        {
            get
            {
                ResultBehaviour lRval;
                byte cBits;
                if (HasNewAccumulatorConfig)
                    cBits = Utilities.GetValueInByte(
                        DecodedDataBytes[DLOS_NEW_ACC_AUXD_CONFIG], 
                        Utilities.ByteMask("10000000"));
                else 
                    cBits = Utilities.GetValueInByte(
                        DecodedDataBytes[DLOS_AUXD_ACC_RESULT_BEHAVE],
                        Utilities.ByteMask("10000000"));
                if (cBits == 1) 
                    lRval = ResultBehaviour.Wrap;
                else 
                    lRval = ResultBehaviour.Clip;
                return lRval;
            }
            set 
            {
                DecodedDataBytes[DLOS_NEW_ACC_AUXD_CONFIG] = 
                    Utilities.SetValueInByte(
                        DecodedDataBytes[DLOS_NEW_ACC_AUXD_CONFIG], 
                        Utilities.ByteMask("10000000"), 
                        (byte)(value));
                DecodedDataBytes[DLOS_AUXD_ACC_RESULT_BEHAVE] = 
                    Utilities.SetValueInByte(
                        DecodedDataBytes[DLOS_AUXD_ACC_RESULT_BEHAVE], 
                        Utilities.ByteMask("10000000"), 
                        (byte)(value));
            }
        }

        /// <summary>
        /// High nibble of byte 128, which it shares with LastStep; there is no old-layout copy.
        /// </summary>
        public byte Timebase 
        {
            get 
            { 
                return Utilities.GetValueInByte(DecodedDataBytes[DLOS_TIMEBASE], Utilities.ByteMask("11110000"));
            }
            set 
            {
                DecodedDataBytes[DLOS_TIMEBASE] = Utilities.SetValueInByte(DecodedDataBytes[DLOS_TIMEBASE], Utilities.ByteMask("11110000"), value);
            }
        }

        /// <summary>
        /// Index of the final step, 0–15, kept in the low nibble of byte 128. The Has scans include
        /// this step.
        /// </summary>
        public byte LastStep 
        {
            get { 
                return Utilities.GetValueInByte(DecodedDataBytes[DLOS_PATTERN_LAST_STEP], Utilities.ByteMask("00001111"));
            }
            set 
            { 
                DecodedDataBytes[DLOS_PATTERN_LAST_STEP] = Utilities.SetValueInByte(DecodedDataBytes[DLOS_PATTERN_LAST_STEP], Utilities.ByteMask("00001111"), value);
            }
        }

        /// <summary>
        /// Low nibble of byte 133; it is only stored here, with no meaning applied.
        /// </summary>
        public byte Direction
        {
            get { 
                return Utilities.GetValueInByte(DecodedDataBytes[DLOS_DIRECTION], Utilities.ByteMask("00001111"));
            }
            set 
            {
                DecodedDataBytes[DLOS_DIRECTION] = Utilities.SetValueInByte(DecodedDataBytes[DLOS_DIRECTION], Utilities.ByteMask("00001111"), value);
            }
        }

        /// <summary>
        /// Scans status bytes 48 through 48+LastStep and returns true at the first one with bit
        /// 0x80 set, otherwise false. LastStep 3, for example, checks bytes 48–51; steps past
        /// LastStep are not consulted.
        /// </summary>
        public bool HasNotes
        {
            get
            {
                bool bitSet = true;
                for(int i= DLOS_PATTERN_STATUS_START; i <= DLOS_PATTERN_STATUS_START+LastStep; i++)
                {
                    bitSet = Utilities.BitsInByteAreSet(DecodedDataBytes[i], 0x80);
                    if (bitSet) break;
                }
                return bitSet;
            }
        }

        /// <summary>
        /// Same scan over the AuxA row starting at byte 64; the B, C and D properties scan from 80,
        /// 96 and 112.
        /// </summary>
        public bool HasAuxA
        {
            get
            {
                bool bitSet = true;
                for (int i = DLOS_AUXA_START; i <= DLOS_AUXA_START + LastStep; i++)
                {
                    bitSet = Utilities.BitsInByteAreSet(DecodedDataBytes[i], 0x80);
                    if (bitSet) break;
                }
                return bitSet;
            }
        }

        public bool HasAuxB
        {
            get
            {
                bool bitSet = true;
                for (int i = DLOS_AUXB_START; i <= DLOS_AUXB_START + LastStep; i++)
                {
                    bitSet = Utilities.BitsInByteAreSet(DecodedDataBytes[i], 0x80);
                    if (bitSet) break;
                }
                return bitSet;
            }
        }

        public bool HasAuxC
        {
            get
            {
                bool bitSet = true;
                for (int i = DLOS_AUXC_START; i <= DLOS_AUXC_START + LastStep; i++)
                {
                    bitSet = Utilities.BitsInByteAreSet(DecodedDataBytes[i], 0x80);
                    if (bitSet) break;
                }
                return bitSet;
            }
        }

        public bool HasAuxD
        {
            get
            {

                bool bitSet = true;
                for (int i = DLOS_AUXD_START; i <= DLOS_AUXD_START + LastStep; i++)
                {
                    bitSet = Utilities.BitsInByteAreSet(DecodedDataBytes[i], 0x80);
                    if (bitSet) break;
                }
                return bitSet;
            }
        }

        /// <summary>
        /// Migrates the old accumulator layout into the new one by assigning each property to
        /// itself. With the flag set, each getter reads the old bytes and each setter writes both
        /// layouts. The flag must be cleared afterwards, or later reads would keep ignoring the new
        /// layout.
        /// </summary>
        private void CopyOldAccConfigToNew()
        {
            mIgnoreNewAccConfig = true;
            ResetOnPatternSelect = ResetOnPatternSelect;
            AuxDAccDisconnect = AuxDAccDisconnect;
            NoteAccLimit = NoteAccLimit;
            VelocityAccLimit = VelocityAccLimit;
            AuxDAccLimit = AuxDAccLimit;
            NoteAccLimitBehave = NoteAccLimitBehave;
            VelocityAccLimitBehave = VelocityAccLimitBehave;
            AuxDAccLimitBehave = AuxDAccLimitBehave;
            NoteAccResultBehave = NoteAccResultBehave;
            VelocityAccResultBehave = VelocityAccResultBehave;
            AuxDAccResultBehave = AuxDAccResultBehave;
            mIgnoreNewAccConfig = false;
        }

        /// <summary>
        /// Reading this can change the pattern bytes. When bytes 134–137 are all zero, it runs
        /// CopyOldAccConfigToNew and still returns false for this call, so the getter that asked
        /// reads the old layout. Once any copied value is non-zero, later reads return true; if the
        /// old settings are all zero too, the copy repeats on every read.
        /// </summary>
        public bool HasNewAccumulatorConfig
        {
            get {
                bool lHasNew = false;
                if (!mIgnoreNewAccConfig) {
                     if (DecodedDataBytes[DLOS_NEW_ACC_NOTE_CONFIG] != 0
                        || DecodedDataBytes[DLOS_NEW_ACC_VELOCITY_CONFIG] != 0
                        || DecodedDataBytes[DLOS_NEW_ACC_AUXD_CONFIG] != 0
                        || DecodedDataBytes[DLOS_NEW_ACC_STATUS_CONFIG] != 0 ) {
                        lHasNew = true;
                    } else {
                        CopyOldAccConfigToNew();
                    }
                }
                return lHasNew;
            }
        }

        /// <summary>
        /// Rewrites one aux when its header byte is a type code from 128 to 151. The code minus 128
        /// (0–23) indexes two 24-entry tables that give a replacement header byte and a per-step
        /// value. All 16 steps are visited, regardless of LastStep. Any exception is caught and
        /// discarded, so steps already rewritten stay rewritten.
        /// </summary>
        private void TranslateGrabAndSwapAux(int AuxTypeOffset, int AuxValuesStartOffset)
        {
            try
            {
                byte cAuxType = DecodedDataBytes[AuxTypeOffset];
                if ((cAuxType >= 128) && (cAuxType <= 151)) //Cann This Aux opperate In the D3000 seq
                {
                    byte[] lD3Type = new byte[]{
                        0x80,
                        0x80,
                        0x80,
                        0x80,
                        0x80,
                        0x80,
                        0x80,
                        0x80,
                        0x80,
                        0x80,
                        0x80,
                        0x80,
                        0x80,
                        0x80,
                        0x81,
                        0x81,
                        0x81,
                        0x81,
                        0x81,
                        0x81,
                        0x81,
                        0x81,
                        0x81,
                        0x81,
                    };
                    byte[] lD3Value = new byte[]{
                        0x00,
                        0x01,
                        0x02,
                        0x03,
                        0x04,
                        0x05,
                        0x06,
                        0x07,
                        0x08,
                        0x0A,
                        0x0B,
                        0x0C,
                        0x0D,
                        0x0E,
                        0x00,
                        0x01,
                        0x02,
                        0x03,
                        0x04,
                        0x05,
                        0x07,
                        0x0B,
                        0x0C,
                        0x0D,
                    };
                    // The range check above keeps this index within 0–23, the length of both
                    // tables.
                    byte cD3Type = lD3Type[cAuxType  & 0x7F];
                    byte cD3Value = lD3Value[cAuxType & 0x7F];
                    for (int i = AuxValuesStartOffset; i <= AuxValuesStartOffset + 15; i++)
                    {
                        bool cEvent = Utilities.BitsInByteAreSet(DecodedDataBytes[i], 0x80);
                        if (cEvent)
                        {
                            // Each event step is rebuilt as 0x80 | (table value << 3) | its 0x70
                            // field; table value 2 and field 5 give 0x95.
                            byte cNewValue = Utilities.GetValueInByte(DecodedDataBytes[i], Utilities.ByteMask("01110000"));
                            //Swap type and value
                            byte cD3Byte = (byte)((cD3Value << 3) | cNewValue | 0x80);
                            DecodedDataBytes[i] = cD3Byte;
                        }
                    }
                    // The header byte is replaced only after every step has been rebuilt.
                    DecodedDataBytes[AuxTypeOffset] = cD3Type;
                }
            }
            catch
            {
            }
        }

        public void TranslateGrabAndSwapAuxes()
        {
            // Each aux's header byte and step row are checked and translated independently, in
            // order A to D.
            TranslateGrabAndSwapAux(DLOS_AUXA, DLOS_AUXA_START);
            TranslateGrabAndSwapAux(DLOS_AUXB, DLOS_AUXB_START);
            TranslateGrabAndSwapAux(DLOS_AUXC, DLOS_AUXC_START);
            TranslateGrabAndSwapAux(DLOS_AUXD, DLOS_AUXD_START);
        }

        /// <summary>
        /// When the header byte equals one of the two AUX_NOTE_ABS codes, halves each event step's
        /// 7-bit value and adds 24, keeping the event flag: 100 becomes 74, 0 becomes 24 and 127
        /// becomes 87. The header byte is left as it was, so running this twice halves the values
        /// again.
        /// </summary>
        private void TranslateNoteAbsAux(int AuxTypeOffset, int AuxValuesStartOffset)
        {
            try
            {
                byte cAuxType = DecodedDataBytes[AuxTypeOffset];
                if ((cAuxType == AUX_NOTE_ABS) || (cAuxType == AUX_NOTE_ABS_xF))
                {
                    for (int i = AuxValuesStartOffset; i <= AuxValuesStartOffset + 15; i++)
                    {
                        bool cEvent = Utilities.BitsInByteAreSet(DecodedDataBytes[i], 0x80);
                        if (cEvent)
                        {
                            byte cNewValue = Utilities.GetValueInByte(DecodedDataBytes[i], Utilities.ByteMask("01111111"));
                            // Integer division, so odd values round down: 101 also becomes 74.
                            cNewValue = (byte)(cNewValue / 2 + 24);
                            cNewValue |= 0x80;
                            DecodedDataBytes[i] = cNewValue;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        public void TranslateNoteAbsAuxes()
        {
            // Runs the note rescaling on auxes A to D in turn.
            TranslateNoteAbsAux(DLOS_AUXA, DLOS_AUXA_START);
            TranslateNoteAbsAux(DLOS_AUXB, DLOS_AUXB_START);
            TranslateNoteAbsAux(DLOS_AUXC, DLOS_AUXC_START);
            TranslateNoteAbsAux(DLOS_AUXD, DLOS_AUXD_START);
        }

        /// <summary>
        /// Keeping all existing notes, but set each step/note to use the new note value
        /// </summary>
        /// <param name="Note">midi value, callers responsibility to validate</param>
        public void SetAllStepsToNote(byte Note)
        {
            // Covers all 16 steps regardless of LastStep; the masked write keeps each byte's 0x80
            // bit.
            for(int i=0;i<16;i++) {
                DecodedDataBytes[i] = 
                    Utilities.SetValueInByte(DecodedDataBytes[i], Utilities.ByteMask("01111111"), Note);
            }
        }
        /// <summary>
        /// Keeping all existing velocities but set each step/velocity to use the new value.
        /// </summary>
        /// <param name="Velocity">midi value, callers responsibility to validate</param>
        public void SetAllStepsToVelocity(byte Velocity)
        {
            for(int i=0;i<16;i++) {
                // The velocity row is bytes 16–31, and only the low seven bits of each change.
                DecodedDataBytes[DLOS_PATTERN_VELOCITY_START+i] = 
                    Utilities.SetValueInByte(DecodedDataBytes[DLOS_PATTERN_VELOCITY_START+i], Utilities.ByteMask("01111111"), Velocity);
            }
        }

        /// <summary>
        /// Keeping all existing notes, but clear the tie on each step
        /// </summary>
        public void ClearAllTies()
        {
            for(int i=0;i<16;i++) {
                // Clears only bit 0x40 of each status byte 48–63. Bit 0x80, which HasNotes tests,
                // keeps its value.
                DecodedDataBytes[DLOS_PATTERN_STATUS_START+i] = 
                    Utilities.SetValueInByte(DecodedDataBytes[DLOS_PATTERN_STATUS_START+i], 0x40, 0);
            }
        }
    }
}
