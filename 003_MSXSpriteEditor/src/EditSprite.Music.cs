using System;
using System.Drawing;
using System.Windows.Forms;
using MSXData;
using MSXControls;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Media;
using System.Text.RegularExpressions;

namespace MSXSpriteEditor
{
    // Work in progress: these members move into EditSprite.cs once they are written.
    public partial class EditSprite
    {
        // Music: the demo tunes, the last one rendered (its samples and, for each 1/60 s, the
        // channels' note names) and the clock and player that follow its playing
        const int SoundSampleRate = 44100;
        const int SoundSamplesPerTick = SoundSampleRate / 60;
        readonly List<SoundTables> _demoMusic = new List<SoundTables>();
        short[] _soundWave = new short[0];
        readonly List<string> _soundNotes = new List<string>();
        readonly Stopwatch _soundClock = new Stopwatch();
        SoundPlayer _soundPlayer;

        /// <summary>
        /// Lists the demo tunes of DemoMusic.txt, beside the program, in cbDemoMusic: a blank line
        /// parts the tunes and each is named by its first label.
        /// </summary>
        private void LoadDemoMusic()
        {
            string text = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DemoMusic.txt"));
            foreach (string block in Regex.Split(text.Replace("\r", ""), @"\n\s*\n"))
            {
                SoundTables tune = new SoundTables();
                tune.fromString(block);
                if (tune.nbrtables > 0)
                {
                    _demoMusic.Add(tune);
                    cbDemoMusic.Items.Add(tune.label[0]);
                }
            }
            if (cbDemoMusic.Items.Count > 0)
                cbDemoMusic.SelectedIndex = 0;
        }

        /// <summary>
        /// Renders the chosen demo through a SoundEngine and a ColecoSoundChip until its tables end
        /// (a minute at most, as a repeat never ends), and plays it as a WAV.
        /// </summary>
        private void BPlayMusic_Click(object sender, EventArgs e)
        {
            if (cbDemoMusic.SelectedIndex < 0)
                return;
            SoundEngine engine = new SoundEngine(_demoMusic[cbDemoMusic.SelectedIndex]);
            ColecoSoundChip chip = new ColecoSoundChip(engine);
            List<short> wave = new List<short>();
            _soundNotes.Clear();
            while (!engine.has_ended() && wave.Count < SoundSampleRate * 60)
            {
                if (wave.Count % SoundSamplesPerTick == 0)
                    _soundNotes.Add(NoteNames(engine, chip));
                chip.update(1.0 / SoundSampleRate);
                wave.Add((short)(chip.output() * short.MaxValue));
            }
            _soundWave = wave.ToArray();

            // A 16-bit stereo PCM WAV, as Beep writes it.
            int byteCount = _soundWave.Length * 4;
            MemoryStream stream = new MemoryStream(44 + byteCount);
            BinaryWriter writer = new BinaryWriter(stream);
            foreach (int header in new int[] { 0x46464952, 36 + byteCount, 0x45564157, 0x20746d66, 16, 0x00020001,
                SoundSampleRate, SoundSampleRate * 4, 0x00100004, 0x61746164, byteCount })
                writer.Write(header);
            foreach (short sample in _soundWave)
            {
                writer.Write(sample);
                writer.Write(sample);
            }
            writer.Flush();
            stream.Seek(0, SeekOrigin.Begin);
            _soundPlayer?.Stop();
            _soundPlayer = new SoundPlayer(stream);
            _soundPlayer.Play();
            _soundClock.Restart();
            tSound.Start();
            pbDrawSound.Invalidate();
        }

        /// <summary>
        /// Each channel's note name, or "-" where it is silent.
        /// </summary>
        private static string NoteNames(SoundEngine engine, ColecoSoundChip chip)
        {
            string[] names = new string[4];
            for (int channel = 0; channel < 4; channel++)
                names[channel] = (channel == 0 ? "Noise " : "Tone " + channel + " ") +
                    (engine.is_sounding(channel) ? chip.str_channel_note(channel) : "-");
            return string.Join("   ", names);
        }

        /// <summary>
        /// The sample being played, counted from the start of the last Play Music.
        /// </summary>
        private int SoundPosition()
        {
            return (int)Math.Min(_soundClock.Elapsed.TotalSeconds * SoundSampleRate, _soundWave.Length);
        }

        private void TSound_Tick(object sender, EventArgs e)
        {
            if (SoundPosition() >= _soundWave.Length)
                tSound.Stop();
            pbDrawSound.Invalidate();
        }

        private void PbDrawSound_Paint(object sender, PaintEventArgs e)
        {
            int width = pbDrawSound.Width;
            int middle = pbDrawSound.Height / 2;
            e.Graphics.DrawLine(Pens.LightGray, 0, middle, width, middle);
            if (_soundWave.Length == 0)
                return;
            // Each column spans its share of the samples, from the lowest to the highest.
            for (int x = 0; x < width; x++)
            {
                int low = 0, high = 0;
                for (int i = (int)((long)_soundWave.Length * x / width); i < (long)_soundWave.Length * (x + 1) / width; i++)
                {
                    low = Math.Min(low, _soundWave[i]);
                    high = Math.Max(high, _soundWave[i]);
                }
                e.Graphics.DrawLine(Pens.DarkBlue, x, middle - high * middle / 32768, x, middle - low * middle / 32768);
            }
            int position = SoundPosition();
            int playX = (int)((long)position * (width - 1) / _soundWave.Length);
            e.Graphics.DrawLine(Pens.Red, playX, 0, playX, pbDrawSound.Height);
            e.Graphics.DrawString(_soundNotes[Math.Min(position / SoundSamplesPerTick, _soundNotes.Count - 1)], Font, Brushes.Black, 2, 2);
        }

        /// <summary>
        /// Plays a short tone, from 2000 Hz at the top of the picture down to 100 Hz at the bottom.
        /// </summary>
        private void PbDrawSound_MouseDown(object sender, MouseEventArgs e)
        {
            Beep.PlayTone(500, 2000 - 1900 * e.Y / pbDrawSound.Height, 200);
        }
    }
}
