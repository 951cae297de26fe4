/*
 * Checks each compressor that Options creates by unpacking its output with decoders written here
 * from each format's bit layout, for RLE, Pletter and Dan3, and with the library's own Dan1 class
 * for Dan1. Cases pairs every compression type with three inputs from Data; each result must
 * unpack to the input, and the runs input must also shrink to under a quarter. A separate test
 * reuses one Dan1 instance past 64K. The Pletter and Dan3 decoders read through Bits, which takes
 * flag bytes and data bytes from one stream, so their calls must follow the encoder's order
 * exactly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MSXData.Compression;
using Xunit;

namespace MSXSpriteEditor.Tests
{
    public class CompressionTests
    {
        public static IEnumerable<object[]> Cases()
        {
            // Every value of the enum, so a new compression type is tested without touching this
            // list.
            foreach (Options.CompressionTypes type in Enum.GetValues(typeof(Options.CompressionTypes)))
                foreach (string kind in new[] { "runs", "repeats", "no repeats" })
                    yield return new object[] { type, kind };
        }

        [Theory]
        [MemberData(nameof(Cases))]
        public void PackedDataUnpacksToTheInput(Options.CompressionTypes type, string kind)
        {
            byte[] data = Data(kind);
            ICompression compression = Options.CreateCompression(type);

            // Compress returns the packed length; Dest can be longer, so only the first count
            // bytes are taken.
            int count = compression.Compress(data);

            Assert.Equal(data, Unpack(type, compression.Dest.Take(count).ToArray()));
            // The runs input is 574 bytes, so it must pack into fewer than 574 / 4 = 143.
            if (kind == "runs")
                Assert.True(count < data.Length / 4, type + " packed " + data.Length + " bytes into " + count);
        }

        [Fact]
        public void Dan1PacksAndUnpacksPast64KAgainOnTheSameInstance()
        {
            // Runs of 300 bytes, each one up from the last, so the bytes past 64K differ from those
            // at the start; they pack to far fewer bytes than they unpack to.
            byte[] data = Enumerable.Range(0, 70000).Select(i => (byte)(i / 300)).ToArray();
            // i / 300 reaches only 233 at i = 69,999, so every value fits a byte without wrapping.
            var dan1 = new Dan1();
            int count = dan1.Compress(data);
            byte[] packed = dan1.Dest.Take(count).ToArray();
            // A second Compress on the same instance must give the same length and bytes, so
            // nothing from the first pass carries over.
            Assert.Equal(count, dan1.Compress(data));
            Assert.Equal(packed, dan1.Dest.Take(count));
            // Unpacking twice checks the same for UnCompress.
            for (int pass = 0; pass < 2; pass++)
            {
                count = dan1.UnCompress(packed);
                Assert.Equal(data, dan1.Dest.Take(count));
            }
        }

        /// <summary>
        /// Runs longer than every format's longest run or match; blocks repeated next to each
        /// other and again 700 and 2,500 bytes later; and 255 bytes that all differ, which Dan1
        /// packs into whole bytes, so its end mark is the last bit.
        /// </summary>
        static byte[] Data(string kind)
        {
            // The fixed seed makes the noise the same on every run; noise draws from one shared
            // Random, so the order of its calls fixes the data.
            var random = new Random(4);
            Func<int, byte[]> noise = n => Enumerable.Range(0, n).Select(i => (byte)random.Next(256)).ToArray();
            switch (kind)
            {
                case "runs":
                    // 300 zeros, three 0x55, 140 of 0xFF, two single bytes and 129 of 0x22: 574
                    // bytes.
                    return Enumerable.Repeat((byte)0, 300).Concat(Enumerable.Repeat((byte)0x55, 3))
                        .Concat(Enumerable.Repeat((byte)0xFF, 140)).Concat(new byte[] { 1, 2 })
                        .Concat(Enumerable.Repeat((byte)0x22, 129)).ToArray();
                case "repeats":
                    byte[] block = noise(60);
                    return block.Concat(block).Concat(noise(700)).Concat(block).Concat(noise(2500)).Concat(block)
                        .Concat(Enumerable.Range(0, 40).SelectMany(i => block)).ToArray();
                default:
                    // 167 is odd, so i * 167 mod 256 is different for every i from 0 to 254.
                    return Enumerable.Range(0, 255).Select(i => (byte)(i * 167)).ToArray();
            }
        }

        /// <summary>
        /// Unpacks as each format's published decoder does; reading past the packed bytes throws.
        /// </summary>
        internal static byte[] Unpack(Options.CompressionTypes type, byte[] packed)
        {
            switch (type)
            {
                case Options.CompressionTypes.Pletter:
                    return UnpackPletter(new Bits(packed));
                case Options.CompressionTypes.RLE:
                    return UnpackRle(packed);
                case Options.CompressionTypes.Dan3:
                    return UnpackDan3(new Bits(packed));
                default:
                    var dan1 = new Dan1();
                    int count = dan1.UnCompress(packed);
                    return dan1.Dest.Take(count).ToArray();
            }
        }

        static byte[] UnpackRle(byte[] packed)
        {
            var output = new List<byte>();
            int index = 0;
            // Code 0xFF ends the data; a code below 0x80 is followed by code + 1 literal bytes,
            // and a higher one by one byte repeated (code & 0x7F) + 1 times, so 0x83 0x55 gives
            // four 0x55; as 0xFF ends, the longest run is 0xFE, 127 bytes.
            for (byte code = packed[index++]; code != 0xFF; code = packed[index++])
            {
                if (code < 0x80)
                    output.AddRange(packed.Skip(index).Take(code + 1));
                else
                    output.AddRange(Enumerable.Repeat(packed[index], (code & 0x7F) + 1));
                // Steps past the literals, or past the single repeated byte.
                index += code < 0x80 ? code + 1 : 1;
            }
            return output.ToArray();
        }

        static byte[] UnpackPletter(Bits bits)
        {
            // These three bits give how many extra bits, less one, a long offset carries.
            int mode = bits.Read(3);
            // The first byte is a literal with no flag bit before it.
            var output = new List<byte> { bits.Byte() };
            while (true)
            {
                // Flag 0 is a literal, flag 1 a match.
                if (bits.Read(1) == 0)
                {
                    output.Add(bits.Byte());
                    continue;
                }
                int length = 1;
                // The length is a gamma code: while a 1 bit follows, one more data bit is taken,
                // so bits 1, 0, 0 give length 2 and a copy of 3 bytes, and a single 0 gives length
                // 1.
                if (bits.Read(1) == 1)
                {
                    do
                    {
                        length = length * 2 + bits.Read(1);
                        // A length past 0xFFFF is the end mark.
                        if (length > 0xFFFF)
                            return output.ToArray();
                    } while (bits.Read(1) == 1);
                }
                int offset = bits.Byte();
                // An offset byte with its top bit set gains mode + 1 bits above its low seven:
                // with mode 2, byte 0x85 and bits 011 the offset is 128 + (3 << 7) + 5 = 517, a
                // distance of 518.
                if (offset >= 128 && mode > 0)
                    offset = 128 + (bits.Read(mode + 1) << 7) + (offset & 0x7F);
                Copy(output, offset + 1, length + 1);
            }
        }

        static byte[] UnpackDan3(Bits bits)
        {
            int extra = 0;
            // Leading 1 bits count the extra high bits the longest offsets carry.
            while (bits.Read(1) == 1)
                extra++;
            var output = new List<byte> { bits.Byte() };
            while (true)
            {
                // Unlike Pletter, flag 1 here is the literal.
                if (bits.Read(1) == 1)
                {
                    output.Add(bits.Byte());
                    continue;
                }
                int zeros = 0;
                // Up to seven 0 bits; fewer than seven end on the 1 bit that stopped the loop, and
                // seven are an escape.
                while (zeros < 7 && bits.Read(1) == 0)
                    zeros++;
                if (zeros == 7)
                {
                    // After the escape, 0 ends the data and 1 starts a block of byte + 1 literals.
                    if (bits.Read(1) == 0)
                        return output.ToArray();
                    int count = bits.Byte() + 1;
                    for (int i = 0; i < count; i++)
                        output.Add(bits.Byte());
                    continue;
                }
                // With z zeros the length is 2^(z+1) plus a (z + 1)-bit number, less one: no zeros
                // gives 1 or 2, one zero gives 3 to 6.
                int length = (1 << (zeros + 1)) + bits.Read(zeros + 1) - 1;
                int offset;
                // A 1-byte match has offset 0, 1 or 2; a longer one uses a byte plus 32, five
                // bits, or extra + 1 high bits and a byte plus 288.
                if (length == 1)
                    offset = bits.Read(1) == 0 ? 0 : bits.Read(1) + 1;
                else if (bits.Read(1) == 0)
                    offset = bits.Byte() + 32;
                else if (bits.Read(1) == 0)
                    offset = bits.Read(5);
                else
                    offset = (bits.Read(extra + 1) << 8) + bits.Byte() + 288;
                // Dan3 copies length bytes where Pletter copies length + 1; both add one to the
                // offset.
                Copy(output, offset + 1, length);
            }
        }

        static void Copy(List<byte> output, int offset, int length)
        {
            // Copying one byte at a time lets the source overlap the bytes being written: distance
            // 1 and length 4 repeat the last byte four times.
            for (int i = 0; i < length; i++)
                output.Add(output[output.Count - offset]);
        }

        /// <summary>
        /// Bits come from the top of a flag byte, taken from the stream between data bytes when
        /// the previous one is used up.
        /// </summary>
        class Bits
        {
            readonly byte[] _data;
            int _index;
            int _flags;
            int _mask;

            public Bits(byte[] data)
            {
                _data = data;
            }

            public byte Byte()
            {
                return _data[_index++];
            }

            public int Read(int count)
            {
                int value = 0;
                for (int i = 0; i < count; i++)
                {
                    // _mask starts at 0, so the first Read takes a flag byte; after that a new one
                    // is taken only once the current one's eight bits are spent, at whatever point
                    // in the stream Byte has reached.
                    if (_mask == 0)
                    {
                        _flags = Byte();
                        _mask = 128;
                    }
                    // Bits come most significant first.
                    value = value * 2 + ((_flags & _mask) != 0 ? 1 : 0);
                    _mask >>= 1;
                }
                return value;
            }
        }
    }
}
