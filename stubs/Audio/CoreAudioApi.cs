// Stand-in for CoreAudioApi (the Windows Vista+ Core Audio wrapper: MMDeviceEnumerator, MMDevice,
// AudioEndpointVolume). The default render endpoint is the in-memory device of Stubs.Audio; setting
// its master level or mute notifies every AudioEndpointVolume afterwards, as the Windows endpoint
// does.
using System;
using System.Threading;
using Stubs.Audio;

namespace CoreAudioApi
{
	public enum EDataFlow
	{
		eRender
	}

	public enum ERole
	{
		eMultimedia
	}

	public delegate void AudioEndpointVolumeNotificationDelegate(AudioVolumeNotificationData data);

	public class AudioVolumeNotificationData
	{
		private float masterVolume;
		private bool muted;

		public AudioVolumeNotificationData(float masterVolume, bool muted)
		{
			this.masterVolume = masterVolume;
			this.muted = muted;
		}

		public float MasterVolume
		{
			get { return masterVolume; }
		}

		public bool Muted
		{
			get { return muted; }
		}
	}

	public class AudioEndpointVolume
	{
		public event AudioEndpointVolumeNotificationDelegate OnVolumeNotification;

		internal AudioEndpointVolume()
		{
			AudioLine.Master.Changed += new EventHandler(master_Changed);
		}

		/// <summary>
		/// Master level from 0 to 1; anything outside is refused, as by the Windows endpoint.
		/// </summary>
		public float MasterVolumeLevelScalar
		{
			get { return AudioLine.Master.Level; }
			set
			{
				if (value < 0 || value > 1)
				{
					throw new ArgumentOutOfRangeException("value", "The volume level must be between 0 and 1.");
				}
				AudioLine.Master.Level = value;
			}
		}

		public bool Mute
		{
			get { return AudioLine.Master.Mute; }
			set { AudioLine.Master.Mute = value; }
		}

		/// <summary>
		/// Like the Windows endpoint, notifies after the change has returned: through the changing
		/// thread's SynchronizationContext (a window's message loop), or else on a pool thread.
		/// </summary>
		private void master_Changed(object sender, EventArgs e)
		{
			AudioEndpointVolumeNotificationDelegate notify = OnVolumeNotification;
			if (notify != null)
			{
				AudioVolumeNotificationData data = new AudioVolumeNotificationData(AudioLine.Master.Level, AudioLine.Master.Mute);
				SynchronizationContext context = SynchronizationContext.Current ?? new SynchronizationContext();
				context.Post(delegate { notify(data); }, null);
			}
		}
	}

	public class MMDevice
	{
		private AudioEndpointVolume audioEndpointVolume = new AudioEndpointVolume();

		internal MMDevice()
		{
		}

		public AudioEndpointVolume AudioEndpointVolume
		{
			get { return audioEndpointVolume; }
		}
	}

	public class MMDeviceEnumerator
	{
		/// <summary>
		/// The one playback device of this process serves every data flow and role.
		/// </summary>
		public MMDevice GetDefaultAudioEndpoint(EDataFlow dataFlow, ERole role)
		{
			return new MMDevice();
		}
	}
}
