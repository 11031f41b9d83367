/*
 * Exercises the P3Seq memory model with no window: received packets become items, data is packed
 * into 7-bit bytes with a checksum, requests are matched to replies, and item fields decode from
 * and write back into their bytes. Each test builds its own P3Seq, feeds it packets from
 * TestHelpers through HandleRxedSysExPacket, then reads fields or DataSysEx. Bank mode, set
 * directly or by a config packet, changes the playlist count and how user bank and pattern numbers
 * map onto physical ones. The last test reads the aux event list singleton loaded from its file.
 */
using System.Linq;
using Multimedia.Midi;
using P3Tools.Misc;
using P3Tools.P3;
using Xunit;
using static P3Tools.Tests.TestHelpers;

namespace P3Tools.Tests
{
	/// <summary>
	/// The memory model without a window: packets in and out, the item layouts, the acks and the
	/// aux event list.
	/// </summary>
	public class P3ModelTests
	{
		/// <summary>
		/// Returns p_Length bytes counting up from p_Start, each cut to its low 8 bits.
		/// </summary>
		private static byte[] Counting(int p_Length, int p_Start)
		{
			return Enumerable.Range(p_Start, p_Length).Select(p_Value => (byte)p_Value).ToArray();
		}

		[Fact]
		public void PatternPacketGoesInAndComesBackOutWithTheSameBytes()
		{
			P3Seq l_P3 = new P3Seq();
			// Counting from 100 runs up to 239, so most bytes have bit 7 set and exercise the
			// packing of high bits.
			SysExMessage l_Packet = PatternPacket(2, 5, 9, Counting(140, 100));

			P3BasicItem l_Item = l_P3.HandleRxedSysExPacket(l_Packet, true);

			// The returned item is the stored slot itself.
			Assert.Same(l_P3.GetPhysicalPattern(P3Seq.GetPatternId(2, 5, 9)), l_Item);
			Assert.Equal(Counting(140, 100), l_Item.DecodedDataBytes);
			Assert.Equal(Bytes(l_Packet), Bytes(l_Item.DataSysEx));

			// Copied into a slot that never received a packet, the data goes out under that slot's id
			P3BasicItem l_Empty = l_P3.GetPhysicalPattern(P3Seq.GetPatternId(1, 3, 4));
			l_Empty.CopyFrom(l_Item);
			Assert.Equal(Bytes(PatternPacket(1, 3, 4, Counting(140, 100))), Bytes(l_Empty.DataSysEx));
		}

		[Fact]
		public void PackingRoundTripsHighBitsAndChecksumCatchesASpoiledPacket()
		{
			byte[] l_Data = { 0xFF, 0x80, 0x7F, 0x01, 0xC3, 0x00, 0x81, 0xAA };
			// 8 input bytes become 16, all below 0x80.
			byte[] l_Encoded = P3Seq.EncodeP3Data(l_Data);

			Assert.Equal(16, l_Encoded.Length);
			Assert.All(l_Encoded, p_Byte => Assert.True(p_Byte < 0x80));
			// Only the first 8 decoded bytes are compared with the input.
			Assert.Equal(l_Data, P3Seq.DecodeP3Data(l_Encoded).Take(l_Data.Length));
			// The asserted value equals 0x7F + 0x02 = 0x81 with bit 7 dropped.
			Assert.Equal(0x01, P3Seq.CalcP3Csum(new byte[] { 0x7F }, new byte[] { 0x02 }));

			SysExMessage l_Packet = PatternPacket(0, 0, 0, Counting(140, 0));
			Assert.True(P3Seq.PktLengthIsOK(l_Packet));
			Assert.True(P3Seq.P3CsumIsOK(l_Packet));
			// Byte 20 lies in the packed data, past header, type and id; one flipped bit fails the
			// checksum.
			l_Packet[20] ^= 0x01;
			Assert.False(P3Seq.P3CsumIsOK(l_Packet));
		}

		[Fact]
		public void IsMatchingResponseComparesTypeAndIdBytes()
		{
			P3Seq l_P3 = new P3Seq();
			SysExMessage l_Rqst = l_P3.GetPhysicalPattern(P3Seq.GetPatternId(1, 2, 6)).RqstSysEx;

			// A reply matches only with the same type and id bytes: pattern 6 matches, pattern 5
			// does not.
			Assert.True(P3Seq.IsMatchingResponse(l_Rqst, PatternPacket(1, 2, 6, new byte[140])));
			Assert.False(P3Seq.IsMatchingResponse(l_Rqst, PatternPacket(1, 2, 5, new byte[140])));
			// The config request matches a type 4 reply and not a type 3 one.
			Assert.True(P3Seq.IsMatchingResponse(l_P3.GetConfig().RqstSysEx, Packet(4, new byte[0], new byte[140])));
			Assert.False(P3Seq.IsMatchingResponse(l_P3.GetConfig().RqstSysEx, Packet(3, new byte[0], new byte[42])));
		}

		[Fact]
		public void PlaylistPacketIsReadEditedAndSentWithAGoodChecksum()
		{
			P3Seq l_P3 = new P3Seq();
			byte[] l_Data = new byte[147];
			l_Data[0] = 0x52;	// scale 5, root 2
			l_Data[1] = 0x01;	// flats
			l_Data[2] = 255;	// bar length 256
			l_Data[3] = 3;		// repeat 4 times
			l_Data[4] = 0xC0;	// transpose -64
			// The id byte comes from the same bank and track as the playlist lookup below.
			SysExMessage l_Packet = Packet(2, new byte[] { (byte)P3PartsPlaylists.GetPartsPlayListId(4, 3) }, l_Data);
			Assert.True(P3Seq.PktLengthIsOK(l_Packet));

			l_P3.HandleRxedSysExPacket(l_Packet, true);
			P3PartsPlaylists l_PartPL = l_P3.GetUserPartsPlayList(4, 3);

			Assert.Equal(2, l_PartPL.FTSRoot);
			Assert.Equal(5, l_PartPL.FTSScale);
			Assert.True(l_PartPL.FTSDisplayFlats);
			// Counts read one more than their byte: bar length 255 gives 256 and repeat 3 gives 4,
			// while 0xC0 read as a signed byte gives transpose -64.
			Assert.Equal(256, l_PartPL.GlobalBarLength);
			Assert.Equal(4, l_PartPL.PartChainRepeatCount);
			Assert.Equal(-64, l_PartPL.Transpose);

			l_PartPL.FTSRoot = 11;
			l_PartPL.Transpose = 63;
			SysExMessage l_Sent = l_PartPL.DataSysEx;
			Assert.True(P3Seq.P3CsumIsOK(l_Sent));
			// Decoded back, byte 0 is 0x5B (scale 5 in the high nibble, root 11 in the low),
			// transpose 63 goes out as 63, and the untouched bytes keep their values.
			Assert.Equal(new byte[] { 0x5B, 0x01, 255, 3, 63 }, P3Seq.DecodeP3Data(Bytes(l_Sent), 9, 168).Take(5));
		}

		[Fact]
		public void BankModeDecidesThePlaylistsAndThePatternMapping()
		{
			P3Seq l_P3 = new P3Seq();
			// One playlist per track of every bank: 3 × 8 = 24 in 3x16, 6 × 8 = 48 in 6x8 and 12 ×
			// 8 = 96 in 12x4.
			Assert.Equal(24, l_P3.GetAllPartsPlaylists(true).Count);
			l_P3.BankMode = P3Config.BankMode.Mode6x8;
			Assert.Equal(48, l_P3.GetAllPartsPlaylists(true).Count);
			// In 6x8 mode user bank 4, pattern 3 maps to physical bank 1, pattern 11; in 12x4 mode
			// user bank 10, pattern 1 maps to bank 1, pattern 13.
			P3Pattern l_Pattern = l_P3.SetPatternUserValues(4, 0, 3);
			Assert.Equal(new[] { 1, 11 }, new[] { l_Pattern.PBank, l_Pattern.PPattern });
			l_P3.BankMode = P3Config.BankMode.Mode12x4;
			Assert.Equal(96, l_P3.GetAllPartsPlaylists(true).Count);
			l_Pattern = l_P3.SetPatternUserValues(10, 0, 1);
			Assert.Equal(new[] { 1, 13 }, new[] { l_Pattern.PBank, l_Pattern.PPattern });
			// With false as the argument the count is still 96 in this mode.
			Assert.Equal(96, l_P3.GetAllPartsPlaylists(false).Count);
		}

		[Fact]
		public void ConfigBitsAndMaskedFieldsKeepTheirNeighbours()
		{
			P3Seq l_P3 = new P3Seq();
			byte[] l_Data = new byte[140];
			// Byte 0 of 6 selects 6x8 mode as soon as the config packet is taken.
			l_Data[0] = 6;
			l_Data[3] = 0xF0;
			l_P3.HandleRxedSysExPacket(Packet(4, new byte[0], l_Data), true);
			P3Config l_Config = l_P3.GetConfig();

			Assert.Equal(P3Config.BankMode.Mode6x8, l_P3.BankMode);
			l_Config.TxMidiClock = true;
			Assert.True(l_Config.TxMidiClock);
			// Setting TxMidiClock sets bit 0x02 of byte 3 and clearing it restores 0xF0, so the
			// other bits stay as they were.
			Assert.Equal(0xF2, l_Config.DecodedDataBytes[3]);
			l_Config.TxMidiClock = false;
			Assert.False(l_Config.TxMidiClock);
			Assert.Equal(0xF0, l_Config.DecodedDataBytes[3]);

			P3Pattern l_Pattern = (P3Pattern)l_P3.HandleRxedSysExPacket(PatternPacket(0, 1, 2, new byte[140]), true);
			l_Pattern.LastStep = 15;
			l_Pattern.Timebase = 5;
			// LastStep and Timebase share byte 128: timebase 5 in the high nibble and last step 15
			// in the low one give 0x5F.
			Assert.Equal(0x5F, l_Pattern.DecodedDataBytes[128]);
			Assert.Equal(15, l_Pattern.LastStep);
			l_Pattern.AuxAIsEvent = true;
			l_Pattern.AuxAValue = 0x7F;
			l_Pattern.AuxAIsEvent = false;
			// AuxAValue survives switching AuxAIsEvent on and off again.
			Assert.Equal(0x7F, l_Pattern.AuxAValue);
		}

		[Fact]
		public void LegacyAccumulatorsAreReadAndCopiedIntoTheNewLayout()
		{
			P3Seq l_P3 = new P3Seq();
			byte[] l_Data = new byte[140];
			l_Data[40] = 0x80 | 0x60;	// note result wraps, limit bits 6-4 = 6
			l_Data[41] = 0x40;		// limit bits 3-0 = 4
			l_Data[47] = 0x80 | 0x30;	// velocity limit ReverseToZero, note limit ReverseBiPolar
			l_Data[46] = 0x10;		// AuxD limit Clip, accumulators reset on select
			P3Pattern l_Pattern = (P3Pattern)l_P3.HandleRxedSysExPacket(PatternPacket(0, 0, 0, l_Data), true);

			// Before any accumulator value is read, the pattern reports the legacy layout.
			Assert.False(l_Pattern.HasNewAccumulatorConfig);
			// The limit joins bits 6-4 and 3-0: 6 << 4 | 4 = 100.
			Assert.Equal(100, l_Pattern.NoteAccLimit);
			Assert.Equal(P3Pattern.ResultBehaviour.Wrap, l_Pattern.NoteAccResultBehave);
			Assert.Equal(P3Pattern.LimitBehaviour.ReverseBiPolar, l_Pattern.NoteAccLimitBehave);
			Assert.Equal(P3Pattern.LimitBehaviour.ReverseToZero, l_Pattern.VelocityAccLimitBehave);
			Assert.Equal(P3Pattern.LimitBehaviour.Clip, l_Pattern.AuxDAccLimitBehave);
			Assert.True(l_Pattern.ResetOnPatternSelect);

			// After the reads above, the values sit in the new layout at bytes 134 to 137, with
			// the limit 100 plus bit 7 in byte 134.
			Assert.True(l_Pattern.HasNewAccumulatorConfig);
			Assert.Equal(new byte[] { 0x80 | 100, 0, 0, 0x03 | 0x08 | 0x10 }, l_Pattern.DecodedDataBytes.Skip(134).Take(4));
		}

		[Fact]
		public void LabelTagsTheLanesThatHoldData()
		{
			P3Seq l_P3 = new P3Seq();
			byte[] l_Data = new byte[140];
			l_Data[48 + 3] = 0x80;	// a note on step 4
			l_Data[64] = 0x80;		// AuxA data on step 1
			l_Data[128] = 0x0F;		// 16 steps
			P3Pattern l_Pattern = (P3Pattern)l_P3.HandleRxedSysExPacket(PatternPacket(0, 0, 0, l_Data), true);

			// Note data gives N, AuxA data a lowercase a, and the missing name shows as *.
			Assert.Equal("Na : *", l_Pattern.Label);
			l_Pattern.Name = "Bass";
			l_Pattern.AuxAIsEvent = true;
			// Once AuxA is an event its letter turns uppercase, and the name replaces *.
			Assert.Equal("NA : Bass", l_Pattern.Label);
			// A slot without data has an empty label.
			Assert.Equal("", l_P3.GetPhysicalPattern(1).Label);
		}

		[Fact]
		public void AcksAreRecognisedByTheirOwnCheckAndForeignIdsRewritten()
		{
			SysExMessage[] l_Acks = { P3Seq.FirmwareAck(), P3Seq.FirmwareAllOkAck(), P3Seq.FirmwareBadDataNak(), P3Seq.FirmwareBadCsumNak(), P3Seq.GoodDataAck(), P3Seq.BadDataNak() };
			System.Func<SysExMessage, bool>[] l_Checks = { P3Seq.IsFirmwareAck, P3Seq.IsFirmwareAllOkAck, P3Seq.IsFirmwareBadDataNak, P3Seq.IsFirmwareBadCsumNak, P3Seq.IsGoodDataAck, P3Seq.IsBadDataNak };
			// Each of the six acks passes its own check and fails the other five.
			for (int l_Ack = 0; l_Ack < l_Acks.Length; l_Ack++)
			{
				for (int l_Check = 0; l_Check < l_Checks.Length; l_Check++)
				{
					Assert.Equal(l_Ack == l_Check, l_Checks[l_Check](l_Acks[l_Ack]));
				}
			}

			// A good-data ack with other values in its first three bytes is still recognised, and
			// the check rewrites it so it equals GoodDataAck byte for byte.
			SysExMessage l_Foreign = new SysExMessage(SysExType.Start, new byte[] { 0x43, 0x4A, 0x46, 0x00, 0x50, 0x33, 0x10, 0xF7 });
			Assert.True(P3Seq.IsGoodDataAck(l_Foreign));
			Assert.Equal(Bytes(P3Seq.GoodDataAck()), Bytes(l_Foreign));
			// With 0x41, 0x10, 0x00 leading instead, the message is not taken as a P3 packet.
			Assert.False(P3Seq.IsP3SysExPacket(new SysExMessage(SysExType.Start, new byte[] { 0x41, 0x10, 0x00, 0x00, 0x50, 0x33, 0x10, 0xF7 })));
		}

		[Fact]
		public void AuxEventListReadsTheShippedFile()
		{
			P3AuxEvent[] l_Events = P3AuxEventList.Instance.Cast<P3AuxEvent>().ToArray();

			// The file holds two events, 0xB2 and 0xB4, in that order.
			Assert.Equal(new byte[] { 0xB2, 0xB4 }, l_Events.Select(p_Event => p_Event.PAENumber));
			Assert.Equal("Note abs", l_Events[0].Name);
			// Id is the event number without bit 7: 0xB2 & 0x7F = 0x32.
			Assert.Equal(0x32, l_Events[0].Id);
			Assert.EndsWith("step.", l_Events[0].Description);
			// The description ends in a single full stop with no doubled dots.
			Assert.DoesNotContain("..", l_Events[0].Description);
			Assert.Equal("0-127", l_Events[1].Range);
		}
	}
}
