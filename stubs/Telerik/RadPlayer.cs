// Stand-in for Telerik.WinControls.UI.Multimedia.RadPlayer (a Windows Media playback control).
// There is no audio output here: the player opens a .wav or .mp3 file, reads its duration from the
// file's header and runs a clock for the position while playing, so seeking, pausing, stopping and
// the end of the clip behave as with the real player. Positions are in 100-nanosecond ticks.
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Telerik.WinControls.UI.Multimedia
{
	public enum RadPlayState
	{
		Clear,
		Stopped,
		Paused,
		Playing
	}

	public class RadPlayer : RadControl
	{
		// Bitrates in kbit/s by index, for MPEG-1 layers 1..3 and MPEG-2/2.5 layers 1 and 2/3.
		private static readonly int[,] bitrates = {
			{ 0, 32, 64, 96, 128, 160, 192, 224, 256, 288, 320, 352, 384, 416, 448 },
			{ 0, 32, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320, 384 },
			{ 0, 32, 40, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320 },
			{ 0, 32, 48, 56, 64, 80, 96, 112, 128, 144, 160, 176, 192, 224, 256 },
			{ 0, 8, 16, 24, 32, 40, 48, 56, 64, 80, 96, 112, 128, 144, 160 } };

		private RadPlayState state = RadPlayState.Clear;
		private long duration;
		private long startPosition;
		private Stopwatch clock = new Stopwatch();
		private string lastError = "";

		public bool DisableMouseEvents { get; set; }

		public System.Windows.Forms.ImageList SmallImageList { get; set; }

		/// <summary>
		/// Length of the open clip.
		/// </summary>
		public long Duration
		{
			get { return duration; }
		}

		/// <summary>
		/// Reaching the end of the clip while playing stops the player and rewinds it.
		/// </summary>
		public RadPlayState CurrentState
		{
			get
			{
				if (state == RadPlayState.Playing && startPosition + clock.Elapsed.Ticks >= duration)
				{
					clock.Reset();
					startPosition = 0;
					state = RadPlayState.Stopped;
				}
				return state;
			}
		}

		public long CurrentPosition
		{
			get
			{
				if (CurrentState == RadPlayState.Playing)
				{
					return startPosition + clock.Elapsed.Ticks;
				}
				return startPosition;
			}
			set
			{
				startPosition = Math.Max(0, Math.Min(value, duration));
				if (clock.IsRunning)
				{
					clock.Restart();
				}
			}
		}

		public string GetLastError()
		{
			return lastError;
		}

		/// <summary>
		/// Opens a clip, leaving it stopped at the start. Fails for a missing or unreadable file.
		/// </summary>
		public bool OpenClip(string fileName)
		{
			clock.Reset();
			startPosition = 0;
			duration = 0;
			state = RadPlayState.Clear;

			try
			{
				byte[] data = File.ReadAllBytes(fileName);
				string ext = Path.GetExtension(fileName).ToLowerInvariant();
				long length = ext == ".wav" ? WavDuration(data) : ext == ".mp3" ? Mp3Duration(data) : -1;

				if (length < 0)
				{
					lastError = "Cannot play " + fileName + ": unsupported media format.";
					return false;
				}

				duration = length;
				state = RadPlayState.Stopped;
				lastError = "";
				return true;
			}
			catch (Exception ex)
			{
				lastError = ex.Message;
				return false;
			}
		}

		public bool PlayClip()
		{
			RadPlayState current = CurrentState;
			if (current == RadPlayState.Clear)
			{
				lastError = "No clip is open.";
				return false;
			}
			if (current != RadPlayState.Playing)
			{
				clock.Restart();
				state = RadPlayState.Playing;
			}
			return true;
		}

		public bool PauseClip()
		{
			if (CurrentState != RadPlayState.Playing)
			{
				lastError = "The clip is not playing.";
				return false;
			}
			startPosition += clock.Elapsed.Ticks;
			clock.Reset();
			state = RadPlayState.Paused;
			return true;
		}

		public bool StopClip()
		{
			if (CurrentState == RadPlayState.Clear)
			{
				lastError = "No clip is open.";
				return false;
			}
			clock.Reset();
			startPosition = 0;
			state = RadPlayState.Stopped;
			return true;
		}

		/// <summary>
		/// Data chunk size over the byte rate of the fmt chunk; -1 when it is not a RIFF WAVE file.
		/// </summary>
		private static long WavDuration(byte[] data)
		{
			if (data.Length < 12 || Encoding.ASCII.GetString(data, 0, 4) != "RIFF" || Encoding.ASCII.GetString(data, 8, 4) != "WAVE")
			{
				return -1;
			}

			long byteRate = 0;
			for (int pos = 12; pos + 8 <= data.Length; )
			{
				string id = Encoding.ASCII.GetString(data, pos, 4);
				long size = BitConverter.ToUInt32(data, pos + 4);
				if (id == "fmt " && pos + 20 <= data.Length)
				{
					byteRate = BitConverter.ToUInt32(data, pos + 16);
				}
				else if (id == "data" && byteRate > 0)
				{
					size = Math.Min(size, data.Length - pos - 8);
					return size * TimeSpan.TicksPerSecond / byteRate;
				}
				pos += 8 + (int)size + (int)(size & 1);
			}
			return -1;
		}

		/// <summary>
		/// Audio bytes (after an ID3v2 tag, before an ID3v1 tag) over the bitrate of the first frame
		/// header; -1 when no MPEG audio frame is found.
		/// </summary>
		private static long Mp3Duration(byte[] data)
		{
			int start = 0;
			if (data.Length >= 10 && data[0] == 'I' && data[1] == 'D' && data[2] == '3')
			{
				start = 10 + ((data[6] & 0x7F) << 21 | (data[7] & 0x7F) << 14 | (data[8] & 0x7F) << 7 | (data[9] & 0x7F));
			}

			long end = data.Length;
			if (end >= 128 && data[end - 128] == 'T' && data[end - 127] == 'A' && data[end - 126] == 'G')
			{
				end -= 128;
			}

			for (int pos = start; pos + 4 <= end; pos++)
			{
				if (data[pos] != 0xFF || (data[pos + 1] & 0xE0) != 0xE0)
				{
					continue;
				}

				int version = (data[pos + 1] >> 3) & 3;
				int layer = (data[pos + 1] >> 1) & 3;
				int index = data[pos + 2] >> 4;
				if (version == 1 || layer == 0 || index == 0 || index == 15)
				{
					continue;
				}

				int table = version == 3 ? 3 - layer : (layer == 3 ? 3 : 4);
				long bitsPerSecond = bitrates[table, index] * 1000L;
				return (end - pos) * 8 * TimeSpan.TicksPerSecond / bitsPerSecond;
			}
			return -1;
		}
	}
}
