using Multimedia.Midi;

namespace P3Tools.P3;

/// <summary>
/// The bank-wide values of the twelve banks: each bank's tempo and program.
/// </summary>
public class P3BankFTS : P3BasicItem
{
    public const byte DataType = 0x03;
    public const byte DataTypeRqst = 0x23;
    private const byte INTERNAL_ITEM_TYPE = 35;

    // Tempo in bpm of banks 1-12 (0 - 11 bytes)
    private const int DLOS_BANK_TEMPOS = 0;

    // Program of banks 1-12 (12 - 23 bytes), shown from P1
    private const int DLOS_BANK_PROGRAMS = 12;

    public P3BankFTS(P3Seq p_P3Seq) :
        base(p_P3Seq, INTERNAL_ITEM_TYPE)
    { }

    /// <summary>
    /// Built once and cached in the base property, like the config request.
    /// </summary>
    public override SysExMessage RqstSysEx
    {
        get
        {
            if (base.RqstSysEx == null)
            {
                base.RqstSysEx = BuildRqstSysEx(DataTypeRqst);
            }

            return base.RqstSysEx;
        }
    }

    public string GetVisualBankName(int p_Bank)
    {
        return string.Format("Bank {0}", p_Bank + 1);
    }

    /// <summary>
    /// Empty while no data is held, else the bank's tempo and program, e.g. "120bpm P1".
    /// </summary>
    public string GetVisualBpmPgm(int p_Bank)
    {
        if (DecodedDataBytes == null)
        {
            return "";
        }
        return string.Format("{0}bpm P{1}", DecodedDataBytes[DLOS_BANK_TEMPOS + p_Bank], DecodedDataBytes[DLOS_BANK_PROGRAMS + p_Bank] + 1);
    }
}
