/*
 * Drives the whole program from its start through its windows, checking that the extra display,
 * quick messages, the attachment player's start volume, the follower metronome, plugins and font
 * installation behave as a user would see them. Each test starts from a fresh empty home through
 * TestData, builds a MainForm and then acts on controls found by name, clicking menu items with
 * PerformClick rather than calling the form's logic directly. WaitFor pumps the message loop so
 * that timers and BeginInvoke callbacks, such as the web engine's load events, get to run before
 * results are checked. Settings held in Common outlive a test, so a test that changes them puts
 * them back in finally.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using alraFen.liveChord.Classes;
using alraFen.liveChord.liveLib.Classes;
using alraFen.liveChord.liveLib.Classes.Plugins;
using alraFen.liveChord.liveLib.Classes.Presentation;
using alraFen.liveChord.UI.Controls;
using alraFen.liveChord.UI.Forms;
using CoreAudioApi;
using Xunit;

namespace liveChord.Tests
{
    /// <summary>
    /// The extra display, quick messages, the media player, the metronome, plugins and fonts, from
    /// the program's start.
    /// </summary>
    public class DisplayTests
    {
        /// <summary>
        /// Starts on an empty home with the extra displays the screens give; with one screen, one
        /// more Display over it stands for the second screen.
        /// </summary>
        static MainForm Start()
        {
            // Forms left open by an earlier test would break ExtraDisplay, whose Single throws
            // unless exactly one SecondaryForm is open.
            foreach (SecondaryForm left in Application.OpenForms.OfType<SecondaryForm>().ToList())
            {
                left.Close();
            }

            TestData.StartOnEmptyHome();
            // Each screen gives one Display before the test adds its own, so the count must match
            // the screens.
            Assert.Equal(Screen.AllScreens.Length, Common.htDisplays.Count);
            if (Screen.AllScreens.Length < 2)
            {
                // On a single-screen machine this Display covers the primary screen and, marked
                // not primary, plays the part of the second screen; it is keyed by its
                // FriendlyName like the others.
                Display extra = new Display(Screen.PrimaryScreen, "Screen 2", DisplayTypes.Slave, true);
                extra.Primary = false;
                Common.htDisplays[extra.FriendlyName] = extra;
            }
            return new MainForm();
        }

        static SecondaryForm ExtraDisplay()
        {
            return Application.OpenForms.OfType<SecondaryForm>().Single();
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all nested children and takes the first match; no match throws
            // IndexOutOfRangeException and a wrong type throws InvalidCastException, so a renamed
            // control fails the test loudly.
            return (T)parent.Controls.Find(name, true)[0];
        }

        static Song OpenSample(MainForm form)
        {
            // "lent Nig" is a fragment of "Silent Night", so the search must leave exactly one
            // song in lbSongs, or Single throws.
            form.SearchLibrary("lent Nig");
            // The song is loaded again by its ID rather than taken from the list, so the form gets
            // a full copy from the data layer.
            form.ShowSong(Common.songData.GetSong(Find<ListBox>(form, "lbSongs").Items.Cast<Song>().Single().SongID));
            return form.CurrentSong;
        }

        /// <summary>
        /// Runs the window messages (timers) until the condition holds or the time is up.
        /// </summary>
        static bool WaitFor(Func<bool> condition, int milliseconds)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!condition() && clock.ElapsedMilliseconds < milliseconds)
            {
                // DoEvents lets WinForms timers and posted BeginInvoke calls run; without it a
                // condition that waits on them could never become true.
                Application.DoEvents();
                Thread.Sleep(5);
            }
            // The condition is checked once more after the loop, so one that turns true just as
            // the time runs out still passes.
            return condition();
        }

        [Fact]
        public void ExtraDisplayFollowsTheSongAndSetListOfTheMainWindow()
        {
            using (MainForm form = Start())
            {
                SecondaryForm extra = ExtraDisplay();
                Assert.False(extra.Display.Primary);
                Assert.Equal(extra.Display.Bounds, extra.Bounds);

                SongSet setList = (SongSet)Common.songData.GetAllSongSets(null, null, Common.DBVersion).Results[0];
                form.OpenSongSet(setList.SongSetID);
                Assert.Equal(setList.SongSetID, Find<SongList>(extra, "songList1").Song_Set.SongSetID);
                Assert.Equal("Silent Night", Find<Label>(extra, "lblTitleBarCaption").Text);
                // The chord F#m shows the song's own key before any change.
                Assert.Contains(">F#m<", Find<WebBrowser>(extra, "songBrowser").DocumentText);

                form.SetSongKey("B");
                // F#m turning into G#m shows the chords themselves are transposed, not only the
                // key label.
                Assert.Contains(">G#m<", Find<WebBrowser>(extra, "songBrowser").DocumentText);
                Assert.Equal("B", Find<MenuStrip>(extra, "keyMenuStrip").Items[0].Text);
                Assert.Equal(form.CurrentSong.Copyright, Find<CopyrightPanel>(extra, "copyrightPanel").Copyright);

                // A key the extra display already chose still redraws the main window when chosen there.
                ((ToolStripMenuItem)Find<MenuStrip>(extra, "keyMenuStrip").Items[0]).DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "G").PerformClick();
                ((ToolStripMenuItem)((ToolStripMenuItem)form.MainMenuStrip.Items["mnuSong"]).DropDownItems["mnuKey"]).DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "G").PerformClick();
                Assert.Contains(">Em<", Find<WebBrowser>(form, "songBrowser").DocumentText);

                // A click in the extra display's own set list shows that song there.
                Find<WebBrowser>(extra, "songBrowser").ContextMenuStrip.Items["closeToolStripMenuItem2"].PerformClick();
                Assert.Equal("", Find<Label>(extra, "lblTitleBarCaption").Text);
                // The first SongListButton in pnlButtons stands for the first song of the set
                // list.
                Find<SongList>(extra, "songList1").Controls.Find("pnlButtons", true)[0].Controls.OfType<SongListButton>().First().PerformClick();
                Assert.Equal("Silent Night", Find<Label>(extra, "lblTitleBarCaption").Text);

                // Closing the set list closes its song on every display.
                ((ToolStripMenuItem)form.MainMenuStrip.Items["mnuSetList"]).DropDownItems["mnuCloseSetList"].PerformClick();
                Assert.Null(form.CurrentSong);
                Assert.Equal("", Find<Label>(extra, "lblTitleBarCaption").Text);
            }
        }

        [Fact]
        public void QuickMessageShowsOnTheExtraDisplayUntilItsDuration()
        {
            int duration = Common.MessagePopupDuration;
            try
            {
                using (MainForm form = Start())
                {
                    // The ten slots GetQuickMessages keeps, each seeded once.
                    Assert.Equal(Enumerable.Range(0, 10), Common.QuickMessages.Keys.Cast<int>().OrderBy(n => n));
                    // The seeded data holds one row per slot, so the database and
                    // Common.QuickMessages agree on ten.
                    Assert.Equal(10, Common.songData.GetQuickMessages().Results.Count);
                    // 300 ms keeps the popup short enough for the three-second wait below to see
                    // it hide.
                    Common.MessagePopupDuration = 300;

                    // The first slot's text is typed in its box in the Messages menu, and closing the menu saves it.
                    ToolStripMenuItem menu = (ToolStripMenuItem)form.MainMenuStrip.Items["mnuMessages"];
                    ToolStripMenuItem slot = (ToolStripMenuItem)menu.DropDownItems[0];
                    // The form has to be shown before the drop-downs can open and their box can
                    // take text.
                    form.Show();
                    menu.ShowDropDown();
                    slot.ShowDropDown();
                    slot.DropDownItems[0].Text = "Coffee after the service";
                    menu.HideDropDown();
                    // The menu shows the slot number in front of the saved text, as "0. ...".
                    Assert.True(WaitFor(() => menu.DropDownItems[0].Text == "0. Coffee after the service", 2000));
                    Assert.Equal("Coffee after the service", Common.songData.GetQuickMessages().Results.Cast<QuickMessage>().Single(m => m.MessageNumber == 0).Message);
                    menu.DropDownItems[0].PerformClick();

                    SecondaryForm extra = ExtraDisplay();
                    MessagePopupForm popup = Application.OpenForms.OfType<MessagePopupForm>().Single(p => p.Visible);
                    Assert.Equal("Coffee after the service", popup.Message);
                    // The default place, the lower third: three quarters down, centred.
                    Assert.Equal(MessagePopupLocations.LowerThird, Common.MessagePopupLocation.Location);
                    // With a display 1080 pixels high, for example, the popup's top is
                    // Math.Round(810.0) = 810.
                    Assert.Equal((int)Math.Round(extra.Height * .75), popup.Top);
                    // Integer division: a 1920-wide display at Left 0 with a 401-wide popup gives
                    // 960 - 200 = 760.
                    Assert.Equal(extra.Left + extra.Width / 2 - popup.Width / 2, popup.Left);

                    Assert.True(WaitFor(() => !popup.Visible, 3000));

                    // Placed at the bottom left, and beneath the title at the right of a display that does not
                    // start at X zero, it stays whole on this display.
                    Common.MessagePopupLocation.Location = MessagePopupLocations.BottomLeft;
                    extra.ShowMessage("Bottom left");
                    // The bottom-left place keeps a 25-pixel gap above the display's lower edge.
                    Assert.Equal(new[] { extra.Left, extra.Height - popup.Height - 25 }, new[] { popup.Left, popup.Top });
                    // Moving the display 200 pixels right checks that the right-hand place uses
                    // the display's own Right, not the screen width.
                    extra.Left += 200;
                    Common.MessagePopupLocation.Location = MessagePopupLocations.BeneathTitleRight;
                    extra.ShowMessage("Beneath the title");
                    Assert.Equal(extra.Right, popup.Right);

                    // A desktop image that cannot be read is reported, and the display still shows messages.
                    File.WriteAllText(Common.DesktopImage, "not an image");
                    System.Windows.Forms.Timer ok = new System.Windows.Forms.Timer { Interval = 100 };
                    // The SecondaryForm constructor reports the unreadable image in a message box;
                    // this timer answers OK to any form of type MessageBoxForm every 100 ms, so
                    // the test does not hang there.
                    ok.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList()) f.DialogResult = DialogResult.OK; };
                    ok.Start();
                    using (SecondaryForm unreadable = new SecondaryForm(extra.Display))
                    {
                        // The timer is stopped once the constructor has returned, so it cannot
                        // close later dialogs.
                        ok.Stop();
                        unreadable.ShowMessage("Still shown");
                        Assert.Contains(Application.OpenForms.OfType<MessagePopupForm>(), p => p.Visible && p.Message == "Still shown");
                    }
                }
            }
            finally
            {
                // MessagePopupDuration and the popup location are shared settings; restoring them
                // keeps later tests on the defaults.
                Common.MessagePopupDuration = duration;
                Common.MessagePopupLocation.Location = MessagePopupLocations.LowerThird;
            }
        }

        [Fact]
        public void SavedStartVolumeIsAppliedWhenTheAttachmentIsSelected()
        {
            using (MainForm form = Start())
            {
                Song song = OpenSample(form);
                // Ten seconds of MPEG-1 layer 3 frames at 128 kbit/s.
                string clip = Path.Combine(Common.MediaFolder, "click.mp3");
                byte[] frame = new byte[417];
                frame[0] = 0xFF; frame[1] = 0xFB; frame[2] = 0x90;
                // Each frame header reads 0xFB as MPEG-1 layer III and the top four bits of 0x90
                // as bitrate index 9, which is 128 kbit/s; 384 frames of 417 bytes make 160128
                // bytes, so 160128 × 8 / 128000 gives about 10.008 seconds.
                File.WriteAllBytes(clip, Enumerable.Repeat(frame, 384).SelectMany(b => b).ToArray());

                SongAttachment attachment = new SongAttachment();
                attachment.SongID = song.SongID;
                attachment.AttachmentName = "Click track";
                attachment.FileName = "click.mp3";
                attachment.AttachmentType = Common.songData.SongAttachmentTypes[0];
                attachment.AttachmentFormat = Common.songData.SongAttachmentFormats[0];
                attachment.StartVolume = Common.DefaultStartVolume;
                Assert.True(Common.songData.AddSongAttachment(attachment, false).HasResults);

                form.ShowSong(Common.songData.GetSong(song.SongID));
                MediaControler player = Find<MediaControler>(form, "mediaControler1");
                Assert.Equal("Click track", player.SelectedAttachmentName);
                AudioEndpointVolume device = new MMDeviceEnumerator().GetDefaultAudioEndpoint(EDataFlow.eRender, ERole.eMultimedia).AudioEndpointVolume;
                // The endpoint volume is the system's default output, so the attachment's start
                // volume is checked where the user would hear it, as a 0 to 1 scalar.
                Assert.Equal(0.7f, device.MasterVolumeLevelScalar, 3);

                // With AutoSaveVolumeChange off, only "Save as start volume" keeps a level.
                Common.AutoSaveVolumeChange = false;
                VolumeControler volume = Find<VolumeControler>(player, "volumeControler1");
                // Levels run from 0 to 100 and reach the device as hundredths: 35 becomes 0.35 and
                // 90 becomes 0.9.
                volume.VolumeLevel = 35;
                volume.Muted = true;
                volume.ContextMenuStrip.Items["tsmSaveAsStartVolume"].PerformClick();
                volume.VolumeLevel = 90;
                Assert.Equal(0.9f, device.MasterVolumeLevelScalar, 3);
                // A condition that never holds just pumps messages for 200 ms, giving pending work
                // time to run before the song is read again.
                WaitFor(() => false, 200);

                // Reopening the song reads the attachment from the database, so 35 and Muted prove
                // the saved start volume; 90 was set after the save and must not have been kept.
                form.ShowSong(Common.songData.GetSong(song.SongID));
                Assert.Equal(35, form.CurrentSong.SongAttachments.Single().StartVolume);
                Assert.True(form.CurrentSong.SongAttachments.Single().Muted);
                Assert.True(WaitFor(() => player.VolumeLevel == 35, 3000));
                Assert.Equal(0.35f, device.MasterVolumeLevelScalar, 3);

                // With it on, as it is seeded, the level moved to is kept.
                Common.AutoSaveVolumeChange = true;
                volume.VolumeLevel = 60;
                // The save is checked against a fresh read of the song, not against the form's
                // copy.
                Assert.True(WaitFor(() => Common.songData.GetSong(song.SongID).SongAttachments.Single().StartVolume == 60, 3000));
            }
        }

        [Fact]
        public void ExtraDisplayMetronomeFollowsTheMaster()
        {
            using (MainForm form = Start())
            {
                Song song = OpenSample(form);
                Metronome master = Find<Metronome>(form, "metronome1");
                Metronome follower = Find<Metronome>(ExtraDisplay(), "metronome1");
                Control light = Find<Control>(follower, "light");
                Assert.Equal(song.Tempo + " bpm", Find<Label>(master, "lblBPM").Text);
                Assert.Equal(song.Tempo + " bpm", Find<Label>(follower, "lblBPM").Text);

                ToolStripMenuItem metronome = (ToolStripMenuItem)((ToolStripMenuItem)form.MainMenuStrip.Items["mnuSong"]).DropDownItems["mnuMetronome"];
                // The follower's light counts as lit only while its BackColor is exactly
                // LightColorOn.
                Func<bool> lit = () => light.BackColor == follower.LightColorOn;
                // The sample song has its metronome on, so it beats from the opening.
                Assert.True(metronome.Checked);
                Assert.True(WaitFor(lit, 3000));

                metronome.PerformClick();
                Assert.False(metronome.Checked);
                Assert.True(WaitFor(() => !lit(), 1000));
                // False here means the light stayed dark for two beats; at 120 bpm that is 2 ×
                // 60000 / 120 = 1000 ms.
                Assert.False(WaitFor(lit, 2 * 60000 / song.Tempo));

                metronome.PerformClick();
                Assert.True(WaitFor(lit, 3000));
            }
        }

        [Fact]
        public void PluginInThePluginFolderIsLoadedWithTheMainWindowAsHost()
        {
            // The home is reset before copying, so the plugin lands in a plugin folder that the
            // reset leaves alone.
            TestData.StartOnEmptyHome();
            // ExamplePlugin.dll is taken from the folder the test assembly runs from.
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(DisplayTests).Assembly.Location), "ExamplePlugin.dll"),
                      Path.Combine(Common.PluginFolder, "ExamplePlugin.dll"));

            using (MainForm form = new MainForm())
            {
                // Single asserts that the MainForm constructor loaded exactly one plugin from the
                // folder.
                IPlugin plugin = Common.Plugins.AvailablePlugins.Single();
                Assert.Same(form, plugin.Host);
                // The plugin reaches the configuration through its host, so a match with
                // Common.DBVersion shows the host hands out the live database settings.
                Assert.Equal(Common.DBVersion, plugin.Host.GetConfigurationItem("DB_Version").ConfigItemValue);

                ToolStripMenuItem plugins = (ToolStripMenuItem)((ToolStripMenuItem)form.MainMenuStrip.Items["mnuTools"]).DropDownItems["mnuPlugins"];
                plugins.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == plugin.Name).PerformClick();
                Form shown = plugin.MainInterface.FindForm();
                Assert.True(shown.Visible);
                // The empty home holds only the sample song, so the plugin's list has that single
                // title.
                Assert.Equal(new object[] { "Silent Night" }, Find<ListBox>(shown, "lbTitles").Items.Cast<object>());
                shown.Close();
            }
        }

        [Fact]
        public void InstallFontsRegistersTheBundledFonts()
        {
            TestData.StartOnEmptyHome();
            AppResult result = GlobalUtils.InstallFonts();
            // The result's Message is passed as the failure text, so a failed install reports why.
            Assert.True(result.Successful, result.Message);
            Assert.Equal("Successfully installed the fonts.", result.Message);
        }
    }
}
