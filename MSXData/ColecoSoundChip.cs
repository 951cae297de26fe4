/*
 * Emulates a four-channel sound chip: channels 1 to 3 are square-wave tones and channel 0 is noise
 * driven by a 15-bit shift register. Callers set pitch and volume through tone, noise_coleco or
 * noise_code, then call update with elapsed seconds before each output call, which returns the
 * mixed sample. update also calls the attached SoundEngine at the rate set by setSpeedHz, and
 * attenuation 15 silences a channel.
 */
using System;

namespace MSXData
{
	public class ColecoSoundChip
	{
		static int ATTENUATION_MAX = 15;
		static double CYCLESINTIME = 223721.5625;
		static int ShiftRegister_PRESET = 16384;
		/// <summary>
		/// Gain per attenuation level 0 to 15; level 15 gives 0, and because each blended channel
		/// value has magnitude at most 1, four channels at level 0 mix to at most 1.0.
		/// </summary>
		static double[] amplification = { 0.25, 0.198582058681070370, 0.15773933612004830, 0.12529680840681806, 0.099526792638374310, 0.07905694150420949, 0.06279716078773950, 0.049881557874221990, 0.039622329811527836, 0.031473135294854180, 0.025, 0.019858205868107038, 0.015773933612004833, 0.012529680840681807, 0.009952679263837432, 0 };
		/// <summary>
		/// Noise periods for the low two bits of the noise code; code 3 instead uses double channel
		/// 3's period.
		/// </summary>
		static int[] NoiseFreqs = { 32, 64, 128, 0 };

		double[] flipflop = new double[4];
		double[] resulting_flipflop = new double[4];
		int[] counter = new int[4];
		int[] period = new int[4];
		int[] attenuation = new int[4];

		double generaltime;
		double interruption;
		double interruption_counter;

		bool noise_freq3;
		bool noise_white;
		int noise_oldcode;
		int ShiftRegister;

		SoundEngine Engine;

		public ColecoSoundChip(SoundEngine engine = null, double freq = 59.94)
		{
			setBIOS(engine);
			setSpeedHz(freq);
			interruption_counter = 0;
			reset_channels();
		}

		public void setSpeedHz(double Hz)
		{
			interruption = 1 / Hz;
		}

		public void setBIOS(SoundEngine new_engine)

		{
			if (new_engine != null)
			{
				Engine = new_engine;
				Engine.setSoundChip(this);
			}
		}
		//
		private void reset_channels()
		{
			for (int i = 0; i < 4; i++)
			{
				attenuation[i] = ATTENUATION_MAX;
				counter[i] = 0;
				flipflop[i] = -1;
				resulting_flipflop[i] = 0;
				period[i] = 0;
			}
			//
			ShiftRegister = ShiftRegister_PRESET;
			noise_freq3 = false;
			noise_white = true;
			noise_oldcode = -1;
			generaltime = 0;
		}

		public void tone(int channel, int new_period, int new_attenuation)
		{
			// Masks keep attenuation to 4 bits and period to 10 bits, so any int is accepted;
			// period 1024 becomes 0.
			attenuation[channel] = new_attenuation & 15;
			period[channel] = new_period & 1023;
			if (attenuation[channel] == ATTENUATION_MAX)
			{
				counter[channel] = 0;
			}
		}

		public void noise_coleco(int code, int new_attenuation)
		{
			noise_attenuation(new_attenuation);
			// Applying a code resets the shift register, so it happens only when the code changes;
			// a volume change alone keeps the noise running.
			if (code != noise_oldcode)
			{
				noise_oldcode = code;
				noise_code(code);
			}
		}


		public void noise_attenuation(int new_attenuation)
		{
			attenuation[0] = new_attenuation & 15;
			if (attenuation[0] == ATTENUATION_MAX)
			{
				counter[0] = 0;
			}
		}


		public void noise_code(int code)
		{
			noise_oldcode = code;
			ShiftRegister = ShiftRegister_PRESET;
			noise_white = ((code & 4) == 4);
			//
			code &= 3;
			noise_freq3 = (code == 3);
			noise_period_update();
			counter[0] = 0;
		}
		//
		public void noise_period_update()
		{
			if (noise_freq3)
			{
				period[0] = period[3] * 2;
			}
			else
			{
				period[0] = NoiseFreqs[noise_oldcode & 3];
			}
		}
		//

		public void update(double time)
		{
			//
			interruption_counter += time;
			// At most one engine callback per call, with leftover time carried into the next call.
			if (interruption_counter >= interruption)
			{
				interruption_counter -= interruption;
				if (Engine != null)
				{
					Engine.update_sound();
				}
			}
			//
			int period_divider, cycles, c;

			// Differencing two floors carries fractional cycles between calls: a step of 1/44100 s
			// spans about 5.07 cycles, so most steps give 5 and some give 6.
			cycles = (int)(Math.Floor(CYCLESINTIME * (generaltime + time)) - Math.Floor(CYCLESINTIME * generaltime));
			generaltime += time;

			// Run on every update so code 3 follows later changes to channel 3's period.
			noise_period_update();
			//
			for (c = 3; c >= 0; c--)
			{
				if (attenuation[c] < ATTENUATION_MAX)
				{
					resulting_flipflop[c] = flipflop[c];
					counter[c] += cycles;
					//
					period_divider = period[c];

					// A period below the step's cycle count never toggles, so a channel flips at
					// most once per step.
					if (counter[c] >= period_divider && period_divider >= cycles)
					{
						// After both modulos the counter is below the period and below cycles,
						// which keeps the blend factor below within -1..1.
						counter[c] %= period_divider;
						counter[c] %= cycles;

						if (c > 0 || (((ShiftRegister & 1) != (((ShiftRegister & 2) == 2) ? 1 : 0))))
						{
							// The edge fell counter cycles before the step ended, so the old level
							// is scaled across the step: with cycles 5 and counter 2 the factor is
							// 1 - 4/5 = 0.2.
							resulting_flipflop[c] = flipflop[c] * (1 - 2 * counter[c] / (double)cycles);
						}

						if (c == 0)
						{
							flipflop[0] = ((ShiftRegister & 1) == 1) ? -1 : 1;

							int newbit;
							if (noise_white)
							{
								// White noise feeds bit 0 XOR bit 1 into bit 14; the other mode
								// recirculates bit 0.
								newbit = (ShiftRegister ^ (ShiftRegister >> 1)) & 1;
							}
							else
							{
								newbit = (ShiftRegister & 1);
							}
							ShiftRegister = ((ShiftRegister >> 1) | (newbit << 14));
						}
						else
						{
							flipflop[c] = -(flipflop[c]);
						}
					}
				}
				else
				{
					counter[c] = 0;
					flipflop[c] = -1;
				}
			}
		}

		public double output()
		{
			double mix = 0;
			int i;
			for (i = 0; i < 4; i++)
			{
				mix += resulting_flipflop[i] * amplification[attenuation[i]];
			}
			//
			return mix;
		}
		//
		public string str_channel_note(int channel)
		{
			int note;
			double frequency = 0;
			string[] str_notes = new string[] { "C", "C#", "D", "D#", "E", "F", "F#", "G", "G#", "A", "Bb", "B" };
			if (channel > 0)
			{
				frequency = CYCLESINTIME / (period[channel] * 2);
			}
			else
			{
				if (noise_white)
				{
					frequency = CYCLESINTIME / (period[channel] * 2);
				}
				else
				{
					frequency = CYCLESINTIME / (period[channel] * 14);
				}
			}
			// Semitones from 440 Hz offset so that 440 Hz gives note 57, octave 4 and name index
			// 9, returning "A4".
			note = (int)(Math.Round(12 * Math.Log(frequency / 440) / Math.Log(2)) + 57); //57=A
			int octave = (int)Math.Floor(note / 12.0);
			note %= 12;
			return (str_notes[note] + octave);
		}
	}

}
