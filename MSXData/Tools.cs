/*
 * Provides byte bit helpers, with bit 0 as the least significant bit, used by the tile code, and a
 * splitter that turns assembler text into code and comment pairs, one per input line.
 */
using System;
using System.Collections.Generic;

namespace MSXData
{
    public static class Tools
    {
        public static bool GetBit(byte b, int bitNumber)
        {
            return (b & (1 << bitNumber)) != 0;
        }

        public static byte SetBit(byte b, int bitNumber)
        {
            // Example: SetBit(0x01, 7) gives 0x81.
            return (byte)(b | (1 << bitNumber));
        }

        public static byte ResetBit(byte b, int bitNumber)
        {
            // ~mask clears only the chosen bit, and the byte cast drops the high bits that the int
            // complement sets.
            int mask = (1 << bitNumber);
            return (byte)(b & (~mask));
        }

        public class ParsedCode
        {
            public string Code { get; set; }
            public string Comment { get; set; }

            public ParsedCode() { }
            public ParsedCode(string code) { Code = code; }
            public ParsedCode(string code, string comment) { Code = code; Comment = comment; }

            public static Tools.ParsedCode[] ParseSourceCode(string text)
            {
                List<Tools.ParsedCode> parsedText = new List<Tools.ParsedCode>();
                // Every input line gives one entry, blank lines included, so entries stay in step
                // with the lines of the text.
                foreach (string line in text.Split('\n')) {
                    // Code is the text before the first ';', with tabs turned to spaces and
                    // trimmed, or null when blank. Comment is the trimmed text between the first
                    // and second ';', or null when there is no ';'.
                    string[] toks = line.Split(';');
                    Tools.ParsedCode code = new Tools.ParsedCode();
                    if (!string.IsNullOrWhiteSpace(toks[0])) {
                        code.Code = toks[0].Replace('\t', ' ').Trim();
                        if (toks.Length > 1) {
                            code.Comment = toks[1].Trim();
                        }
                    } else {
                        if (toks.Length > 1) {
                            code.Comment = toks[1].Trim();
                        }
                    }
                    parsedText.Add(code);
                }
                return parsedText.ToArray();
            }

        }
    }
}
