using System;
using System.Collections.Generic;

namespace MSXData
{
	/// <summary>
	/// The chip's "BIOS": plays ColecoVision sound data on a ColecoSoundChip the way the BIOS sound
	/// routines do. Each table is one list of notes; update_sound runs once every 1/60 s and counts
	/// the notes down.
	/// </summary>
	public class SoundEngine
	{
		ColecoSoundChip chip;

		List<int>[] tables;
		bool[] ended;
		int[] position;
		// Ticks left of the current note; for a frequency-swept note, steps left.
		int[] length;
		int[] channel;
		// For a noise note, the noise code.
		int[] period;
		int[] attenuation;
		int[] frequency_step;
		int[] attenuation_step;
		// Sweep timers: ticks to the next step in the low nibble, the ticks between steps in the
		// high nibble. 0 means no sweep.
		int[] frequency_timer;
		int[] attenuation_timer;
		int[] channel_attenuation = { 15, 15, 15, 15 };

		/// <summary>
		/// Plays the first nbrtables tables of the sound data, side by side.
		/// </summary>
		public SoundEngine(SoundTables sound)
		{
			int count = sound.nbrtables;
			tables = new List<int>[count];
			Array.Copy(sound.table, tables, count);
			ended = new bool[count];
			position = new int[count];
			length = new int[count];
			channel = new int[count];
			period = new int[count];
			attenuation = new int[count];
			frequency_step = new int[count];
			attenuation_step = new int[count];
			frequency_timer = new int[count];
			attenuation_timer = new int[count];
		}

		public void setSoundChip(ColecoSoundChip soundChip)
		{
			chip = soundChip;
		}

		/// <summary>
		/// True once every table has reached its end.
		/// </summary>
		public bool has_ended()
		{
			return Array.TrueForAll(ended, e => e);
		}

		/// <summary>
		/// True while the channel (0 noise, 1 to 3 tone) plays a note that can be heard.
		/// </summary>
		public bool is_sounding(int channel)
		{
			return channel_attenuation[channel] < 15;
		}

		public void update_sound()
		{
			for (int t = 0; t < tables.Length; t++)
			{
				if (ended[t])
				{
					continue;
				}
				if (length[t] > 0)
				{
					sweep(t);
				}
				if (length[t] == 0)
				{
					next_note(t);
				}
			}
		}

		private void sweep(int t)
		{
			// The attenuation step is the high nibble (signed) and the steps left the low nibble.
			if ((attenuation_step[t] & 15) > 0 && count_down(ref attenuation_timer[t]))
			{
				attenuation[t] = (attenuation[t] + (attenuation_step[t] >> 4)) & 15;
				attenuation_step[t]--;
				set_chip(t);
			}
			if (frequency_timer[t] == 0)
			{
				length[t]--;
			}
			else if (count_down(ref frequency_timer[t]))
			{
				period[t] = (period[t] + (sbyte)frequency_step[t]) & 1023;
				length[t]--;
				set_chip(t);
			}
		}

		/// <summary>
		/// Counts the low nibble down; when it runs out, reloads it from the high nibble and
		/// returns true.
		/// </summary>
		private static bool count_down(ref int timer)
		{
			timer = (timer & 0xF0) | ((timer - 1) & 15);
			if ((timer & 15) != 0)
			{
				return false;
			}
			timer |= timer >> 4;
			return true;
		}

		/// <summary>
		/// Reads the table's next note. The first byte is CCxxxxxx, CC the channel: CC1DDDDD rests
		/// DDDDD ticks, CC010000 ends, CC011000 starts the table again, CC0000FA is a note, with a
		/// frequency sweep if F and an attenuation sweep if A.
		/// </summary>
		private void next_note(int t)
		{
			List<int> table = tables[t];
			if (position[t] >= table.Count)
			{
				ended[t] = true;
				return;
			}
			int b = table[position[t]];
			if ((b & 0x38) == 0x18)
			{
				position[t] = 0;
				b = table[0];
			}
			channel[t] = b >> 6;
			frequency_timer[t] = 0;
			attenuation_step[t] = 0;
			if ((b & 0x20) != 0)
			{
				position[t]++;
				length[t] = b & 31;
				attenuation[t] = 15;
			}
			else if ((b & 0x10) != 0)
			{
				ended[t] = true;
				attenuation[t] = 15;
			}
			else
			{
				// Tone: the period's low 8 bits, then AAAAPPPP, the attenuation and the period's top
				// bits. Noise: AAAA0MRR, the attenuation and the noise code. Then the length in ticks
				// (in steps if the frequency is swept), then each sweep's step byte and timer byte.
				int p = position[t] + 1;
				if (channel[t] == 0)
				{
					period[t] = table[p] & 7;
				}
				else
				{
					period[t] = table[p] | ((table[p + 1] & 3) << 8);
					p++;
				}
				attenuation[t] = table[p++] >> 4;
				length[t] = table[p++];
				if ((b & 1) != 0)
				{
					frequency_step[t] = table[p++];
					frequency_timer[t] = table[p++];
				}
				if ((b & 2) != 0)
				{
					attenuation_step[t] = table[p++];
					attenuation_timer[t] = table[p++];
				}
				position[t] = p;
			}
			set_chip(t);
		}

		private void set_chip(int t)
		{
			int c = channel[t];
			channel_attenuation[c] = attenuation[t];
			if (c == 0)
			{
				chip.noise_coleco(period[t], attenuation[t]);
			}
			else
			{
				chip.tone(c, period[t], attenuation[t]);
			}
		}
	}
}
