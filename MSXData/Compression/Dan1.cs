/*
 * Packs byte arrays into a bit-level LZ stream of raw bytes, length/offset copies and long literal
 * blocks, and unpacks that stream again. Compress runs LZSS, a dynamic program that keeps the
 * cheapest bit cost per input position in optimals and finds copies through chains of earlier
 * positions in matches, keyed by byte pair; CleanupOptimals then leaves only the chosen steps and
 * WriteLz emits them. Flag and length bits go into bit bytes reserved in the output as they are
 * needed, between the whole bytes. UnCompress reads the same layout back through the reg_A bit
 * buffer. Both start by assigning InputBuffer, which resets all state, and leave their output in
 * Dest.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MSXData.Compression
{
	public class Dan1 : ICompression
	{
		/// <summary>
		/// One entry per input position i: Bits is the cheapest cost found for encoding bytes 0..i,
		/// and Len and Offset describe the last step of that encoding, which ends at i. Offset 0
		/// marks a literal when Len is 1, or a literal block when Len is above 1.
		/// </summary>
		public class Optimal
		{
            public int Bits { get; set; }
            public int Offset { get; set; }
            public int Len { get; set; }

			public Optimal()
            {

            }

			public Optimal(int bits, int offset, int len)
			{
				Bits   = bits;
				Offset = offset;
				Len    = len;
			}
		};

		/// <summary>
		/// Node in a chain of earlier positions that ended the same two-byte pair. The head in
		/// matches holds the newest position. The node whose Next is null ends the chain, and its
		/// Index is never tested as a match.
		/// </summary>
		public class Match
		{
            public int Index { get; set; }
            public Match Next { get; set; }

			public Match()
			{
				Index = 0;
				Next = null;
			}

			public Match(int index)
			{
				Index = index;
            }
		};

        private byte[] inputBuffer;
        /// <summary>
        /// Next bit to set in the current bit byte, from 128 down; 0 means the next WriteBit must
        /// reserve a new bit byte at the write position.
        /// </summary>
        private byte bit_mask;
        /// <summary>
        /// In LZSS this is the input length; in UnCompress it is the read position used by
        /// ReadByte.
        /// </summary>
        private int index_src;
        private int index_dest;
        /// <summary>
        /// Position in Dest of the bit byte that WriteBit is filling.
        /// </summary>
        private int bit_index;
        private int rle_ntimes;
        private bool flag_carry;
        private bool flag_zero;
        private bool bRLE;
        private bool bRLEDATA;

        public byte[] InputBuffer
        {
            get
            {
                return inputBuffer;
            }

            set
            {
                inputBuffer = value;
                // Packed data can outgrow its input; WriteByte grows the buffer when it fills.
                Dest = new byte[Math.Max(MAX_ELIAS_GAMMA, value.Length * 2)];
                // Every optimals entry and chain head is replaced below, so each Compress or
                // UnCompress starts from empty state.
                Reset();
                for (int n=0; n<optimals.Length; ++n)
                {
                    optimals[n] = new Optimal();
                }
                for (int n=0; n<matches.Length; ++n)
                {
                    matches[n] = new Match();
                }
            }
        }
        /// <summary>
        /// Its length is capacity, not the packed or unpacked size, which Compress and UnCompress
        /// return.
        /// </summary>
        public byte[] Dest { get; private set; }

		/// <summary>
		/// Also the smallest size of the output buffer.
		/// </summary>
		static int MAX_ELIAS_GAMMA = 65536;
        static int MAX_LEN = 65535;

		// Possible offsets in bits
        static int BIT_OFFSET1 = 1;
        static int BIT_OFFSET2 = 4;
        static int BIT_OFFSET3 = 8;
        static int BIT_OFFSET4 = 12;

		// Ranges covered by every option
        static int MAX_OFFSET1 = 1 << BIT_OFFSET1;
        /// <summary>
        /// These work out to 2, 18, 274 and 4370. Each range starts where the previous one ends, so
        /// an offset is stored as its distance past the lower ranges in 1, 4, 8 or 12 bits.
        /// </summary>
        static int MAX_OFFSET2 = MAX_OFFSET1 + (1 << BIT_OFFSET2);
        static int MAX_OFFSET3 = MAX_OFFSET2 + (1 << BIT_OFFSET3);
        static int MAX_OFFSET = MAX_OFFSET3 + (1 << BIT_OFFSET4);

        private readonly Match[] matches = new Match[65536];
        /// <summary>
        /// Indexed by input position, so the input must fit in its 524288 entries.
        /// </summary>
        private readonly Optimal[] optimals = new Optimal[65536 << 3];

        /// <summary>
        /// Read-side bit buffer: the bits still to be read sit above one sentinel 1 bit. Starting
        /// at 128 makes the first read_bit load a byte at once.
        /// </summary>
        int reg_A = 128;

		public Dan1()
        {
            Reset();
        }

		void Reset()
        {
			index_src  = 0;
			index_dest = 0;
			bit_mask   = 0;
			reg_A      = 128;
        }

		int MaskByte(int value)
		{
			return (value & 0xff);
		}

		void ResetMatches()
        {
			for (int n = 0; n < 65536; n++)
            {
				matches[n] = new Match();
            }
		}

		/// <summary>
		/// Pushes index in place: the head's old contents move into a new second node and the head
		/// takes the new index. The array slot keeps the same object, and the chain stays newest
		/// first.
		/// </summary>
		void InsertMatch(ref Match match, int index)
        {
			var tmp = new Match
			{
				Index = match.Index,
				Next  = match.Next,
			};

			match.Index = index;
			match.Next  = tmp;
        }

		/// <summary>
		/// Drops everything after this node, which then acts as the end marker, so its own position
		/// is no longer tested.
		/// </summary>
		void FlushMatch(ref Match match)
		{
            for (Match it = match.Next; it != null; it = it.Next)
            {
            }
            match.Next = null;
		}

		void FreeMatches()
        {
			for (int n = 0; n < 65536; n++)
            {
				FlushMatch(ref matches[n]);
            }
        }

		/**
		 * Returns the numbers of bits needed for the elias-gamma codification.
		 */
		public static int EliasGammaBits(int value)
        {
			// One bit plus two per halving down to 1; for example, 5 gives 1 + 2 + 2 = 5 bits, the
			// length of its code 00101.
			int bits = 1;

			for (; value > 1; value >>= 1)
            {
				bits += 2;
            }
			return bits;
        }

		/// <summary>
		/// Cost of a copy step: a flag bit, the Elias-gamma length, and the offset with
		/// WriteOffset's selector bits. Length 1 has two offset forms, length 2 three, and longer
		/// lengths four. For example, length 3 at offset 100 costs 1 + 3 + 1 + 1 + 8 = 14 bits.
		/// </summary>
		public static int CountBits(int offset, int len)
        {
			int bits = 1 + EliasGammaBits(len);

			if (len == 1)
            {
				return bits + 1 + ((offset > MAX_OFFSET1) ? BIT_OFFSET2 : BIT_OFFSET1);
            }
			else if (len == 2)
            {
				return bits + 1 + ((offset > MAX_OFFSET2) ? BIT_OFFSET3 : 1 + ((offset > MAX_OFFSET1) ? BIT_OFFSET2 : BIT_OFFSET1));
            }

			return bits + 1 + ((offset > MAX_OFFSET3) ? BIT_OFFSET4 : 1 + ((offset > MAX_OFFSET2) ? BIT_OFFSET3 : 1 + ((offset > MAX_OFFSET1) ? BIT_OFFSET2 : BIT_OFFSET1)));
		}

        /// <summary>
        /// Walks back from the last position along the chosen steps and zeroes Len and Offset
        /// inside each step. Len stays set only at step ends, which is where WriteLz emits. For
        /// example, a final step of Len 4 ending at 99 clears 96 to 98 and moves on to 95.
        /// </summary>
        void CleanupOptimals()
		{
			int n;
			int index = index_src - 1;

			while (index > 1)
            {
				int len = optimals[index].Len;
				for (n = index - 1; n > index - len; n--)
				{
					optimals[n].Offset = 0;
					optimals[n].Len    = 0;
				}
				index -= len;
			}
		}

		/**
		 * Determines the closest matches for every byte.
		 */
		public int LZSS()
		{
			// Initializes the source length in bytes
			index_src = inputBuffer.Length;

			// Process the byte at index 0

			optimals[0].Bits   = 8;
			// The first byte is stored raw, with no flag bit, hence 8 bits.
			optimals[0].Offset = 0;
			optimals[0].Len    = 1;

			// Each position first gets the literal cost, a flag bit plus 8 bits on top of the cost
			// up to i-1; cheaper options found below overwrite it.
			for (int i = 1; i < index_src; i++)
			{
				// Standard option: byte literal (invalid is litlen=0)

				optimals[i].Bits   = optimals[i - 1].Bits + 1 + 8;
				optimals[i].Offset = 0;
				optimals[i].Len    = 1;

				// Now we test to determine if RLE check is posible.

				if (bRLE && i >= 27)
				{
					// Blocks run from 27 to 282 bytes, so the length minus 27 fits in one byte.
					// Each costs a flag bit, 16 zero bits, a 1 bit, the length byte and 8 bits per
					// byte.
					int k = 282;

					if (k > i) k = i;

                    for (int j = k; j > 26; j--)
                    {
                        // Testing a literal block with associated bit count

                        int c = optimals[i - j].Bits + 1 + 16 + 1 + 8 + j * 8;

                        if (optimals[i].Bits > c)
                        {
                            optimals[i].Bits = c;
                            optimals[i].Len = j;
                        }
                    }
				}

				// Test whether the optimum option is a repeat operation
				int maxoff = MAX_OFFSET2;
                // Single-byte repeats are searched only up to offset 18, the farthest reach of the
                // two length-1 offset forms. Cost rises with offset, so the nearest equal byte
                // that beats the current cost is taken; for example, offset 1 costs 4 bits against
                // 9 for a literal.
                if (maxoff > i)
                    maxoff = i;

                for (int j=1; j<=maxoff; ++j)
                {
                    if (inputBuffer[i] == inputBuffer[i-j])
                    {
                        int b = optimals[i - 1].Bits + CountBits(j, 1);

                        if (b < optimals[i].Bits)
                        {
                            optimals[i].Bits = b;
                            optimals[i].Len = 1;
                            optimals[i].Offset = j;
                            break;
                        }
                    }
                }

                // Every position in this chain ended the same pair, so each candidate already
                // matches for length 2.
                int index = (inputBuffer[i - 1] << 8) | inputBuffer[i];

				Match match = matches[index];
				// maxer is the longest length already priced by a nearer position. A farther
				// offset never costs less, so it is priced only for longer lengths.
				int maxer = 1;

				while ((match.Next != null) && (maxer < MAX_LEN))
				{
					int offset = i - match.Index;

					// The chain runs newest first, so once one position is beyond MAX_OFFSET every
					// older one is too, and as i grows they stay out of range.
					if (offset > MAX_OFFSET)
					{
						FlushMatch(ref match);
						break;
					}

					int k;
					// Each pass prices length k, already known to match, and then compares byte
					// i-k with its copy to see whether length k+1 matches too. The i < offset + k
					// test stops the copy from reaching before the start of the input.
					for (k=2; k<=MAX_LEN; ++k)
                    {
						if (k > maxer)
						{
							// No update is needed if size is 2 and offset > MAX_OFFSET3

							if ((k != 2) || (offset <= MAX_OFFSET3))
                            {
								maxer = k;

								int b = optimals[i - k].Bits + CountBits(offset, k);

								if (optimals[i].Bits > b)
								{
									optimals[i].Bits   = b;
									optimals[i].Offset = offset;
									optimals[i].Len    = k;
								}
                            }
						}

                        if ((i < offset + k) || (inputBuffer[i - k] != inputBuffer[i - k - offset]))
                        {
                            break;
                        }
                    }

                    // When this match stopped one short of the best length and the next chain
                    // position lies right before it, the search steps k positions along the chain
                    // in all. It cuts the chain past MAX_OFFSET and ends at the end marker.
                    if ((k > 6) && (k == maxer - 1) && (match.Index == match.Next.Index + 1))
                    {
                        int count = 1;
                        while (match.Next != null)
                        {
                            match = match.Next;
                            if ((i - match.Index) > MAX_OFFSET)
                            {
                                FlushMatch(ref match);
                                break;
                            }

                            if (++count == k)
                            {
                                break;
                            }
                        }

                        if (match.Next == null)
                        {
                            break;
                        }
                    }

                    match = match.Next;
                }

                // Recorded only after the search, so position i never matches itself.
                InsertMatch(ref matches[index], i);
			}

			// Returns total number of bytes

			int total = (optimals[index_src - 1].Bits + 18 + 7) / 8;

			// Must run before WriteLz, which emits at every entry whose Len is nonzero.
			CleanupOptimals();

			return total;
		}

		/**
		 * Writes a byte in the output buffer
		 */
		void WriteByte(byte value)
		{
			// Doubles the capacity when full, so Dest can be replaced by a larger array partway
			// through writing.
			if (index_dest == Dest.Length)
			{
				var dest = Dest;
				Array.Resize(ref dest, dest.Length * 2);
				Dest = dest;
			}
			Dest[index_dest++] = value;
		}

		/**
		 * Convierte un bit en el buffer de destino
		 */
		void WriteBit(int value)
		{
			// A bit byte is reserved in the output when its first bit is written, and whole bytes
			// follow it; the decoder fetches its next bit byte at the same point, so both sides
			// stay in step. Bits fill from the top bit down.
			if (bit_mask == 0)
			{
				bit_mask  = 128;
				bit_index = index_dest;
				WriteByte(0);
			}

            if (value != 0)
                Dest[bit_index] |= (byte)bit_mask;

			bit_mask >>= 1;
		}

		void WriteBits(int value, int size)
		{
			int i;
			// Writes the low size bits of value, highest first; for example, value 5 with size 4
			// writes 0101.
			int mask = 1;

			for (i = 0; i < size; i++)
            {
				mask <<= 1;
            }

			while (mask > 1)
            {
				mask >>= 1;
				WriteBit(value & mask);
            }
		}

		/**
		 * Writes in destination a value in elias-gamma
		 */
		void WriteEliasGamma(int value)
		{
			// One 0 for each bit below the top 1, then the value from its top 1 down; 5 becomes
			// 00101, and 1 becomes a single 1.
			int mask = 2;

			while (mask <= value)
            {
				WriteBit(0);
				mask <<= 1;
			}
			while ((mask >>= 1) != 0)
            {
				WriteBit(value & mask);
            }
		}

		/// <summary>
		/// option is the match length. The form is picked by 0 bits before a 1, and the shortest
		/// form has no 1. The offset is stored minus 1; for example, length 3 at offset 100 writes
		/// 0, 1 and then byte 81.
		/// </summary>
		void WriteOffset(int value, int option)
		{
			value--;

			if (value >= MAX_OFFSET3)
            {
				WriteBit(1);
				value -= MAX_OFFSET3;
				WriteBits(value >> 8, BIT_OFFSET4 - 8);
				WriteByte((byte)(value & 0xff));
			}
			else if (value >= MAX_OFFSET2)
            {
                if (option > 2)
                {
                    WriteBit(0);
                }
				WriteBit(1);
				value -= MAX_OFFSET2;
				WriteByte((byte)(value & 0xff));
			}
			else if (value >= MAX_OFFSET1)
            {
                if (option > 2)
                {
                    WriteBit(0);
                }
                if (option > 1)
                {
                    WriteBit(0);
                }
				WriteBit(1);
				value -= MAX_OFFSET1;
				WriteBits(value, BIT_OFFSET2);
			}
			else
            {
                if (option > 2)
                {
                    WriteBit(0);
                }
                if (option > 1)
                {
                    WriteBit(0);
                }
				WriteBit(0);
				WriteBits(value, BIT_OFFSET1);
			}
		}

		void WriteDoublet(int length, int offset)
		{
			WriteBit(0);
			WriteEliasGamma(length);
			WriteOffset(offset, length);
		}

		/// <summary>
		/// The 16 zero bits after the flag make read_elias_gamma return 0. The final 0 tells
		/// UnCompress to stop, where a 1 would start a literal block.
		/// </summary>
		void WriteEnd()
		{
			WriteBit(0);        // No more elias-gamma
			WriteBits(0, 16);
			WriteBit(0);
		}

		void WriteLiteralsLength(int length)
		{
			WriteBit(0);
			WriteBits(0, 16);
			WriteBit(1);
			// Lengths from 27 to 282 fit the byte.
			length -= 27;
			WriteByte((byte)length);
		}

		void WriteLiteral(byte c)
		{
			WriteBit(1);
			WriteByte(c);
		}

		void write_destination(string filename)
		{
            using (StreamWriter sr = new StreamWriter(filename, false, Encoding.ASCII))
            {
                for (int n = 0; n < index_dest; n++)
                {
                    sr.Write(Dest[n]);
                }
                sr.Close();
            }
		}

		/**
		 * Escribe en el buffer de destino la informacion en LZ 
		 */
		void WriteLz()
		{
			// Write compressed data in destination buffer

			// Write first "literal" char
			WriteByte(inputBuffer[0]);

			// After CleanupOptimals only step ends carry a nonzero Len; index_ori is the first
			// input byte that the step covers.
			for (int i = 1; i < index_src; i++)
			{
				if (optimals[i].Len > 0)
				{
					int j;
					int index_ori = i - optimals[i].Len + 1;

					if (optimals[i].Offset == 0)
					{
						// Write literal 
						if (optimals[i].Len == 1)
                        {
							WriteLiteral(inputBuffer[index_ori]);
                        }
						else
						{
							// Write literal block
							WriteLiteralsLength(optimals[i].Len);

							for (j = 0; j < optimals[i].Len; j++)
                            {
								WriteByte(inputBuffer[index_ori + j]);
                            }

							rle_ntimes++;
							bRLEDATA = true;
						}
					}
					else
					{
						// Write offset/length
                        WriteDoublet(optimals[i].Len, optimals[i].Offset);
					}
				}
			}

			// End marker
			WriteEnd();
		}

		/**
		 * Compresses buffer
		 * Writes destination with the number of bytes compressed
		 */
		public int Compress(byte[] data)
		{
			InputBuffer = data;

			ResetMatches();

			LZSS();

			WriteLz();

			FreeMatches();

			// The size comes from LZSS's bit count, not from the write position: 8 for the first
			// byte, the steps, 18 end bits and 7 to round up. For example, 1000 bits give 128
			// bytes. The += also leaves that sum in the last optimals entry.
			index_dest = (optimals[index_src - 1].Bits += 25) / 8;

			return index_dest;
		}

		/**
		 * Updates flags
		 */
		void update_flags()
		{
			// Works like an 8-bit shift: bit 8 becomes carry, the value is cut to 8 bits, and zero
			// is set when nothing is left.
			flag_carry = ((reg_A & 0x0100) != 0);
			reg_A = MaskByte(reg_A);
			flag_zero = (reg_A == 0);
		}

		void reset_carry_flags()
		{
			flag_carry = false;
		}

		void sla()
		{
			reg_A <<= 1;
			update_flags();
		}

		void read_bit()
		{
			// When only the sentinel was left, the shift gives 0. A fresh byte is then loaded, its
			// top bit is shifted into carry, and a new sentinel goes into bit 0; for example, 0xA0
			// gives carry 1 and leaves 0x41.
			sla();

			if (flag_zero)
			{
				reg_A = ReadByte();

				sla();
				reg_A |= 1;
			}
		}

		byte ReadByte()
		{
			return inputBuffer[index_src++];
        }

		int read_elias_gamma()
		{
			int i;
			int nbits = 0;
			int value = 1;

			reset_carry_flags();

			// Counts bits up to and including the first 1, then reads one fewer bits below that
			// leading 1; for example, 00101 gives nbits 3 and value 5.
			while (!flag_carry)
			{
				read_bit();
				nbits++;
				// Sixteen zero bits yield 0, the end or literal block marker.
				if (nbits == 16)
					break;
			}

			if (flag_carry)
			{
				for (i = 1; i < nbits; i++)
				{
					read_bit();
					value <<= 1;
					if (flag_carry)
						value |= 1;
				}
			}
			else
			{
				value = 0;
			}

			return value;
		}

		int read_nibble()
		{
            int i;
			int value = 0;

			for (i = 0; i < 4; i++)
			{
				read_bit();
				value <<= 1;
				if (flag_carry)
					value |= 1;
			}

			return value;
		}

		int read_offset(int option)
		{
			int offset;

			// Reads WriteOffset's forms in reverse and returns the stored offset minus 1. For
			// example, a 1 and nibble 3 under length 1 give 5 for a written offset of 6.
			if (option > 2)
			{
				read_bit();
				if (flag_carry)
				{
                    int o1 = read_nibble() + 1;
                    offset = ReadByte();
					return (o1 << 8) + offset + 18;
				}
			}

			if (option > 1)
			{
				read_bit();
				if (flag_carry)
				{
					offset = ReadByte() + 18;
					return offset;
				}
			}

			read_bit();
			if (flag_carry)
			{
				offset = read_nibble() + 2;
			}
			else
			{
				read_bit();
				offset = flag_carry ? 1 : 0;
			}

			return offset;
		}

        /**
		 * Decompress code
		 */
        public int UnCompress(byte[] source)
        {
            InputBuffer = source;
            index_src = 0;

            int i, maxlen, offset, index;

            // The first byte is raw, as WriteLz stores it.
            byte c = ReadByte();
            WriteByte(c);

            while (true)
            {
                read_bit();
                // A 1 flag means a literal byte.
                if (flag_carry)
                {
                    c = ReadByte();
                    WriteByte(c);
                    continue;
                }

                maxlen = read_elias_gamma();

                if (maxlen != 0)
                {
                    offset = read_offset(maxlen);
                    // Offset 1 copies the last written byte.
                    index = index_dest - offset - 1;

                    // Copying one byte at a time lets a copy overlap its own output, so offset 1
                    // with length 5 repeats the last byte five times.
                    for (i = 0; i < maxlen; i++)
                    {
                        c = Dest[index++];
                        WriteByte(c);
                    }
                }
                else
                {
                    // After a zero length, a 0 bit ends the stream, and a 1 bit starts a literal
                    // block of the next byte plus 27 bytes.
                    read_bit();
                    if (!flag_carry)
                        break;

                    maxlen = ReadByte() + 27;

                    for (i = 0; i < maxlen; i++)
                    {
                        WriteByte(ReadByte());
                    }
                }
            }

            return index_dest;
        }
    }
}
