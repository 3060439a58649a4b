// Stand-in for DevExpress.XtraEditors.SplitContainerControl (DevExpress WinForms), built on the
// Windows Forms SplitContainer. Each side holds a SplitGroupPanel; double-clicking the splitter
// collapses or restores the CollapsePanel side.
using System;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
	public enum SplitCollapsePanel
	{
		None,
		Panel1,
		Panel2
	}

	public enum SplitPanelVisibility
	{
		Both,
		Panel1,
		Panel2
	}

	public class SplitGroupPanel : Panel
	{
		private AppearanceObject appearance;

		public SplitGroupPanel()
		{
			appearance = new AppearanceObject(this);
			Dock = DockStyle.Fill;
		}

		public AppearanceObject Appearance
		{
			get { return appearance; }
		}
	}

	public class SplitContainerControl : SplitContainer
	{
		private SplitGroupPanel panel1 = new SplitGroupPanel();
		private SplitGroupPanel panel2 = new SplitGroupPanel();
		private AppearanceObject appearance;
		private UserLookAndFeel lookAndFeel = new UserLookAndFeel();

		public SplitContainerControl()
		{
			appearance = new AppearanceObject(this);
			FixedPanel = FixedPanel.Panel1;
			base.Panel1.Controls.Add(panel1);
			base.Panel2.Controls.Add(panel2);
		}

		/// <summary>
		/// Unlike DevExpress, where the panel's parent is the split container itself, each
		/// SplitGroupPanel here sits inside the Windows Forms SplitterPanel of its side, docked to
		/// fill it, so its Parent is that SplitterPanel.
		/// </summary>
		public new SplitGroupPanel Panel1
		{
			get { return panel1; }
		}

		public new SplitGroupPanel Panel2
		{
			get { return panel2; }
		}

		public AppearanceObject Appearance
		{
			get { return appearance; }
		}

		public UserLookAndFeel LookAndFeel
		{
			get { return lookAndFeel; }
		}

		public SplitCollapsePanel CollapsePanel { get; set; }

		/// <summary>
		/// Width of the left side.
		/// </summary>
		public int SplitterPosition
		{
			get { return SplitterDistance; }
			set { SplitterDistance = value; }
		}

		public SplitPanelVisibility PanelVisibility
		{
			get
			{
				if (Panel1Collapsed)
				{
					return SplitPanelVisibility.Panel2;
				}
				return Panel2Collapsed ? SplitPanelVisibility.Panel1 : SplitPanelVisibility.Both;
			}
			set
			{
				Panel1Collapsed = value == SplitPanelVisibility.Panel2;
				Panel2Collapsed = value == SplitPanelVisibility.Panel1;
			}
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			if (CollapsePanel == SplitCollapsePanel.Panel1)
			{
				Panel1Collapsed = !Panel1Collapsed;
			}
			else if (CollapsePanel == SplitCollapsePanel.Panel2)
			{
				Panel2Collapsed = !Panel2Collapsed;
			}
		}
	}
}
