// Example plugin (test data): lists the titles of the songs the host finds.
using System.Windows.Forms;
using alraFen.liveChord.liveLib.Classes;
using alraFen.liveChord.liveLib.Classes.Plugins;

namespace ExamplePlugin
{
	/// <summary>
	/// Shows the title of each song that the host's SearchSongs returns, in a list box that fills
	/// the control handed out as MainInterface.
	/// </summary>
	public class SongTitlesPlugin : IPlugin
	{
		private UserControl mainInterface = new UserControl();
		private ListBox lbTitles = new ListBox();

		public IPluginHost Host { get; set; }

		public string Name
		{
			get { return "Song titles"; }
		}

		public string Description
		{
			get { return "Lists the titles of the songs in the library."; }
		}

		public string Author
		{
			get { return "liveChord tests"; }
		}

		public string Version
		{
			get { return "1.0"; }
		}

		public UserControl MainInterface
		{
			get { return mainInterface; }
		}

		/// <summary>
		/// Host must be set beforehand. SearchSongs is called with no arguments, and each result's
		/// title is added in the order returned.
		/// </summary>
		public void Initialize()
		{
			lbTitles.Name = "lbTitles";
			lbTitles.Dock = DockStyle.Fill;
			mainInterface.Controls.Add(lbTitles);

			foreach (Song song in Host.SearchSongs())
			{
				lbTitles.Items.Add(song.Title);
			}
		}

		/// <summary>
		/// Disposing the user control also disposes the list box it holds.
		/// </summary>
		public void Dispose()
		{
			mainInterface.Dispose();
		}
	}
}
