// Shared state behind the Windows audio stand-ins (CoreAudioApi and WaveLib.AudioMixer): the one
// playback device of this process, with its master line and wave line held in memory.
using System;

namespace Stubs.Audio
{
	/// <summary>
	/// One line of the device: a level from 0 to 1 and a mute switch. Changed is raised when
	/// either really changes.
	/// </summary>
	internal class AudioLine
	{
		internal static readonly AudioLine Master = new AudioLine(0.8f);
		internal static readonly AudioLine Wave = new AudioLine(1f);

		private float level;
		private bool mute;

		private AudioLine(float level)
		{
			this.level = level;
		}

		internal event EventHandler Changed;

		internal float Level
		{
			get { return level; }
			set
			{
				if (level != value)
				{
					level = value;
					OnChanged();
				}
			}
		}

		internal bool Mute
		{
			get { return mute; }
			set
			{
				if (mute != value)
				{
					mute = value;
					OnChanged();
				}
			}
		}

		private void OnChanged()
		{
			if (Changed != null)
			{
				Changed(this, EventArgs.Empty);
			}
		}
	}
}
