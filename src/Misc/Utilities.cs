using System;
using System.Collections;
using System.Globalization;
using System.IO;
using Multimedia.Midi;

namespace P3Tools.Misc {

	/// <summary>
	/// Bit fields in a byte, SysEx and text conversions, and the .sp3 and .pp3 file lines.
	/// </summary>
	public sealed class Utilities {
		private Utilities() {
		}

		/// <summary> The folder of the running program, ending in a separator. </summary>
		public static string GetExeDirectory() {
			string l_Dir = AppDomain.CurrentDomain.BaseDirectory;
			if (!l_Dir.EndsWith(Path.DirectorySeparatorChar.ToString()))
				l_Dir += Path.DirectorySeparatorChar;
			return l_Dir;
		}

		#region Bits in a byte
		public static bool BitsInByteAreSet(byte p_Byte, byte p_Mask) {
			return (p_Byte & p_Mask) == p_Mask;
		}

		public static byte SetBitsInByte(byte p_Byte, byte p_Mask) {
			return (byte)(p_Byte | p_Mask);
		}

		public static byte ClearBitsInByte(byte p_Byte, byte p_Mask) {
			return (byte)(p_Byte & ~p_Mask);
		}

		/// <summary> "01110000" gives 0x70. </summary>
		public static byte ByteMask(string p_Bits) {
			return Convert.ToByte(p_Bits, 2);
		}

		/// <summary> The masked bits shifted down to bit 0: mask 0x70 on 0x35 gives 3. </summary>
		public static byte GetValueInByte(byte p_Byte, byte p_Mask) {
			return (byte)((p_Byte & p_Mask) >> LowestBit(p_Mask));
		}

		/// <summary> The value shifted up into the mask; the bits outside the mask are kept. </summary>
		public static byte SetValueInByte(byte p_Byte, byte p_Mask, byte p_Value) {
			return (byte)((p_Byte & ~p_Mask) | ((p_Value << LowestBit(p_Mask)) & p_Mask));
		}

		private static int LowestBit(byte p_Mask) {
			int l_Shift = 0;
			while ((l_Shift < 7) && ((p_Mask & (1 << l_Shift)) == 0))
				l_Shift++;
			return l_Shift;
		}
		#endregion

		#region SysEx and text
		/// <summary> 0xF0, then the message's bytes through its closing 0xF7. </summary>
		public static byte[] SysExAsBytes(SysExMessage p_SysEx) {
			byte[] l_Bytes = new byte[p_SysEx.Length + 1];
			l_Bytes[0] = 0xF0;
			for (int l_Idx = 0; l_Idx < p_SysEx.Length; l_Idx++)
				l_Bytes[l_Idx + 1] = p_SysEx[l_Idx];
			return l_Bytes;
		}

		/// <summary> The reverse of SysExAsBytes: the bytes after the leading 0xF0. </summary>
		public static SysExMessage BytesAsSysEx(byte[] p_Bytes) {
			return new SysExMessage(SysExType.Start, ArrayFuncs.DuplicateArrayBytes(p_Bytes, 1, p_Bytes.Length - 1));
		}

		/// <summary> Two-digit hex, separated by spaces: "F0 00 20". </summary>
		public static string BytesAsString(byte[] p_Bytes) {
			return BitConverter.ToString(p_Bytes).Replace("-", " ");
		}

		/// <summary> The reverse of BytesAsString; null for text that is not hex pairs. </summary>
		public static byte[] StringAsBytes(string p_Text) {
			string[] l_Pairs = p_Text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			byte[] l_Bytes = new byte[l_Pairs.Length];
			for (int l_Idx = 0; l_Idx < l_Pairs.Length; l_Idx++) {
				if ((l_Pairs[l_Idx].Length != 2) ||
					!byte.TryParse(l_Pairs[l_Idx], NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out l_Bytes[l_Idx]))
					return null;
			}
			return (l_Bytes.Length > 0) ? l_Bytes : null;
		}
		#endregion

		#region Files
		public static void AppendStringToPP3File(string p_FilePath, string p_Line) {
			File.AppendAllText(p_FilePath, p_Line + Environment.NewLine);
		}

		public static void AppendStringToSP3File(string p_FilePath, string p_Line) {
			File.AppendAllText(p_FilePath, p_Line + Environment.NewLine);
		}

		public static void AppendSysExToSP3File(string p_FilePath, SysExMessage p_SysEx) {
			AppendStringToSP3File(p_FilePath, BytesAsString(SysExAsBytes(p_SysEx)));
		}

		/// <summary>
		/// Reads an .sp3 file: name and SysEx lines in pairs, as AppendToSP3File writes them. Each
		/// pair comes back with the SysExMessage as Item and the name as Description.
		/// </summary>
		public static ArrayList ReadSP3File(string p_FilePath) {
			ArrayList l_Rtn = new ArrayList();
			using (StreamReader l_Reader = new StreamReader(p_FilePath)) {
				string l_Name;
				string l_SysExLine;
				while (((l_Name = l_Reader.ReadLine()) != null) && ((l_SysExLine = l_Reader.ReadLine()) != null)) {
					byte[] l_Bytes = StringAsBytes(l_SysExLine);
					if (l_Bytes == null)
						throw new Exception("Invalid SysEx Bytes");
					l_Rtn.Add(new ItemPlusDescription(BytesAsSysEx(l_Bytes), l_Name));
				}
			}
			return l_Rtn;
		}
		#endregion
	}
}
