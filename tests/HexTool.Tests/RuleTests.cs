using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace HexTool.Tests
{
	// The rules that the jobs rest on: Module1's conversions and the Intel HEX parse.
	public class RuleTests
	{
		[Theory]
		[InlineData("128", 128u)]
		[InlineData(" 4 k", 4096u)]
		[InlineData("16M", 16777216u)]
		[InlineData("KM", 0u)]
		[InlineData("4096M", 0u)]
		[InlineData("3Q", 0u)]
		[InlineData("-5", 0u)]
		public void Text2Size_ReadsDigitsWithKOrM(string text, uint size)
		{
			Assert.Equal(size, Module1.Text2Size(text));
		}

		[Theory]
		[InlineData("0x1f", 31L)]
		[InlineData(" 42 ", 42L)]
		[InlineData("0x", -1L)]
		[InlineData("0xZZ", -1L)]
		[InlineData("3000000000", -1L)]
		public void Text2Number_ReadsHexOrDecimal(string text, long number)
		{
			Assert.Equal(number, Module1.Text2Number(text));
		}

		[Fact]
		public void Dec2Hex_PadsToTwoFourOrEightDigits()
		{
			Assert.Equal(new[] { "0x05", "0x0123", "0x00012345" }, new uint[] { 5, 0x123, 0x12345 }.Select(Module1.Dec2Hex));
		}

		[Fact]
		public void GetAddressMask_CoversTheHighestBit()
		{
			Assert.Equal(new uint[] { 0, 1, 0x3FF, 0x1FFFF }, new uint[] { 0, 1, 0x300, 0x10000 }.Select(Module1.GetAddressMask));
		}

		[Fact]
		public void ReadROMSize_ReadsTheInclusiveRange_OrGivesZero()
		{
			string mlk = Ui.TempFile("rom.mlk");
			File.WriteAllText(mlk, "<?xml version=\"1.0\"?>\r\n<MCU>\r\n\t<NAME>P16F877</NAME>\r\n\t<ROM>\r\n\t\t<MIN_ADDR>0x8000</MIN_ADDR>\r\n\t\t<MAX_ADDR>0xFFFF</MAX_ADDR>\r\n\t</ROM>\r\n</MCU>\r\n");
			Assert.Equal(0x8000, Module1.ReadROMSize(mlk));
			Assert.Equal(0, Module1.ReadROMSize(Ui.TempFile("missing.mlk")));
			File.WriteAllText(mlk, "<MCU><ROM><MIN_ADDR>0x100</MIN_ADDR><MAX_ADDR>0x100</MAX_ADDR></ROM></MCU>");
			Assert.Equal(0, Module1.ReadROMSize(mlk));
		}

		// Loads the lines as a HEX file into an image of the given size, and returns the image
		// and the message boxes shown.
		private static List<byte> LoadHex(uint size, List<string> seen, params string[] lines)
		{
			string path = Ui.TempFile("rules.hex");
			File.WriteAllLines(path, lines);
			List<byte> bytes = new List<byte>();
			Ui.Run(form => seen.AddRange(Ui.Answer(() => Ui.Call(form, "LoadHex", path, bytes, size, (byte)0xEE))));
			return bytes;
		}

		[Fact]
		public void LoadHex_PlacesDataAtTheSegmentAndLinearBases_UntilTheEndRecord()
		{
			List<string> seen = new List<string>();
			List<byte> bytes = LoadHex(0x20000, seen,
				":0300300002337A1E",
				":020000020010EC",
				":02000400AABB95",
				":020000040001F9",
				":01000200CC31",
				":04FFFE0001020304F5",
				":00000001FF",
				":01000000DD22");
			Assert.Equal(new[] { "Error parsing HEX file! Line: 6\r\nDescription: AddressOutOfRange" }, seen);
			Assert.Equal(0x20000, bytes.Count);
			Assert.Equal(new byte[] { 2, 0x33, 0x7A }, bytes.Skip(0x30).Take(3));
			Assert.Equal(new byte[] { 0xAA, 0xBB }, bytes.Skip(0x104).Take(2));
			Assert.Equal(0xCC, bytes[0x10002]);
			// The record past the image is reported and skipped, as is the one after the end record.
			Assert.Equal(0x20000 - 6, bytes.Count(b => b == 0xEE));
		}

		[Theory]
		[InlineData("0100400011AE")]
		[InlineData(":0100400011AF")]
		public void LoadHex_StopsAtABadStartCodeOrChecksum(string bad)
		{
			List<string> seen = new List<string>();
			List<byte> bytes = LoadHex(0x100, seen, ":0300300002337A1E", bad, ":01000200CC31");
			Assert.StartsWith("Error parsing HEX file! Line: 2\r\nDescription: Bad", Assert.Single(seen));
			Assert.Equal(new byte[] { 2, 0x33, 0x7A }, bytes.Skip(0x30).Take(3));
			Assert.Equal(0x100 - 3, bytes.Count(b => b == 0xEE));
		}

		[Fact]
		public void LoadHex_ShowsTheLineOfAMalformedRecord()
		{
			List<string> seen = new List<string>();
			LoadHex(0x100, seen, ":0300300002337A1E", "", ":03003000");
			Assert.StartsWith("Error parsing HEX file! Line: 3", Assert.Single(seen));
		}
	}
}
