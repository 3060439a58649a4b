// Stand-in for DevExpress.XtraTab (XtraTabControl, XtraTabPage) from DevExpress WinForms, built
// on the Windows Forms TabControl and TabPage.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraTab
{
	public class XtraTabPage : TabPage
	{
	}

	/// <summary>
	/// The pages of an XtraTabControl, kept in the TabControl's own page list.
	/// </summary>
	public class XtraTabPageCollection
	{
		private XtraTabControl owner;

		internal XtraTabPageCollection(XtraTabControl owner)
		{
			this.owner = owner;
		}

		public int Count
		{
			get { return owner.BasePages.Count; }
		}

		public XtraTabPage this[int index]
		{
			get { return (XtraTabPage)owner.BasePages[index]; }
		}

		public void AddRange(XtraTabPage[] pages)
		{
			owner.BasePages.AddRange(pages);
			owner.SelectPending();
		}
	}

	public class XtraTabControl : TabControl, ISupportInitialize
	{
		private XtraTabPageCollection tabPages;
		private UserLookAndFeel lookAndFeel = new UserLookAndFeel();
		private XtraTabPage pendingPage;

		public XtraTabControl()
		{
			tabPages = new XtraTabPageCollection(this);
		}

		public new XtraTabPageCollection TabPages
		{
			get { return tabPages; }
		}

		internal TabPageCollection BasePages
		{
			get { return base.TabPages; }
		}

		public UserLookAndFeel LookAndFeel
		{
			get { return lookAndFeel; }
		}

		/// <summary>
		/// A page chosen before it is added is selected once it is added.
		/// </summary>
		public XtraTabPage SelectedTabPage
		{
			get { return SelectedTab as XtraTabPage; }
			set
			{
				if (base.TabPages.Contains(value))
				{
					SelectedTab = value;
				}
				else
				{
					pendingPage = value;
				}
			}
		}

		public void BeginInit()
		{
			SuspendLayout();
		}

		public void EndInit()
		{
			ResumeLayout();
		}

		internal void SelectPending()
		{
			if (pendingPage != null && base.TabPages.Contains(pendingPage))
			{
				SelectedTab = pendingPage;
				pendingPage = null;
			}
		}
	}
}
