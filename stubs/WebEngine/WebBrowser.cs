// Stand-in for the Windows HTML engine behind System.Windows.Forms.WebBrowser. Mono's WebBrowser creates
// this engine (assembly "mono-webkit", type Mono.WebKit.WebBrowser) when MONO_BROWSER_ENGINE=webkit; it
// shows each page as text in a Windows Forms control placed inside the WebBrowser's window.
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
	public class WebBrowser : IWebBrowser, INavigation
	{
		const string BlankPage = "<html><head></head><body></body></html>";

		System.Windows.Forms.WebBrowser host;
		PageView view;
		Page page;

		public event NodeEventHandler KeyDown, KeyPress, KeyUp, MouseClick, MouseDoubleClick, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseUp;
		public event EventHandler Focus;
		public event CreateNewWindowEventHandler CreateNewWindow;
		public event AlertEventHandler Alert;
		public event LoadStartedEventHandler LoadStarted;
		public event LoadCommitedEventHandler LoadCommited;
		public event ProgressChangedEventHandler ProgressChanged;
		public event LoadFinishedEventHandler LoadFinished;
		public event StatusChangedEventHandler StatusChanged;
		public event SecurityChangedEventHandler SecurityChanged;
		public event ContextMenuEventHandler ContextMenuShown;
		public event NavigationRequestedEventHandler NavigationRequested;

		public bool Initialized { get; private set; }

		public bool Offline { get; set; }

		public IDocument Document => page;

		public INavigation Navigation => this;

		public IWindow Window => throw new NotSupportedException();

		/// <summary>
		/// Called from the WebBrowser's constructor with its own window: the page view goes into it, showing
		/// about:blank, so that WinForms finds a document whose DocumentText it can set.
		/// </summary>
		public bool Load(IntPtr handle, int width, int height)
		{
			host = (System.Windows.Forms.WebBrowser)Control.FromHandle(handle);
			view = new PageView();
			view.Bounds = new Rectangle(0, 0, width, height);
			view.MouseDown += (s, e) => Focus?.Invoke(this, EventArgs.Empty);
			// As on Windows, a WebBrowser without its own context menu shows the control's ContextMenuStrip.
			view.MouseUp += (s, e) =>
			{
				if (e.Button == MouseButtons.Right && !host.IsWebBrowserContextMenuEnabled && host.ContextMenuStrip != null)
				{
					host.ContextMenuStrip.Show(view, e.Location);
				}
			};
			host.Controls.Add(view);
			page = new Page(this);
			page.Url = "about:blank";
			page.Html = BlankPage;
			view.Show(BlankPage);
			Initialized = true;
			return true;
		}

		/// <summary>
		/// Shows a page at once and then, after the caller has returned, reports it started, committed and
		/// finished, as a real engine does; WinForms turns these into Navigating, Navigated and DocumentCompleted.
		/// </summary>
		internal void Open(string html, string url)
		{
			page.Html = html;
			page.Url = url;
			view.AutoScroll = host.ScrollBarsEnabled;
			view.Show(html);
			host.BeginInvoke((MethodInvoker)delegate
			{
				LoadStarted?.Invoke(this, new LoadStartedEventArgs(url, ""));
				LoadCommited?.Invoke(this, new LoadCommitedEventArgs(url));
				LoadFinished?.Invoke(this, new LoadFinishedEventArgs(url));
			});
		}

		public void Shutdown()
		{
			view.Dispose();
		}

		public void FocusIn(FocusOption focus)
		{
			view.Focus();
		}

		public void FocusOut()
		{
			// Called when the WebBrowser lost the focus; WinForms has moved it already, the view keeps no focus state.
		}

		public void Activate()
		{
			view.Visible = true;
		}

		public void Deactivate()
		{
			view.Visible = false;
		}

		public void Resize(int width, int height)
		{
			view.Size = new Size(width, height);
		}

		/// <summary>The page WinForms read from its DocumentStream.</summary>
		public void Render(byte[] data)
		{
			Open(Encoding.UTF8.GetString(data), page.Url);
		}

		public void Render(string html)
		{
			Open(html, "about:blank");
		}

		public void Render(string html, string uri, string contentType)
		{
			Open(html, uri);
		}

		public void ExecuteScript(string script) => throw new NotSupportedException();

		// INavigation: WebBrowser.Navigate and Url come here. Pages are about:blank or local files.

		public void Go(string url)
		{
			Uri uri = new Uri(url);
			if (uri.IsFile)
			{
				Open(File.ReadAllText(uri.LocalPath), url);
			}
			else if (url == "about:blank")
			{
				Open(BlankPage, url);
			}
			else
			{
				throw new NotSupportedException(url);
			}
		}

		public void Go(string url, LoadFlags flags)
		{
			Go(url);
		}

		public void Reload()
		{
			Open(page.Html, page.Url);
		}

		public void Reload(ReloadOption option)
		{
			Reload();
		}

		public bool CanGoBack => throw new NotSupportedException();

		public bool CanGoForward => throw new NotSupportedException();

		public int HistoryCount => throw new NotSupportedException();

		public bool Back() => throw new NotSupportedException();

		public bool Forward() => throw new NotSupportedException();

		public void Home() => throw new NotSupportedException();

		public void Stop() => throw new NotSupportedException();

		public void Go(int index) => throw new NotSupportedException();

		public void Go(int index, bool relative) => throw new NotSupportedException();
	}
}
