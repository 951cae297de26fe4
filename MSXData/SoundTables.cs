/*
 * Holds up to four labelled lists of byte values and converts them to and from assembler text: a
 * `label:` line followed by a `.db    0x..,0x..` line. ToString writes the first nbrtables tables.
 * fromString rebuilds them in place with a single character scanner. The three fields are shared
 * state: nbrtables says how many entries of table and label are live, and entries past it may
 * still hold older data.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace MSXData
{
    public class SoundTables
    {
        // each sound stream can be given a name
        // it defaults to "" or blank if not used

        public List<int>[] table;      // tables of ints
        public string[] label;          // names of tables
        /// <summary>
        /// Counts live tables. While parsing, the table at index nbrtables - 1 is the one values
        /// are added to, and no index past 3 is ever used.
        /// </summary>
        public int nbrtables;         // current number of tables

        // constructor
        public SoundTables()
        {
            // create the four empty tables
            table = new List<int>[4];
            // Each list is created once here and fromString reuses it by clearing, so each slot
            // keeps the same List object for the life of the instance.
            for (int i = 0; i < table.Length; i++) table[i] = new List<int>();
            label = new string[4];
            label[0] = "";
            label[1] = "";
            label[2] = "";
            label[3] = "";
            nbrtables = 0;
        }

        // externalise as a string
        //=========================
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Only the first nbrtables entries are written, each as a label line and then one .db
            // line. Example: label "bell" with values 1 and 255 gives "bell:\n.db    0x01,0xFF\n".
            for (int count = 0; count < nbrtables; count++)
            {
                sb.Append(label[count] + ":\n");
                sb.Append(".db    ");
                for (int inner = 0; inner < table[count].Count; inner++)
                {
                    // X2 pads to two upper-case hex digits, so 10 is written as 0x0A.
                    sb.AppendFormat("0x" + "{0:X2}", table[count][inner]);
                    // The last value ends the line instead of taking a comma.
                    if (inner < table[count].Count - 1)
                    {
                        sb.Append(",");
                    }
                    else
                    {
                        sb.Append("\n");
                    }
                }
            }

            return sb.ToString();
        }

        //-------------------------------

        // internalise from string
        //========================
        public void fromString(string s)
        {
            // Lines are split on '\n' alone, so a trailing '\r' from Windows line ends stays in
            // the line. It falls to the default case and only reaches the label text, and the
            // end-of-line TrimEnd test ignores it.
            string[] lines = s.Split('\n');      // primary sep is each line
            // The count is reset but the lists are not cleared here. Each list is cleared only
            // when its label is read again, so a table past the new count keeps its old values.
            nbrtables = 0;                      // start table 0

            // process the line
            bool comment, hashFound, hexNumFound;
            string label;
            int num, inner;

            char character;
            for (int count = 0; count < lines.Length; count++)
            {
                // All scanner state restarts on each line, so a value or directive never carries
                // over a line break; only nbrtables links one line to the next.
                comment = false;
                hashFound = false;
                hexNumFound = false;
                label = null;
                num = -1;

                for (inner = 0; inner < lines[count].Length; inner++)
                {
                    character = lines[count][inner];
                    switch (character)
                    {
                        default:
                            break;
                        case '.':
                            // A '.' before the first label is ignored, so data lines with no table
                            // never turn on value reading and table[nbrtables - 1] is never
                            // reached with index -1.
                            if (comment || nbrtables <= 0)
                                continue;
                            // A second '.' on one line first stores the value pending from the run
                            // before it.
                            if (hexNumFound && num != -1) table[nbrtables - 1].Add(num);
                            num = -1;
                            hexNumFound = false;
                            // The directive name after '.', such as db, is skipped because
                            // hexNumFound is still false, so its letters only go to the label
                            // text. The first space after it turns on value reading.
                            hashFound = true;
                            continue;
                        case ',':
                            // A comma stores the finished value and sets num to 0 for the next
                            // one. The digits that follow build that value, and an 'x' is passed
                            // over by the default case.
                            if (hexNumFound && num != -1)
                            {
                                table[nbrtables - 1].Add(num);
                                num = 0;
                            }
                            label = "";
                            continue;
                        case ';':
                            if (comment)
                                continue;
                            // The text before ';' is checked so that a line such as ".db    0x01,
                            // ; note" does not store an extra value of 0.
                            if (hexNumFound && num != -1 && !lines[count].Substring(0, inner).TrimEnd().EndsWith(",")) table[nbrtables - 1].Add(num);
                            num = -1;
                            label = "";
                            // Everything after ';' is skipped, but a value completed before it is
                            // stored first; a comma just before it starts no value.
                            comment = true;
                            continue;
                        case ':':
                            if (comment) continue;
                            // Only four tables are held, so reading stops at a fifth label.
                            if (nbrtables == table.Length) return;
                            // The list is cleared here rather than at the start of parsing, so a
                            // table is emptied only when its label is reached.
                            table[nbrtables].Clear();
                            // Label text gathers the characters seen since the last ',', ';' or
                            // ':', with spaces already kept out by the space case. The null check
                            // covers a ':' that comes first on a line. Example: "bell 1:" gives
                            // "bell1".
                            this.label[nbrtables] = (label ?? "").Replace(" ", "");
                            this.nbrtables++;
                            label = "";
                            num = -1;
                            continue;
                        // Each hex digit case shifts the value one hex place and adds the digit,
                        // but only while values are being read outside a comment. Example: after
                        // ".db " the text "0x1F" gives 0, stays 0 at 'x', then 1, then 31. Going
                        // over 255 sets num to -1, and such a value is never stored.
                        case '0': // you get the idea the hex code bit
                            if (!comment && hexNumFound && num != -1)
                            {
                                num = num * 16;
                                if (num > 255) num = -1;
                            }
                            // Digits are added to the label text even inside a comment, so labels
                            // may hold digits.
                            label += character.ToString();
                            continue;
                        case '1':
                            if (!comment && hexNumFound && num != -1)
                            {
                                num = (num * 16) + 1;
                                if (num > 255) num = -1;
                            }
                            label += character.ToString();
                            continue;
                        case '2':
                            if (!comment && hexNumFound && num != -1)
                            {
                                num = (num * 16) + 2;
                                if (num > 255) num = -1;
                            }
                            label += character.ToString();
                            continue;
                        case '3':
                            if (!comment && hexNumFound && num != -1)
                            {
                                num = (num * 16) + 3;
                                if (num > 255) num = -1;
                            }
                            label += character.ToString();
                            continue;
                        case '4':
                            if (!comment && hexNumFound && num != -1)
                            {
                                num = (num * 16) + 4;
                                if (num > 255) num = -1;
                            }
                            label += character.ToString();
                            continue;
                        case '5':
                            if (!comment && hexNumFound && num != -1)
                            {
                                num = (num * 16) + 5;
                                if (num > 255) num = -1;
                            }
                            label += character.ToString();
                            continue;
                        case '6':
                            if (!comment && hexNumFound && num != -1)
                            {
                                num = (num * 16) + 6;
                                if (num > 255) num = -1;
                            }
                            label += character.ToString();
                            continue;
                        case '7':
                            if (!comment && hexNumFound && num != -1)
                            {
                                num = (num * 16) + 7;
                                if (num > 255) num = -1;
                            }
                            label += character.ToString();
                            continue;
                        case '8':
                            if (!comment && hexNumFound && num != -1)
                            {
                                num = (num * 16) + 8;
                                if (num > 255) num = -1;
                            }
                            label += character.ToString();
                            continue;
                        case '9':
                            if (!comment && hexNumFound && num != -1)
                            {
                                num = (num * 16) + 9;
                                if (num > 255) num = -1;
                            }
                            label += character.ToString();
                            continue;
                        case 'A':
                        case 'a':
                            if (!comment && hexNumFound && num != -1)
                            {
                                num = (num * 16) + 10;
                                if (num > 255) num = -1;
                            }
                            label += character.ToString();
                            continue;
                        case 'B':
                        case 'b':
                            if (!comment && hexNumFound && num != -1)
                            {
                                num = (num * 16) + 11;
                                if (num > 255) num = -1;
                            }
                            label += character.ToString();
                            continue;
                        case 'C':
                        case 'c':
                            if (!comment && hexNumFound && num != -1)
                            {
                                num = (num * 16) + 12;
                                if (num > 255) num = -1;
                            }
                            label += character.ToString();
                            continue;
                        case 'D':
                        case 'd':
                            if (!comment && hexNumFound && num != -1)
                            {
                                num = (num * 16) + 13;
                                if (num > 255) num = -1;
                            }
                            label += character.ToString();
                            continue;
                        case 'E':
                        case 'e':
                            if (!comment && hexNumFound && num != -1)
                            {
                                num = (num * 16) + 14;
                                if (num > 255) num = -1;
                            }
                            label += character.ToString();
                            continue;
                        case 'F':
                        case 'f':
                            if (!comment && hexNumFound && num != -1)
                            {
                                num = (num * 16) + 15;
                                if (num > 255) num = -1;
                            }
                            label += character.ToString();
                            continue;
                        // A space counts only when it is the first one after a '.'. All other
                        // spaces are dropped and never reach the label text.
                        case ' ':
                            if (!hashFound) continue;
                            hashFound = false;
                            hexNumFound = true;
                            num = 0;
                            continue;
                    }
                    // Characters with no case of their own, such as letters past f, 'x', '-' or
                    // tabs, arrive here and are added to the label unless they follow a ';'.
                    if (!comment) label += character.ToString();
                }
                // A value still pending at the end of the line is stored, because a line's last
                // value has no comma after it; a trailing comma starts no value.
                if (!comment && hexNumFound && num != -1 && !lines[count].TrimEnd().EndsWith(",")) table[nbrtables - 1].Add(num);
            }
        }
    }
}
