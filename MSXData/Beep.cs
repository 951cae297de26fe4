using System;
using System.IO;
using System.Media;


namespace MSXData
{
	public class Beep
	{
		public static void PlayTone(int Amplitude, int Frequency, int Duration)
		{
			// Amplitude is in thousandths of full scale; 1000 gives 2^15 - 1 = 32767. Above 1000,
			// Convert.ToInt16 throws OverflowException.
			double amplitude = Amplitude * Math.Pow(2, 15) / 1000 - 1;
			double angularFreq = 2 * Math.PI * Frequency / 44100;

			// Duration is in milliseconds at 44.1 samples per ms; 500 ms gives 22050 samples.
			int numSamples = 441 * Duration / 10;

			int byteCount = numSamples * 4;    // 2 channels * 16 bits = 4 bytes per sample

			int[] dataHeaders = new int[]{
		0x46464952,	// "RIFF"
			36 + byteCount,
		0x45564157, // "WAVE"
		0x20746d66, // "fmt "
		16,         // format chunk size
		0x00020001, // PCM, 2 channels
		44100, // samples / sec
		44100 * 2 * 2,    // bytes / sec
		0x00100004, // block align / bits per sample
		0x61746164, // "data"
		byteCount
			};


			using (MemoryStream stream = new MemoryStream(44 + byteCount))
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				for (int i = 0; i < dataHeaders.Length; i++)   // write wav header
					writer.Write(dataHeaders[i]);

				for (int i = 0; i < numSamples; i++)            // write samples
				{
					Int16 sampleVal = Convert.ToInt16(amplitude * Math.Sin(angularFreq * i));

					writer.Write(sampleVal);
					writer.Write(sampleVal);
				}

				writer.Flush();
				// Rewind so SoundPlayer reads the RIFF header from the first byte.
				stream.Seek(0, SeekOrigin.Begin);
				using (SoundPlayer sp = new SoundPlayer(stream))
				{
					sp.PlaySync();
				}
			}
		}
	}

}
