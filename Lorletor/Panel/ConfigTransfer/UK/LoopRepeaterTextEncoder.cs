using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;

using Lorletor.Panel.ConfigTransfer.UK.Properties;

namespace Lorletor.Panel.ConfigTransfer.UK
{
    /// <summary>
    /// a class for encoding text into loop repeater NT3881D encoded characters
    /// This class is given a file that describes how characters may be encoded
    /// into sequences of bytes.
    /// </summary>
    public class LoopRepeaterTextEncoder:Encoding
    {
        /// <summary>
        /// Shared by every instance and filled once by the static constructor; maps a character to
        /// the byte sequence the display needs for it.
        /// </summary>
        static Dictionary<char, List<byte>> encodingDictionary;

        public override string EncodingName
        {
            get
            {
                return "NT3881D-02";
            }
        }

        /// <summary>
        /// always returns false since some characters require more than one byte to
        /// represent them.
        /// </summary>
        public override bool IsSingleByte
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// construct our encoding dictionary
        /// </summary>
        static LoopRepeaterTextEncoder()
        {
            encodingDictionary = new Dictionary<char, List<byte>>();

            // Each usable line holds a comma-separated list of hex bytes, then the hex character
            // code; lines starting with '#' are skipped.
            string unicodeMapping = CodePages.NT3881D_02;

            string[] lines = unicodeMapping.Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string line in lines)
            {
                if ((line.Length >= 1) && (line[0] != '#')) 
                {
                    // Tabs and spaces both separate fields, and runs of them count as one, so
                    // column alignment in the file does not matter.
                    string[] split = line.Split(new char[] { '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries);

                    if (split.Length >= 2)
                    {
                        // Lines whose first two fields lack the 0x prefix are ignored rather than
                        // rejected, so headers or notes may sit in the file.
                        if (split[0].ToLower().StartsWith("0x") && split[1].ToLower().StartsWith("0x"))
                        {

                            List<byte> nt3881d_02Sequence = new List<byte>();

                            foreach (string nt3881d_02Point in split[0].Split(','))
                            {
                                // Substring(2) drops the 0x prefix; a value above 0xFF or a
                                // malformed hex string throws here and leaves the type unusable.
                                nt3881d_02Sequence.Add(byte.Parse(nt3881d_02Point.Substring(2), NumberStyles.HexNumber));
                            }

                            // A character listed twice keeps its last mapping. For example
                            // "0x41,0x42 0x00C5" maps U+00C5 to the two bytes 41 42.
                            encodingDictionary[System.Convert.ToChar(short.Parse(split[1].Substring(2), NumberStyles.HexNumber))] = nt3881d_02Sequence;
                        }
                    }
                }
            }
        }

        public override int GetByteCount(char[] chars, int index, int count)
        {

            int bytesNeeded = 0;

            for (int i = index; i < (index + count); i++)
            {
                // Must match the GetBytes rule exactly: a mapped character counts its sequence
                // length, any other counts one byte for the question mark.
                if (encodingDictionary.ContainsKey(chars[i]))
                {
                    bytesNeeded += encodingDictionary[chars[i]].Count;
                }
                else
                {
                    bytesNeeded++;
                }
            }

            return bytesNeeded;
        }

        /// <summary>
        /// convert the characters in chars specified by charIndex and charCount, converting
        /// to bytes,
        /// copying those bytes into bytes, starting at byteIndex
        /// </summary>
        /// <param name="chars"></param>
        /// <param name="charIndex"></param>
        /// <param name="charCount"></param>
        /// <param name="bytes"></param>
        /// <param name="byteIndex"></param>
        /// <returns></returns>
        public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex)
        {
            int startByteIndex = byteIndex;
            for (int i = charIndex; i < (charIndex + charCount); i++)
            {
                // Characters with no mapping are written as a single 0x3f question mark, so text
                // still fits the count from GetByteCount.
                if (encodingDictionary.ContainsKey(chars[i]))
                {
                    encodingDictionary[chars[i]].CopyTo(bytes, byteIndex);

                    byteIndex += encodingDictionary[chars[i]].Count;
                }
                else
                {
                    // question mark
                    bytes[byteIndex] = 0x3f;
                    byteIndex++;
                }
            }

            // This returns the number of bytes written.
            return byteIndex - startByteIndex;

        }

        /// <summary>
        /// for safety, return 3*charCount, which is the maximum number of bytes needed to encode a given
        /// NT3881-02 character
        /// </summary>
        /// <param name="charCount"></param>
        /// <returns></returns>
        public override int GetMaxByteCount(int charCount)
        {
            // Assumes no sequence in the mapping file is longer than three bytes; a longer entry
            // would make this undercount.
            return charCount * 3;
        }


        public override int GetCharCount(byte[] bytes, int index, int count)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override int GetMaxCharCount(int byteCount)
        {
            throw new Exception("The method or operation is not implemented.");
        }

    }
}
