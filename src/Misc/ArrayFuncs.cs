using System;

namespace P3Tools.Misc {

	/// <summary>
	/// Byte array helpers for building and taking apart SysEx packets.
	/// </summary>
	public sealed class ArrayFuncs {
		private ArrayFuncs() {
		}

		public static void CopyArrayBytes(byte[] p_Src, int p_SrcIdx, ref byte[] p_Dst, int p_DstIdx, int p_Length) {
			Array.Copy(p_Src, p_SrcIdx, p_Dst, p_DstIdx, p_Length);
		}

		/// <summary> Copies the whole source to the start of the destination. </summary>
		public static void CopyArrayBytes(byte[] p_Src, ref byte[] p_Dst) {
			CopyArrayBytes(p_Src, 0, ref p_Dst, 0, p_Src.Length);
		}

		public static byte[] ConcatByteArrays(params byte[][] p_Arrays) {
			int l_Length = 0;
			foreach (byte[] l_Array in p_Arrays)
				l_Length += l_Array.Length;
			byte[] l_Rtn = new byte[l_Length];
			int l_Idx = 0;
			foreach (byte[] l_Array in p_Arrays) {
				CopyArrayBytes(l_Array, 0, ref l_Rtn, l_Idx, l_Array.Length);
				l_Idx += l_Array.Length;
			}
			return l_Rtn;
		}

		public static byte[] DuplicateArrayBytes(byte[] p_Src, int p_StartIdx, int p_Length) {
			byte[] l_Rtn = new byte[p_Length];
			CopyArrayBytes(p_Src, p_StartIdx, ref l_Rtn, 0, p_Length);
			return l_Rtn;
		}

		public static void FillArrayWithByte(ref byte[] p_Array, byte p_Byte) {
			for (int l_Idx = 0; l_Idx < p_Array.Length; l_Idx++)
				p_Array[l_Idx] = p_Byte;
		}

		/// <summary> Compares the same range of both arrays; an empty range is equal. </summary>
		public static bool ArrayBytesAreEqual(byte[] p_A, byte[] p_B, int p_StartIdx, int p_Length) {
			for (int l_Idx = p_StartIdx; l_Idx < p_StartIdx + p_Length; l_Idx++) {
				if (p_A[l_Idx] != p_B[l_Idx])
					return false;
			}
			return true;
		}
	}
}
