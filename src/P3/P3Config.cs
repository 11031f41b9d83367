/*
 * Exposes a device configuration block as typed properties over a decoded byte array, and builds
 * the SysEx message that requests that block. Each property reads or writes one fixed offset of
 * DecodedDataBytes, taken from the DLOS_ constants. Depending on the field, a property tests or
 * changes one bit of a shared flag byte, masks a value to 7 or 5 bits, or clamps it. Channel
 * arrays are laid out per bank and per track. Most members index DecodedDataBytes directly, so
 * they need it to be non-null before any call. Only P3BankMode and the MemoryOsVersion getter have
 * a path for a null array.
 */
using Multimedia.Midi;

namespace P3Tools.P3;

/// <summary>
/// Configuration item handed to the base class with item type INTERNAL_ITEM_TYPE. All field storage
/// lives in the base class's DecodedDataBytes, and this class only adds offsets and bit masks on
/// top of it.
/// </summary>
public class P3Config : P3BasicItem
{
    /// <summary>
    /// Type byte for the configuration data itself. The request form, DataTypeRqst, is the same
    /// value with bit 0x20 also set (0x04 | 0x20 = 0x24).
    /// </summary>
    public const byte DataType = 0x04;
    public const byte DataTypeRqst = 0x24;
    /// <summary>
    /// Passed unchanged to the base constructor. Its meaning is defined there.
    /// </summary>
    private const byte INTERNAL_ITEM_TYPE = 40;

    /// <summary>
    /// Byte offsets into DecodedDataBytes. Offsets 0 to 6 each hold one whole-byte field or flag
    /// byte.
    /// </summary>
    private const int DLOS_BANK_MODE = 0;
    private const int DLOS_USER_CONFIG1 = 1;
    private const int DLOS_USER_CONFIG2 = 2;
    private const int DLOS_MIDI_CLOCK = 3;
    private const int DLOS_MIDI_THRU_CHNL = 4;
    private const int DLOS_RECORD_MODE_OPTIONS = 5;
    private const int DLOS_ARP_MODE_OPTIONS = 6;
    /// <summary>
    /// The track channel table starts here and holds 8 bytes per bank, indexed as 7 + bank * 8 +
    /// track. It ends where the program channel table begins at 103, which leaves 96 bytes, or 12
    /// banks of 8.
    /// </summary>
    private const int DLOS_TRACK_MIDI_CHANNELS = 7;

    // First MIDI channel for each bank for TRACK channels (7 - 103 bytes)
    private const int DLOS_PGM_MIDI_CHANNELS = 103;

    /// <summary>
    /// The program channel table runs from 103 to 114, one byte per bank, so this field follows it
    /// at 115.
    /// </summary>
    private const int DLOS_SAFE_STOP_STATUS = 115;

    // Base note and note range for eight key ranges.
    private const int DLOS_BASE_NOTE_AND_RANGE = 116;
    /// <summary>
    /// Each key range takes two adjacent bytes, the base note then the range. Range n therefore
    /// sits at 116 + 2 * (n - 1) and 117 + 2 * (n - 1), so for example range 5 is at 124 and 125.
    /// </summary>
    private const int DLOS_BASE_NOTE_1 = 116;
    private const int DLOS_NOTE_RANGE_1 = 117;
    private const int DLOS_BASE_NOTE_2 = 118;
    private const int DLOS_NOTE_RANGE_2 = 119;
    private const int DLOS_BASE_NOTE_3 = 120;
    private const int DLOS_NOTE_RANGE_3 = 121;
    private const int DLOS_BASE_NOTE_4 = 122;
    private const int DLOS_NOTE_RANGE_4 = 123;
    private const int DLOS_BASE_NOTE_5 = 124;
    private const int DLOS_NOTE_RANGE_5 = 125;
    private const int DLOS_BASE_NOTE_6 = 126;
    private const int DLOS_NOTE_RANGE_6 = 127;
    private const int DLOS_BASE_NOTE_7 = 128;
    private const int DLOS_NOTE_RANGE_7 = 129;
    private const int DLOS_BASE_NOTE_8 = 130;
    private const int DLOS_NOTE_RANGE_8 = 131;

    // Controls randomizer key base and range.
    private const int DLOS_RANDOMIZER_NOTE_BASE = 132;
    /// <summary>
    /// Checked against the note base by RandomizerNoteRange, so that base plus range stays within
    /// 0x7F.
    /// </summary>
    private const int DLOS_RANDOMIZER_NOTE_RANGE = 133;

    // Controls randomizer control base and range.
    private const int DLOS_RANDOMIZER_CTRL_BASE = 134;
    private const int DLOS_RANDOMIZER_CTRL_RANGE = 135;
    /// <summary>
    /// Read and written through RecordChannel, which clamps it the same way ThruChannel clamps its
    /// byte.
    /// </summary>
    private const int DLOS_MIDI_RECORD_CHNL = 136;

    // Bit 0 = XD Always Ignore (1=ignore).
    // Bit 1 = Middle C = C4
    // Bit 2 = Exit rec on 21-1 G+stop
    // Bit 3 = Auto mute/hold
    private const int DLOS_MISC1 = 137;
    /// <summary>
    /// Reserved slot that keeps MEMORY_OS_VERSION at 139. No property in this class reads or writes
    /// it.
    /// </summary>
    private const int DLOS_UNUSED2 = 138;

    // Memory card OS version (0xFF for internal memory).
    private const int DLOS_MEMORY_OS_VERSION = 139;

    /// <summary>
    /// Holds the bank mode only while DecodedDataBytes is null. Once data is present, P3BankMode
    /// reads and writes byte 0 instead, and this field is not consulted.
    /// </summary>
    private BankMode m_OfflineMode = BankMode.Mode3x16;

    /// <summary>
    /// The sequencer reference and INTERNAL_ITEM_TYPE go to the base class. No configuration bytes
    /// exist yet, so only P3BankMode and MemoryOsVersion's getter can be used before data is
    /// decoded.
    /// </summary>
    public P3Config(P3Seq p_P3Seq) :
        base(p_P3Seq, INTERNAL_ITEM_TYPE)
    { }

    /// <summary>
    /// Builds the request message on first use and stores it through the base property. Later reads
    /// return the stored instance as long as the base still holds it.
    /// </summary>
    public override SysExMessage RqstSysEx
    {
        get
        {
            // Builds only when the base has no message stored, so repeated reads do not allocate a
            // new SysExMessage each time.
            if (base.RqstSysEx == null)
            {
                // Layout: the three ManufacturerId bytes, three fixed bytes, the request type
                // 0x24, then 0xF7, the standard MIDI end-of-exclusive byte. Reordering these
                // changes the message the device receives.
                byte[] data =
                [
                Consts.Instance.ManufacturerId[0],
                Consts.Instance.ManufacturerId[1],
                Consts.Instance.ManufacturerId[2],

                0x00,
                0x50,
                0x33,

                DataTypeRqst,
                0xF7
                ];

                // Written back through the base setter. That is what lets the null check above
                // skip rebuilding on the next access.
                base.RqstSysEx = new SysExMessage(SysExType.Start, data);
            }

            return base.RqstSysEx;
        }
    }

    /// <summary>
    /// Reads or writes byte 0 when data is present and falls back to m_OfflineMode otherwise. A
    /// value written while offline stays in the field, and once data appears this property reads
    /// byte 0 instead.
    /// </summary>
    public BankMode P3BankMode
    {
        get
        {
            if (DecodedDataBytes != null)
            {
                // Casts the raw byte to the enum without validation. A stored byte other than 3, 6
                // or 12 comes back as an unnamed BankMode value, not as an error.
                return (BankMode)DecodedDataBytes[DLOS_BANK_MODE];
            }
            return m_OfflineMode;
        }
        set
        {
            if (DecodedDataBytes != null)
            {
                // Stores the enum's numeric value directly, for example Mode6x8 becomes 0x06.
                DecodedDataBytes[DLOS_BANK_MODE] = (byte)value;
            }
            else
            {
                this.m_OfflineMode = value;
            }
        }
    }

    /// <summary>
    /// Returns nine bytes for one bank: elements 0 to 7 are the track channels and element 8 is the
    /// program channel. SetBanksMidiChannels expects the same layout. The bank is not
    /// range-checked, so callers must keep p_Bank within 0..11 for both reads to stay inside the
    /// channel tables.
    /// </summary>
    public byte[] GetBanksMidiChannels(int p_Bank)
    {
        byte[] retVal = new byte[9];

        int index = 0;
        index = DLOS_TRACK_MIDI_CHANNELS;
        // Example: bank 2 starts at 7 + 2 * 8 = 23, so the tracks are read from bytes 23 to 30.
        index += p_Bank * 8;
        for (int i = 0; i < 8; i++)
        {
            // Only the low 7 bits are returned, so a stored 0x85 reads as 0x05.
            retVal[i] = (byte)(DecodedDataBytes[index + i] & 0x7F);
        }
        // The program channel table has one byte per bank, so bank 2 reads byte 103 + 2 = 105.
        index = DLOS_PGM_MIDI_CHANNELS;
        index += p_Bank;
        retVal[8] = (byte)(DecodedDataBytes[index] & 0x7F);

        return retVal;
    }

    /// <summary>
    /// Maps a track id to a single channel byte. Ids below 8 select a track slot, and any id of 8
    /// or more selects the bank's program channel, so ids 8, 9 and 100 all return the same byte.
    /// </summary>
    public byte GetMidiChannel(int p_Bank, int p_TrackId)
    {
        byte retVal = 0;
        int index = 0;
        // A negative track id also takes this branch and indexes before the bank's first slot.
        if (p_TrackId < 8)
        {
            index = DLOS_TRACK_MIDI_CHANNELS;
            // Example: bank 1, track 3 gives 7 + 8 + 3 = 18.
            index += p_Bank * 8 + p_TrackId;
        }
        else
        {
            // Example: bank 1 with any track id of 8 or more reads byte 104.
            index = DLOS_PGM_MIDI_CHANNELS;
            index += p_Bank;
        }
        retVal = (byte)(DecodedDataBytes[index] & 0x7F);

        return retVal;
    }

    /// <summary>
    /// Writes the nine-byte layout returned by GetBanksMidiChannels back into both tables.
    /// p_MidiChannels must have at least 9 elements, or indexing element 8 throws after the first
    /// eight bytes have already been written.
    /// </summary>
    public void SetBanksMidiChannels(int p_Bank, byte[] p_MidiChannels)
    {
        int index = DLOS_TRACK_MIDI_CHANNELS;
        index += p_Bank * 8;
        for (int i = 0; i < 8; i++)
        {
            // Each value keeps only its low 7 bits, so 0x90 is stored as 0x10.
            DecodedDataBytes[index + i] = (byte)(p_MidiChannels[i] & 0x7F);
        }
        index = DLOS_PGM_MIDI_CHANNELS;
        index += p_Bank;
        DecodedDataBytes[index] = (byte)(p_MidiChannels[8] & 0x7F);
    }

    /// <summary>
    /// Single-slot counterpart of GetMidiChannel with the same track-id rule: ids of 8 or more
    /// overwrite the bank's program channel.
    /// </summary>
    public void SetMidiChannel(int p_Bank, int p_TrackId, byte p_MidiChannel)
    {
        int index = 0;
        if (p_TrackId < 8)
        {
            index = DLOS_TRACK_MIDI_CHANNELS;
            index += p_Bank * 8 + p_TrackId;
        }
        else
        {
            index = DLOS_PGM_MIDI_CHANNELS;
            index += p_Bank;
        }
        DecodedDataBytes[index] = (byte)(p_MidiChannel & 0x7F);
    }

    /// <summary>
    /// Bit 0x01 of byte 115. The setter passes the current byte and the mask to the shared helper
    /// and stores the result back into the same byte. Every flag property below follows that
    /// pattern.
    /// </summary>
    public bool SafeStop
    {
        get
        {
            return Misc.Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_SAFE_STOP_STATUS], 0x01);
        }
        set
        {
            if (value == true)
            {
                DecodedDataBytes[DLOS_SAFE_STOP_STATUS] = Misc.Utilities.SetBitsInByte(DecodedDataBytes[DLOS_SAFE_STOP_STATUS], 0x01);
            }
            else
            {
                DecodedDataBytes[DLOS_SAFE_STOP_STATUS] = Misc.Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_SAFE_STOP_STATUS], 0x01);
            }
        }
    }

    /// <summary>
    /// Bit 0x02 of byte 3. This class defines no other property on byte 3.
    /// </summary>
    public bool TxMidiClock
    {
        get
        {
            return Misc.Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_MIDI_CLOCK], 0x02);
        }
        set
        {
            if (value == true)
            {
                DecodedDataBytes[DLOS_MIDI_CLOCK] = Misc.Utilities.SetBitsInByte(DecodedDataBytes[DLOS_MIDI_CLOCK], 0x02);
            }
            else
            {
                DecodedDataBytes[DLOS_MIDI_CLOCK] = Misc.Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_MIDI_CLOCK], 0x02);
            }
        }
    }

    /// <summary>
    /// Keeps the low 5 bits (0..31) and caps the result at 0x11 (17), in both the getter and the
    /// setter. Example: a stored 0x15 (21) reads back as 17, and setting 0x35 masks to 0x15 and is
    /// then stored as 0x11.
    /// </summary>
    public byte ThruChannel
    {
        get
        {
            byte retVal = (byte)(DecodedDataBytes[DLOS_MIDI_THRU_CHNL] & 0x1F);
            if (retVal > 0x11)
                retVal = 0x11;
            return retVal;
        }
        set
        {
            byte theVal = (byte)(value & 0x1F);
            if (theVal > 0x11)
                theVal = 0x11;
            DecodedDataBytes[DLOS_MIDI_THRU_CHNL] = theVal;
        }
    }

    /// <summary>
    /// The eight flags on DLOS_USER_CONFIG2 use all eight bits of that byte: 0x01 here, 0x02
    /// AutoSaveEdits, 0x04 EnableMixer, 0x08 NoteNumbers, 0x10 TxRemoteCtrl, 0x20 RxRemoteCtrl,
    /// 0x40 DisableAllNotesOff, 0x80 StickKeys. A new flag cannot be added to this byte without
    /// reusing one of these bits.
    /// </summary>
    public bool ApplyFtsToThruNotes
    {
        get
        {
            return Misc.Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_USER_CONFIG2], 0x01);
        }
        set
        {
            if (value == true)
            {
                DecodedDataBytes[DLOS_USER_CONFIG2] = Misc.Utilities.SetBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG2], 0x01);
            }
            else
            {
                DecodedDataBytes[DLOS_USER_CONFIG2] = Misc.Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG2], 0x01);
            }
        }
    }

    public bool AutoSaveEdits
    {
        get
        {
            return Misc.Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_USER_CONFIG2], 0x02);
        }
        set
        {
            if (value == true)
            {
                DecodedDataBytes[DLOS_USER_CONFIG2] = Misc.Utilities.SetBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG2], 0x02);
            }
            else
            {
                DecodedDataBytes[DLOS_USER_CONFIG2] = Misc.Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG2], 0x02);
            }
        }
    }

    public bool TxRemoteCtrl
    {
        get
        {
            return Misc.Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_USER_CONFIG2], 0x10);
        }
        set
        {
            if (value == true)
            {
                DecodedDataBytes[DLOS_USER_CONFIG2] = Misc.Utilities.SetBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG2], 0x10);
            }
            else
            {
                DecodedDataBytes[DLOS_USER_CONFIG2] = Misc.Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG2], 0x10);
            }
        }
    }

    public bool RxRemoteCtrl
    {
        get
        {
            return Misc.Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_USER_CONFIG2], 0x20);
        }
        set
        {
            if (value == true)
            {
                DecodedDataBytes[DLOS_USER_CONFIG2] = Misc.Utilities.SetBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG2], 0x20);
            }
            else
            {
                DecodedDataBytes[DLOS_USER_CONFIG2] = Misc.Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG2], 0x20);
            }
        }
    }

    /// <summary>
    /// Bit 0x40 of USER_CONFIG2. Setting it to true sets the bit, with no inversion, unlike
    /// RecTieOverlapNotes.
    /// </summary>
    public bool DisableAllNotesOff
    {
        get
        {
            return Misc.Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_USER_CONFIG2], 0x40);
        }
        set
        {
            if (value == true)
            {
                DecodedDataBytes[DLOS_USER_CONFIG2] = Misc.Utilities.SetBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG2], 0x40);
            }
            else
            {
                DecodedDataBytes[DLOS_USER_CONFIG2] = Misc.Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG2], 0x40);
            }
        }
    }

    public bool StickKeys
    {
        get
        {
            return Misc.Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_USER_CONFIG2], 0x80);
        }
        set
        {
            if (value == true)
            {
                DecodedDataBytes[DLOS_USER_CONFIG2] = Misc.Utilities.SetBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG2], 0x80);
            }
            else
            {
                DecodedDataBytes[DLOS_USER_CONFIG2] = Misc.Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG2], 0x80);
            }
        }
    }

    public bool EnableMixer
    {
        get
        {
            return Misc.Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_USER_CONFIG2], 0x04);
        }
        set
        {
            if (value == true)
            {
                DecodedDataBytes[DLOS_USER_CONFIG2] = Misc.Utilities.SetBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG2], 0x04);
            }
            else
            {
                DecodedDataBytes[DLOS_USER_CONFIG2] = Misc.Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG2], 0x04);
            }
        }
    }

    public bool NoteNumbers
    {
        get
        {
            return Misc.Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_USER_CONFIG2], 0x08);
        }
        set
        {
            if (value == true)
            {
                DecodedDataBytes[DLOS_USER_CONFIG2] = Misc.Utilities.SetBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG2], 0x08);
            }
            else
            {
                DecodedDataBytes[DLOS_USER_CONFIG2] = Misc.Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG2], 0x08);
            }
        }
    }

    /// <summary>
    /// The eight flags on DLOS_USER_CONFIG1 also fill every bit: 0x01 here, then 0x02
    /// HoldChainMute, 0x04 AuxEditSetsOn, 0x08 SendBpgmOnRun, 0x10 LockBtempo, 0x20
    /// StartOnContinueMsg, 0x40 RedirCCsToRec, 0x80 MidiChansPerBank.
    /// </summary>
    public bool QuickPatternSelect
    {
        get
        {
            return Misc.Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_USER_CONFIG1], 0x01);
        }
        set
        {
            if (value == true)
            {
                DecodedDataBytes[DLOS_USER_CONFIG1] = Misc.Utilities.SetBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG1], 0x01);
            }
            else
            {
                DecodedDataBytes[DLOS_USER_CONFIG1] = Misc.Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG1], 0x01);
            }
        }
    }

    public bool HoldChainMute
    {
        get
        {
            return Misc.Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_USER_CONFIG1], 0x02);
        }
        set
        {
            if (value == true)
            {
                DecodedDataBytes[DLOS_USER_CONFIG1] = Misc.Utilities.SetBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG1], 0x02);
            }
            else
            {
                DecodedDataBytes[DLOS_USER_CONFIG1] = Misc.Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG1], 0x02);
            }
        }
    }

    public bool AuxEditSetsOn
    {
        get
        {
            return Misc.Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_USER_CONFIG1], 0x04);
        }
        set
        {
            if (value == true)
            {
                DecodedDataBytes[DLOS_USER_CONFIG1] = Misc.Utilities.SetBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG1], 0x04);
            }
            else
            {
                DecodedDataBytes[DLOS_USER_CONFIG1] = Misc.Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG1], 0x04);
            }
        }
    }

    public bool SendBpgmOnRun
    {
        get
        {
            return Misc.Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_USER_CONFIG1], 0x08);
        }
        set
        {
            if (value == true)
            {
                DecodedDataBytes[DLOS_USER_CONFIG1] = Misc.Utilities.SetBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG1], 0x08);
            }
            else
            {
                DecodedDataBytes[DLOS_USER_CONFIG1] = Misc.Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG1], 0x08);
            }
        }
    }

    public bool LockBtempo
    {
        get
        {
            return Misc.Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_USER_CONFIG1], 0x10);
        }
        set
        {
            if (value == true)
            {
                DecodedDataBytes[DLOS_USER_CONFIG1] = Misc.Utilities.SetBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG1], 0x10);
            }
            else
            {
                DecodedDataBytes[DLOS_USER_CONFIG1] = Misc.Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG1], 0x10);
            }
        }
    }

    public bool StartOnContinueMsg
    {
        get
        {
            return Misc.Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_USER_CONFIG1], 0x20);
        }
        set
        {
            if (value == true)
            {
                DecodedDataBytes[DLOS_USER_CONFIG1] = Misc.Utilities.SetBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG1], 0x20);
            }
            else
            {
                DecodedDataBytes[DLOS_USER_CONFIG1] = Misc.Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG1], 0x20);
            }
        }
    }

    public bool RedirCCsToRec
    {
        get
        {
            return Misc.Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_USER_CONFIG1], 0x40);
        }
        set
        {
            if (value == true)
            {
                DecodedDataBytes[DLOS_USER_CONFIG1] = Misc.Utilities.SetBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG1], 0x40);
            }
            else
            {
                DecodedDataBytes[DLOS_USER_CONFIG1] = Misc.Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG1], 0x40);
            }
        }
    }

    /// <summary>
    /// Bit 0x80 of USER_CONFIG1. GetMidiChannel and SetMidiChannel index the per-bank channel
    /// tables whatever this flag's state.
    /// </summary>
    public bool MidiChansPerBank
    {
        get
        {
            return Misc.Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_USER_CONFIG1], 0x80);
        }
        set
        {
            if (value == true)
            {
                DecodedDataBytes[DLOS_USER_CONFIG1] = Misc.Utilities.SetBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG1], 0x80);
            }
            else
            {
                DecodedDataBytes[DLOS_USER_CONFIG1] = Misc.Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG1], 0x80);
            }
        }
    }

    /// <summary>
    /// The getter and setter both mask to 7 bits, so the base is always between 0 and 127.
    /// RandomizerNoteRange reads this property to clamp its own value.
    /// </summary>
    public byte RandomizerNoteBase
    {
        get
        {
            return (byte)(DecodedDataBytes[DLOS_RANDOMIZER_NOTE_BASE] & 0x7F);
        }
        set
        {
            DecodedDataBytes[DLOS_RANDOMIZER_NOTE_BASE] = (byte)(value & 0x7F);
        }
    }

    /// <summary>
    /// Limits the range so that base plus range never exceeds 0x7F. Example: with a base of 100, a
    /// stored 60 reads back as 27.
    /// </summary>
    public byte RandomizerNoteRange
    {
        get
        {
            byte noteBase = this.RandomizerNoteBase;
            byte retVal = (byte)(DecodedDataBytes[DLOS_RANDOMIZER_NOTE_RANGE] & 0x7F);
            // The comparison is done in int, so 0x7F - noteBase never goes negative here. Its
            // lowest value is 0, reached when the base is 127.
            if (retVal > 0x7F - noteBase)
                retVal = (byte)(0x7F - noteBase);
            return retVal;
        }
        set
        {
            // The clamp uses the base as it is at the time of the write. Set the base before the
            // range: setting the range first against a lower base stores a larger value, which the
            // getter then cuts down if the base later rises.
            byte noteBase = this.RandomizerNoteBase;
            byte theVal = (byte)(value & 0x7F);
            if (theVal > 0x7F - noteBase)
                theVal = (byte)(0x7F - noteBase);
            DecodedDataBytes[DLOS_RANDOMIZER_NOTE_RANGE] = theVal;
        }
    }

    /// <summary>
    /// Same 7-bit masking as RandomizerNoteBase, for byte 134.
    /// </summary>
    public byte RandomizerCtrlBase
    {
        get
        {
            return (byte)(DecodedDataBytes[DLOS_RANDOMIZER_CTRL_BASE] & 0x7F);
        }
        set
        {
            DecodedDataBytes[DLOS_RANDOMIZER_CTRL_BASE] = (byte)(value & 0x7F);
        }
    }
    /// <summary>
    /// Same clamp as RandomizerNoteRange, against RandomizerCtrlBase. Example: with a base of 120,
    /// setting 20 stores 7.
    /// </summary>
    public byte RandomizerCtrlRange
    {
        get
        {
            byte noteBase = this.RandomizerCtrlBase;
            byte retVal = (byte)(DecodedDataBytes[DLOS_RANDOMIZER_CTRL_RANGE] & 0x7F);
            if (retVal > 0x7F - noteBase)
                retVal = (byte)(0x7F - noteBase);
            return retVal;
        }
        set
        {
            byte noteBase = this.RandomizerCtrlBase;
            byte theVal = (byte)(value & 0x7F);
            if (theVal > 0x7F - noteBase)
                theVal = (byte)(0x7F - noteBase);
            DecodedDataBytes[DLOS_RANDOMIZER_CTRL_RANGE] = theVal;
        }
    }

    /// <summary>
    /// Bit 0x02 of byte 6, the only flag this class defines on that byte.
    /// </summary>
    public bool ResetOnNewGroup
    {
        get
        {
            return Misc.Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_ARP_MODE_OPTIONS], 0x02);
        }
        set
        {
            if (value == true)
            {
                DecodedDataBytes[DLOS_ARP_MODE_OPTIONS] = Misc.Utilities.SetBitsInByte(DecodedDataBytes[DLOS_ARP_MODE_OPTIONS], 0x02);
            }
            else
            {
                DecodedDataBytes[DLOS_ARP_MODE_OPTIONS] = Misc.Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_ARP_MODE_OPTIONS], 0x02);
            }
        }
    }

    /// <summary>
    /// The flags on DLOS_RECORD_MODE_OPTIONS use bits 0x80 here, 0x40, 0x20, 0x10 (inverted) and
    /// 0x04. Bits 0x01 and 0x02 are not touched by any property in this class.
    /// </summary>
    public bool PlayModeRecMidiThru
    {
        get
        {
            return Misc.Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS], 0x80);
        }
        set
        {
            if (value == true)
            {
                DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS] = Misc.Utilities.SetBitsInByte(DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS], 0x80);
            }
            else
            {
                DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS] = Misc.Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS], 0x80);
            }
        }
    }

    public bool PatternEditRecMidiThru
    {
        get
        {
            return Misc.Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS], 0x40);
        }
        set
        {
            if (value == true)
            {
                DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS] = Misc.Utilities.SetBitsInByte(DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS], 0x40);
            }
            else
            {
                DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS] = Misc.Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS], 0x40);
            }
        }
    }

    /// <summary>
    /// This flag has inverted polarity: the property is true when bit 0x10 is clear. Setting true
    /// clears the bit, and setting false sets it.
    /// </summary>
    public bool RecTieOverlapNotes
    {
        get
        {
            return !Misc.Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS], 0x10);
        }
        set
        {
            // Branches on false rather than true, because of the inversion described above.
            if (value == false)
            {
                DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS] = Misc.Utilities.SetBitsInByte(DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS], 0x10);
            }
            else
            {
                DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS] = Misc.Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS], 0x10);
            }
        }
    }

    /// <summary>
    /// Bit 0x20 of the record options byte. This is a different byte from ApplyFtsToThruNotes,
    /// which uses bit 0x01 of USER_CONFIG2.
    /// </summary>
    public bool RecApplyFtsToThruNotes
    {
        get
        {
            return Misc.Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS], 0x20);
        }
        set
        {
            if (value == true)
            {
                DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS] = Misc.Utilities.SetBitsInByte(DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS], 0x20);
            }
            else
            {
                DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS] = Misc.Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS], 0x20);
            }
        }
    }

    public bool RecNoteOverdub
    {
        get
        {
            return Misc.Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS], 0x04);
        }
        set
        {
            if (value == true)
            {
                DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS] = Misc.Utilities.SetBitsInByte(DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS], 0x04);
            }
            else
            {
                DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS] = Misc.Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS], 0x04);
            }
        }
    }

    /// <summary>
    /// The four MISC1 properties use bits 0x01, 0x02, 0x04 and 0x08, in the order listed in the
    /// comment on DLOS_MISC1. The upper four bits are not touched.
    /// </summary>
    public bool GlobalXdIgnore
    {
        get
        {
            return Misc.Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_MISC1], 0x01);
        }
        set
        {
            if (value == true)
            {
                DecodedDataBytes[DLOS_MISC1] = Misc.Utilities.SetBitsInByte(DecodedDataBytes[DLOS_MISC1], 0x01);
            }
            else
            {
                DecodedDataBytes[DLOS_MISC1] = Misc.Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_MISC1], 0x01);
            }
        }
    }

    public bool MiddleCEqualsC4
    {
        get
        {
            return Misc.Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_MISC1], 0x02);
        }
        set
        {
            if (value == true)
            {
                DecodedDataBytes[DLOS_MISC1] = Misc.Utilities.SetBitsInByte(DecodedDataBytes[DLOS_MISC1], 0x02);
            }
            else
            {
                DecodedDataBytes[DLOS_MISC1] = Misc.Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_MISC1], 0x02);
            }
        }
    }

    public bool ExitRecOnStop
    {
        get
        {
            return Misc.Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_MISC1], 0x04);
        }
        set
        {
            if (value == true)
            {
                DecodedDataBytes[DLOS_MISC1] = Misc.Utilities.SetBitsInByte(DecodedDataBytes[DLOS_MISC1], 0x04);
            }
            else
            {
                DecodedDataBytes[DLOS_MISC1] = Misc.Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_MISC1], 0x04);
            }
        }
    }

    public bool AutoMuteHold
    {
        get
        {
            return Misc.Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_MISC1], 0x08);
        }
        set
        {
            if (value == true)
            {
                DecodedDataBytes[DLOS_MISC1] = Misc.Utilities.SetBitsInByte(DecodedDataBytes[DLOS_MISC1], 0x08);
            }
            else
            {
                DecodedDataBytes[DLOS_MISC1] = Misc.Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_MISC1], 0x08);
            }
        }
    }

    /// <summary>
    /// Base note for key range 1, masked to 7 bits. Unlike the randomizer pair, the key-range base
    /// and range are not clamped against each other, so base plus range can exceed 127.
    /// </summary>
    public byte BaseNote1
    {
        get
        {
            return (byte)(DecodedDataBytes[DLOS_BASE_NOTE_1] & 0x7F);
        }
        set
        {
            DecodedDataBytes[DLOS_BASE_NOTE_1] = (byte)(value & 0x7F);
        }
    }

    /// <summary>
    /// Range for key range 1, stored in the byte right after its base. Setting 200 (0xC8) stores
    /// 0x48.
    /// </summary>
    public byte NoteRange1
    {
        get
        {
            return (byte)(DecodedDataBytes[DLOS_NOTE_RANGE_1] & 0x7F);
        }
        set
        {
            DecodedDataBytes[DLOS_NOTE_RANGE_1] = (byte)(value & 0x7F);
        }
    }

    /// <summary>
    /// Ranges 2 to 8 repeat the pattern of range 1, each pair shifted two bytes further along.
    /// </summary>
    public byte BaseNote2
    {
        get
        {
            return (byte)(DecodedDataBytes[DLOS_BASE_NOTE_2] & 0x7F);
        }
        set
        {
            DecodedDataBytes[DLOS_BASE_NOTE_2] = (byte)(value & 0x7F);
        }
    }

    public byte NoteRange2
    {
        get
        {
            return (byte)(DecodedDataBytes[DLOS_NOTE_RANGE_2] & 0x7F);
        }
        set
        {
            DecodedDataBytes[DLOS_NOTE_RANGE_2] = (byte)(value & 0x7F);
        }
    }

    public byte BaseNote3
    {
        get
        {
            return (byte)(DecodedDataBytes[DLOS_BASE_NOTE_3] & 0x7F);
        }
        set
        {
            DecodedDataBytes[DLOS_BASE_NOTE_3] = (byte)(value & 0x7F);
        }
    }

    public byte NoteRange3
    {
        get
        {
            return (byte)(DecodedDataBytes[DLOS_NOTE_RANGE_3] & 0x7F);
        }
        set
        {
            DecodedDataBytes[DLOS_NOTE_RANGE_3] = (byte)(value & 0x7F);
        }
    }

    public byte BaseNote4
    {
        get
        {
            return (byte)(DecodedDataBytes[DLOS_BASE_NOTE_4] & 0x7F);
        }
        set
        {
            DecodedDataBytes[DLOS_BASE_NOTE_4] = (byte)(value & 0x7F);
        }
    }

    public byte NoteRange4
    {
        get
        {
            return (byte)(DecodedDataBytes[DLOS_NOTE_RANGE_4] & 0x7F);
        }
        set
        {
            DecodedDataBytes[DLOS_NOTE_RANGE_4] = (byte)(value & 0x7F);
        }
    }

    public byte BaseNote5
    {
        get
        {
            return (byte)(DecodedDataBytes[DLOS_BASE_NOTE_5] & 0x7F);
        }
        set
        {
            DecodedDataBytes[DLOS_BASE_NOTE_5] = (byte)(value & 0x7F);
        }
    }

    public byte NoteRange5
    {
        get
        {
            return (byte)(DecodedDataBytes[DLOS_NOTE_RANGE_5] & 0x7F);
        }
        set
        {
            DecodedDataBytes[DLOS_NOTE_RANGE_5] = (byte)(value & 0x7F);
        }
    }

    public byte BaseNote6
    {
        get
        {
            return (byte)(DecodedDataBytes[DLOS_BASE_NOTE_6] & 0x7F);
        }
        set
        {
            DecodedDataBytes[DLOS_BASE_NOTE_6] = (byte)(value & 0x7F);
        }
    }

    public byte NoteRange6
    {
        get
        {
            return (byte)(DecodedDataBytes[DLOS_NOTE_RANGE_6] & 0x7F);
        }
        set
        {
            DecodedDataBytes[DLOS_NOTE_RANGE_6] = (byte)(value & 0x7F);
        }
    }

    public byte BaseNote7
    {
        get
        {
            return (byte)(DecodedDataBytes[DLOS_BASE_NOTE_7] & 0x7F);
        }
        set
        {
            DecodedDataBytes[DLOS_BASE_NOTE_7] = (byte)(value & 0x7F);
        }
    }

    public byte NoteRange7
    {
        get
        {
            return (byte)(DecodedDataBytes[DLOS_NOTE_RANGE_7] & 0x7F);
        }
        set
        {
            DecodedDataBytes[DLOS_NOTE_RANGE_7] = (byte)(value & 0x7F);
        }
    }

    /// <summary>
    /// The last key-range pair, at bytes 130 and 131. The randomizer fields follow directly at 132.
    /// </summary>
    public byte BaseNote8
    {
        get
        {
            return (byte)(DecodedDataBytes[DLOS_BASE_NOTE_8] & 0x7F);
        }
        set
        {
            DecodedDataBytes[DLOS_BASE_NOTE_8] = (byte)(value & 0x7F);
        }
    }

    public byte NoteRange8
    {
        get
        {
            return (byte)(DecodedDataBytes[DLOS_NOTE_RANGE_8] & 0x7F);
        }
        set
        {
            DecodedDataBytes[DLOS_NOTE_RANGE_8] = (byte)(value & 0x7F);
        }
    }

    /// <summary>
    /// Same 5-bit mask and cap at 0x11 as ThruChannel, applied to byte 136.
    /// </summary>
    public byte RecordChannel
    {
        get
        {
            byte retVal = (byte)(DecodedDataBytes[DLOS_MIDI_RECORD_CHNL] & 0x1F);
            if (retVal > 0x11)
                retVal = 0x11;
            return retVal;
        }
        set
        {
            byte theVal = (byte)(value & 0x1F);
            if (theVal > 0x11)
                theVal = 0x11;
            DecodedDataBytes[DLOS_MIDI_RECORD_CHNL] = theVal;
        }
    }

    /// <summary>
    /// Returns the raw byte as an int (0..255), or -1 when no data is decoded. That lets callers
    /// tell "no data" apart from any stored value.
    /// </summary>
    public int MemoryOsVersion
    {
        get
        {
            int retVal = -1;
            if (DecodedDataBytes != null)
            {
                // No mask is applied here, so a value of 0xFF comes through as 255.
                retVal = DecodedDataBytes[DLOS_MEMORY_OS_VERSION];
            }
            return retVal;
        }
        set
        {
            // The setter has no null check, and it stores only the low 8 bits of the int in the
            // default unchecked context. For example, 256 is stored as 0.
            DecodedDataBytes[DLOS_MEMORY_OS_VERSION] = (byte)value;
        }
    }

    /// <summary>
    /// The numeric values are the exact bytes stored at offset 0 by P3BankMode. Changing them
    /// changes what is written into the configuration data.
    /// </summary>
    public enum BankMode
    {
        Mode3x16 = 0x03,
        Mode6x8 = 0x06,
        Mode12x4 = 0x0C

    }
}
