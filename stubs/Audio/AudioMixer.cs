// Stand-in for WaveLib.AudioMixer (the Windows XP waveOut mixer wrapper: Mixers, Mixer, MixerLine).
// The playback mixer has two lines on the in-memory device of Stubs.Audio: the master line and the
// wave line, with volumes in mixer units from 0 to 65535. A change to a line raises
// MixerLineChanged on every mixer, as the Windows mixer's change message does.
using System;
using System.Collections.Generic;
using Stubs.Audio;

namespace WaveLib.AudioMixer
{
	public enum Channel
	{
		Uniform
	}

	public class MixerLine
	{
		private AudioLine line;

		internal MixerLine(AudioLine line)
		{
			this.line = line;
			Channel = Channel.Uniform;
		}

		internal AudioLine Line
		{
			get { return line; }
		}

		/// <summary>
		/// The channel that Volume sets; Uniform sets all channels alike.
		/// </summary>
		public Channel Channel { get; set; }

		public int VolumeMin
		{
			get { return 0; }
		}

		public int VolumeMax
		{
			get { return 65535; }
		}

		public bool ContainsMute
		{
			get { return true; }
		}

		/// <summary>
		/// Values outside VolumeMin..VolumeMax are held at the nearest limit.
		/// </summary>
		public int Volume
		{
			get { return (int)Math.Round(line.Level * VolumeMax); }
			set { line.Level = (float)Math.Max(VolumeMin, Math.Min(value, VolumeMax)) / VolumeMax; }
		}

		public bool Mute
		{
			get { return line.Mute; }
			set { line.Mute = value; }
		}
	}

	public class Mixer
	{
		public delegate void MixerLineChangeHandler(Mixer mixer, MixerLine line);

		public event MixerLineChangeHandler MixerLineChanged;

		private List<MixerLine> lines = new List<MixerLine>();

		internal Mixer()
		{
			lines.Add(new MixerLine(AudioLine.Master));
			lines.Add(new MixerLine(AudioLine.Wave));
			AudioLine.Master.Changed += new EventHandler(line_Changed);
			AudioLine.Wave.Changed += new EventHandler(line_Changed);
		}

		/// <summary>
		/// Every line of the mixer: master first, then wave.
		/// </summary>
		public List<MixerLine> Lines
		{
			get { return lines; }
		}

		/// <summary>
		/// The lines a user can set, in the same order as Lines.
		/// </summary>
		public List<MixerLine> UserLines
		{
			get { return lines; }
		}

		private void line_Changed(object sender, EventArgs e)
		{
			if (MixerLineChanged != null)
			{
				MixerLineChanged(this, lines.Find(delegate(MixerLine l) { return l.Line == sender; }));
			}
		}
	}

	public class Mixers
	{
		private Mixer playback = new Mixer();

		public Mixer Playback
		{
			get { return playback; }
		}
	}
}
