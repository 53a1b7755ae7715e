/*
 * Converts between hex text and character strings, two hex digits per character. Both methods take
 * the input by ref and consume it from the front, so the caller's variable is empty afterwards.
 */
using System;

namespace DranoTra
{
    public class HexConverter
    {
        //##############################################################################
        //
        // HEX-DATA TO ASCII-STRING
        //
        //##############################################################################
        public string Data_Hex_Asc(ref string Data)
        {
            string s = "";
            while (Data.Length > 0)
            {
                // Example: "4142" gives 0x41 = 65 'A', then 0x42 'B', so "AB". The input length
                // must be even, because a lone last digit makes Substring(0, 2) throw.
                string t = Convert.ToChar(Convert.ToUInt32(Data.Substring(0, 2), 16)).ToString();
                s = s + t;
                Data = Data.Substring(2, Data.Length - 2);
            }
            return s;
        }

        //##############################################################################
        //
        // ASCII-STRING TO HEX-DATA
        //
        //##############################################################################
        public string Data_Asc_Hex(ref string Data)
        {
            string s = "";
            while (Data.Length > 0)
            {
                // Asc gives the character code and Hex its digits, padded to two, so '\n' gives
                // 10, then "A", then "0A". A code of 0x100 or more gives more than two digits, and
                // that output no longer splits back into pairs.
                string t = Microsoft.VisualBasic.Conversion.Hex(Microsoft.VisualBasic.Strings.Asc(Data.Substring(0, 1))).PadLeft(2, '0');
                Data = Data.Substring(1, Data.Length - 1);
                s = s + t;
            }
            return s;
        }
    }
}
