/*
 * Stateless static helpers: byte-to-hex formatting, a reversible one-line escape for backslashes
 * and line breaks, and a decoder that turns two hex digit characters into one byte.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Lorletor.Utils
{
    public class Formatters
    {
        /// <summary>
        /// Each byte becomes a space, 0x and two lowercase digits, so {0x01, 0xAB} gives " 0x01
        /// 0xab" with a leading space; an empty sequence gives "".
        /// </summary>
        public static string HexArray(IEnumerable<byte> bs)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in bs)
                sb.AppendFormat(" 0x{0:x2}", b);
            return sb.ToString();
        }

        /// <summary>
        /// Same digits with no prefix or separator: {0x01, 0xAB} gives "01ab".
        /// </summary>
        public static string HexName(IEnumerable<byte> bs)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in bs)
                sb.AppendFormat("{0:x2}", b);
            return sb.ToString();
        }

        public static string Hex(byte b)
        {
            return String.Format("0x{0:x2}", b);
        }

        /// <summary>
        /// Escapes backslashes and line breaks so the text fits on one line
        /// </summary>
        public static String EscapeLineBreaks(String orig)
        {
            if (orig == null)
                return null;

            StringBuilder sb = new StringBuilder();

            char b;
            // A backslash becomes two backslashes, LF becomes backslash-n and CR becomes
            // backslash-r; doubling the backslash lets DeEscapeLineBreaks tell an escaped line
            // break from a literal backslash followed by n.
            foreach (char c in orig)
            {
                b = c;
                if (b == '\\')
                    sb.Append("\\\\");
                else if (b == '\n')
                    sb.Append("\\n");
                else if (b == '\r')
                    sb.Append("\\r");
                else
                    sb.Append(b);
            }
            return sb.ToString();
        }

        public static string DeEscapeLineBreaks(string orig)
        {
            if (orig == null)
                return null;

            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < orig.Length; i++)
            {
                // A backslash as the last character has no partner and is copied as it is.
                if (orig[i] == '\\' && i < orig.Length - 1) // We should ignore this last pair of "\" character if at the end of column data
                {
                    i++;
                    // Upper-case R and N decode too; an unknown pair such as backslash-t keeps
                    // both characters.
                    if (orig[i] == '\\')
                        sb.Append('\\');
                    else if (orig[i] == 'r' || orig[i] == 'R')
                        sb.Append('\r');
                    else if (orig[i] == 'n' || orig[i] == 'N')
                        sb.Append('\n');
                    else
                    {
                        // Unknown escaped sequence... Just append it + 1 normal character
                        sb.Append(orig[i - 1]);
                        sb.Append(orig[i]);
                    }
                }
                else
                {
                    sb.Append(orig[i]);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// High digit first: '4' and 'A' give 0x4A. Only the low four bits of each converted value
        /// are kept, so lower-case 'a' to 'f' also decode (97 - 65 + 10 = 42, low bits 10), and a
        /// character below '0' contributes its own low four bits.
        /// </summary>
        public static byte DecodeTextBytePair(byte b1, byte b2)
        {
            if (b1 >= '0' && b1 <= '9')
                b1 = (byte)(b1 - '0');
            else if (b1 > '9')
                b1 = (byte)(b1 - 'A' + 10);

            if (b2 >= '0' && b2 <= '9')
                b2 = (byte)(b2 - '0');
            else if (b2 > '9')
                b2 = (byte)(b2 - 'A' + 10);

            return (byte)(((b1 & 0xF) << 4) + (b2 & 0xF));
        }   

    }
}
