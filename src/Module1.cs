/*
 * Shared static helpers: building the title text from the product version, formatting numbers as
 * padded hex, parsing size and number text, deriving an all-ones address mask from a size, and
 * reading a ROM address range from an XML file. ReadROMSize parses the MIN_ADDR and MAX_ADDR texts
 * with Text2Number and treats its -1 result as failure. Text2Size is the parser used by the size
 * dialog. appName is shared static state and stays null until GetAppName runs.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.CompilerServices;
using HexTool.My.Resources;

namespace HexTool
{
	[StandardModule]
	internal sealed class Module1
	{


		public static string compilerPath;
		public static string appName;
		public static void GetAppName()
		{
			string strVer = Application.ProductVersion;
			// HexTool YY.MM.DD.RR
			// HexTool YY.MM.XX
			// HexTool YY.MM
			string[] verParts = strVer.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
			appName = "HexTool v" + verParts[0] + "." + verParts[1];
		}

		// Convert an Integer to hex format 
		public static string Dec2Hex(uint dec)
		{
			string tmpTxt = Convert.ToString(dec, 16).ToUpper();
			// Pads to an even digit count, then widens to 2, 4 or 8 digits: 499 is "1F3", becomes
			// "01F3" and returns "0x01F3".
			tmpTxt = tmpTxt.PadLeft(tmpTxt.Length % 2 == 0 ? tmpTxt.Length : tmpTxt.Length + 1, '0');
			int tmpLen = tmpTxt.Length;
			switch (tmpLen) {
				case var len when len <= 2:
					tmpTxt = tmpTxt.PadLeft(2, '0');
					break;
				case var len when len <= 4:
					tmpTxt = tmpTxt.PadLeft(4, '0');
					break;
				case var len when len <= 8:
					tmpTxt = tmpTxt.PadLeft(8, '0');
					break;
				default:
					// don't touch this
					break;
			}
			return "0x" + tmpTxt;
		}

		// Convert decimal or hex digits - including units - to any number type
        public static uint Text2Size(string txt)
        {
            string i = txt.Trim().Replace(" ", "").ToUpper();

            // Count units
            int u = 0;
            uint ui = 0;
            foreach (char c in i)
            {
                // Every letter A to Z counts, including hex digits and the x of a 0x prefix. Only
                // a lone K or M acts as a unit; any other letter leaves 0, and the digits are
                // always read as decimal.
                if (string.CompareOrdinal(c.ToString(), "A") >= 0 & string.CompareOrdinal(c.ToString(), "Z") <= 0)
                    u += 1;
            }
            if (u > 1)
            {
                // two letters?
                ui = 0;
            }
            else if (u == 1)
            {
                // one letter?
                if (i.Contains("K"))
                {
                    // KB
                    i = i.Replace("K", "");
                    try
                    {
                       // The product is computed as long and checked when narrowed, so a result
                       // above the uint range throws and becomes 0; "4K" gives 4096.
                       ui = checked((uint)(Convert.ToUInt32(i) * 1024L));
                    }
                    catch (Exception ex)
                    {
                        ui = 0;
                    }

                }
                else if (i.Contains("M"))
                {
                    // MB
                    i = i.Replace("M", "");
                    try
                    {
                        // "16M" gives 16 * 1048576 = 16777216, while "4096M" exceeds the uint
                        // range and yields 0.
                        ui = checked((uint)(Convert.ToUInt32(i) * 1024L * 1024L));
                    }
                    catch (Exception ex)
                    {
                       ui = 0;
                    }
                }
            }
            else
            {
                // only digits?
                try
                {
                    // Empty text or text that is not digits throws here and yields 0.
                    ui = Convert.ToUInt32(i);
                }
                catch (Exception ex)
                {
                    ui = 0;
                }
            }
            return ui;
        }



// Convert decimal or hex digits to any number type
        public static long Text2Number(string txt)
        {
            // -1 is the failure value, and ReadROMSize checks for it.
            long conv = -1;
            string txt2 = txt.Trim().Replace(" ", "").ToLower();

            if (txt2.Length > 2)
            {
                // The 0x prefix is only seen when digits follow it, so "0x1F" gives 31, while a
                // bare "0x" falls through to decimal parsing and yields -1.
                if (string.CompareOrdinal(txt2.Substring(0, 2), "0x") == 0)
                {
                    txt2 = txt2.Substring(2);

                    try
                    {
                        conv = Convert.ToInt64(txt2, 16);
                    }
                    catch (Exception ex)
                    {
                        conv = -1;
                    }
                }
                else
                {
                    // Decimal text is parsed as a 32-bit int, so values beyond int range yield -1
                    // even though the return type is long.
                    try
                    {
                        // Assuming it's an integer already
                        conv = Convert.ToInt32(txt2);
                    }
                    catch (Exception ex)
                    {
                        conv = -1;
                    }
                }
            }
            else
            {
                try
                {
                    // Assuming it's an integer already
                    conv = Convert.ToInt32(txt2);
                }
                catch (Exception ex)
                {
                    conv = -1;
                }
            }
            return conv;
        }

		// Call this function to fetch the "mask" after knowing the size of the loaded SMD
		public static uint GetAddressMask(uint size)
		{
			uint counter = 0;
			// Counts the bit length of size, so the mask is all ones up to the highest set bit.
			// 0x3000 has 14 bits and gives 0x3FFF, a power of two such as 0x4000 gives 0x7FFF, and
			// 0 gives 0.
			while (size != 0)
			{
				size = size >> 1;
				counter += 1;
			}
			return Convert.ToUInt32(Math.Round(Math.Pow(2, counter) - 1));
		}

		public static long ReadROMSize(string mlk)
        {
            System.Xml.XmlReader xrdr = null;
            long lo = 0;
            long hi = 0;
            string sLo = "0";
            string sHi = "0";
            try
            {
                // Finds the first ROM element, then the next MIN_ADDR and MAX_ADDR after it in
                // document order. Any read error is swallowed, leaving "0" in each text not yet
                // reached.
                xrdr = System.Xml.XmlReader.Create(mlk);
                if (xrdr.ReadToFollowing("ROM"))
                {
                    xrdr.ReadToFollowing("MIN_ADDR");
                    sLo = xrdr.ReadElementContentAsString();
                    xrdr.ReadToFollowing("MAX_ADDR");
                    sHi = xrdr.ReadElementContentAsString();
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                if (xrdr != null)
                    xrdr.Close();
            }
            // PRG ROM
            lo = Text2Number(sLo);
            hi = Text2Number(sHi);
            if (lo == -1 | hi == -1)
                return 0L;
            // If MAX_ADDR is not above MIN_ADDR, the result is 0; otherwise the size is inclusive,
            // so 0x8000 to 0xFFFF gives 32768.
            if (lo == -1 | hi == -1 | hi - lo <= 0)
                return 0L;
            return hi - lo + 1;
        }
	}

}
