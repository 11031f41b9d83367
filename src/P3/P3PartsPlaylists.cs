using Multimedia.Midi;

namespace P3Tools.P3;

/// <summary>
/// One part playlist of a bank: its force-to-scale settings, global bar length, part chain repeat
/// count and transpose. The bank is the physical bank and the playlist (0 - 7) the track.
/// </summary>
public class P3PartsPlaylists : P3BasicItem
{
    public const byte DataType = 0x02;
    public const byte DataTypeRqst = 0x22;
    private const byte INTERNAL_ITEM_TYPE = 32;

    // Bits 0-3 = FTS root note, bits 4-7 = FTS scale (0 = off)
    private const int DLOS_FTS = 0;

    // Bit 0 = display FTS root notes as flats
    private const int DLOS_FTS_OPTIONS = 1;

    // Stored one below the shown value
    private const int DLOS_GLOBAL_BAR_LENGTH = 2;
    private const int DLOS_PART_CHAIN_REPEAT_COUNT = 3;

    // Signed, -64 to 63
    private const int DLOS_TRANSPOSE = 4;

    public P3PartsPlaylists(P3Seq p_P3Seq, int p_Bank, int p_Playlist) :
        base(p_P3Seq, INTERNAL_ITEM_TYPE, p_Bank, p_Playlist)
    { }

    /// <summary>
    /// Bank 2, playlist 3 gives 19.
    /// </summary>
    public static int GetPartsPlayListId(int p_Bank, int p_Playlist)
    {
        return p_Bank * 8 + p_Playlist;
    }

    public override int IdLength
    {
        get { return 1; }
    }

    /// <summary>
    /// Built once and cached in the base property; the playlist id follows the request type.
    /// </summary>
    public override SysExMessage RqstSysEx
    {
        get
        {
            if (base.RqstSysEx == null)
            {
                base.RqstSysEx = BuildRqstSysEx(DataTypeRqst, (byte)GetPartsPlayListId(PBank, PTrack));
            }

            return base.RqstSysEx;
        }
    }

    public byte FTSRoot
    {
        get
        {
            return Misc.Utilities.GetValueInByte(DecodedDataBytes[DLOS_FTS], 0x0F);
        }
        set
        {
            DecodedDataBytes[DLOS_FTS] = Misc.Utilities.SetValueInByte(DecodedDataBytes[DLOS_FTS], 0x0F, value);
        }
    }

    public byte FTSScale
    {
        get
        {
            return Misc.Utilities.GetValueInByte(DecodedDataBytes[DLOS_FTS], 0xF0);
        }
        set
        {
            DecodedDataBytes[DLOS_FTS] = Misc.Utilities.SetValueInByte(DecodedDataBytes[DLOS_FTS], 0xF0, value);
        }
    }

    public bool FTSDisplayFlats
    {
        get
        {
            return Misc.Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_FTS_OPTIONS], 0x01);
        }
        set
        {
            if (value == true)
            {
                DecodedDataBytes[DLOS_FTS_OPTIONS] = Misc.Utilities.SetBitsInByte(DecodedDataBytes[DLOS_FTS_OPTIONS], 0x01);
            }
            else
            {
                DecodedDataBytes[DLOS_FTS_OPTIONS] = Misc.Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_FTS_OPTIONS], 0x01);
            }
        }
    }

    /// <summary>
    /// 1 to 256, stored as 0 to 255.
    /// </summary>
    public int GlobalBarLength
    {
        get
        {
            return DecodedDataBytes[DLOS_GLOBAL_BAR_LENGTH] + 1;
        }
        set
        {
            DecodedDataBytes[DLOS_GLOBAL_BAR_LENGTH] = (byte)(value - 1);
        }
    }

    /// <summary>
    /// 1 to 128, stored as 0 to 127.
    /// </summary>
    public int PartChainRepeatCount
    {
        get
        {
            return (DecodedDataBytes[DLOS_PART_CHAIN_REPEAT_COUNT] & 0x7F) + 1;
        }
        set
        {
            DecodedDataBytes[DLOS_PART_CHAIN_REPEAT_COUNT] = (byte)((value - 1) & 0x7F);
        }
    }

    public sbyte Transpose
    {
        get
        {
            return (sbyte)DecodedDataBytes[DLOS_TRANSPOSE];
        }
        set
        {
            DecodedDataBytes[DLOS_TRANSPOSE] = (byte)value;
        }
    }
}
