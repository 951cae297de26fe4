using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MSXData;
using Xunit;

namespace MSXSpriteEditor.Tests
{
    public class MusicTests
    {
        /// <summary>
        /// Runs the tables on a chip one 1/60 s tick at a time. With a whole tick to a step a tone
        /// holds its level, so output() is minus the channel's loudness, 0 when silent.
        /// </summary>
        static List<double> Play(string text, int ticks, Action<int, SoundEngine, ColecoSoundChip> each = null)
        {
            var tables = new SoundTables();
            tables.fromString(text);
            var engine = new SoundEngine(tables);
            var chip = new ColecoSoundChip(engine, 60);
            var outputs = new List<double>();
            for (int tick = 1; tick <= ticks; tick++)
            {
                chip.update(1.0 / 60);
                outputs.Add(chip.output());
                each?.Invoke(tick, engine, chip);
            }
            return outputs;
        }

        [Fact]
        public void PlainNoteThenRestThenEndLeavesTheChipSilent()
        {
            var ended = new List<bool>();
            var outputs = Play("a:\n.db 0x40,0xFE,0x00,0x03,0x62,0x50", 7, (tick, engine, chip) =>
            {
                if (tick == 1)
                    Assert.Equal("A4", chip.str_channel_note(1));
                ended.Add(engine.has_ended());
            });
            Assert.Equal(new[] { -0.25, -0.25, -0.25, 0, 0, 0, 0 }, outputs);
            Assert.Equal(new[] { false, false, false, false, false, true, true }, ended);
        }

        [Fact]
        public void RepeatStartsTheTableAgain()
        {
            var outputs = Play("a:\n.db 0x40,0xFE,0x00,0x02,0x61,0x58", 7);
            Assert.Equal(new[] { -0.25, -0.25, 0, -0.25, -0.25, 0, -0.25 }, outputs);
        }

        [Fact]
        public void SweptNotesStepThePeriodAndTheAttenuationOnToneAndNoise()
        {
            // Tone 3: A4 (period 254) stepped by +32 each tick for 3 steps. Noise: white, loudest,
            // then 2 quieter after 1 tick and again 2 ticks later, for 6 ticks.
            var names = new List<string>();
            var outputs = Play("t:\n.db 0xC1,0xFE,0x20,0x03,0x20,0x11,0xD0\nn:\n.db 0x02,0x04,0x06,0x22,0x21,0x10", 7,
                (tick, engine, chip) => names.Add(engine.is_sounding(3) ? chip.str_channel_note(3) : "-"));
            Assert.Equal(new[] { "A4", "G4", "F4", "-", "-", "-", "-" }, names);
            // The noise alone from tick 4: attenuation 4, then silent after its 6 ticks.
            Assert.Equal(new[] { -0.099526792638374310, -0.099526792638374310, -0.099526792638374310, 0 }, outputs.Skip(3));
            // Ticks 1 to 3 add tone 3 (attenuation 2) to the noise (attenuation 0, 2, 2).
            Assert.Equal(-0.15773933612004830 - 0.25, outputs[0], 12);
            Assert.Equal(-0.15773933612004830 * 2, outputs[1], 12);
        }

        [Fact]
        public void SoundTablesWrittenReadBackTheSame()
        {
            var tables = new SoundTables();
            tables.fromString("tune: ; comment 0x11\n.db 0x40,0xFE ; A4\n.db 0x20,0x123,0x03\nbass:\n.db 0x80,0x02\n");
            Assert.Equal(new[] { 0x40, 0xFE, 0x20 }, tables.table[0]);

            var again = new SoundTables();
            again.fromString(tables.ToString());
            Assert.Equal(2, again.nbrtables);
            Assert.Equal(new[] { "tune", "bass" }, again.label.Take(2));
            Assert.Equal(tables.table[0], again.table[0]);
            Assert.Equal(new[] { 0x80, 0x02 }, again.table[1]);

            // Four tables are held; reading stops at a fifth
            again.fromString("a:\n.db 0x01\nb:\nc:\nd:\n.db 0x04\ne:\n.db 0x05");
            Assert.Equal(4, again.nbrtables);
            Assert.Equal(new[] { 0x04 }, again.table[3]);
        }

        [Fact]
        public void PlayMusicRendersTheDemoChosenAtStartAndDrawsIt()
        {
            using (var form = Editor.Open())
            {
                // The first demo is chosen at start.
                form.Raise("BPlayMusic_Click", "bPlayMusic");
                var wave = form.Get<short[]>("_soundWave");
                var notes = form.Get<List<string>>("_soundNotes");

                // The scale's 136 ticks, and its first note C4 (261.6 Hz) counted by its sign changes
                // over 0.1 s from tick 2.
                Assert.InRange(wave.Length, 136 * 735, 137 * 735);
                int changes = Enumerable.Range(2 * 735, 4410).Count(i => Math.Sign(wave[i]) != Math.Sign(wave[i + 1]));
                Assert.InRange(changes / 2 * 10, 250, 270);
                Assert.Equal("Noise -   Tone 1 C4   Tone 2 -   Tone 3 -", notes[5]);
                Assert.Equal("Noise -   Tone 1 C5   Tone 2 -   Tone 3 -", notes[110]);
                Assert.True(form.Get<Timer>("tSound").Enabled);

                var picture = form.Get<PictureBox>("pbDrawSound");
                using (var bitmap = new Bitmap(picture.Width, picture.Height))
                using (var g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    form.Call("PbDrawSound_Paint", picture, new PaintEventArgs(g, picture.ClientRectangle));
                    // The wave fills the middle of the columns of the first note, and the play line
                    // is near the start.
                    Assert.Equal(Color.DarkBlue.ToArgb(), bitmap.GetPixel(picture.Width / 20, picture.Height / 2 - 10).ToArgb());
                    Assert.Contains(Enumerable.Range(0, picture.Width / 4), x => bitmap.GetPixel(x, picture.Height - 5).ToArgb() == Color.Red.ToArgb());
                }
            }
        }
    }
}
