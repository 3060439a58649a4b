// Stand-in for DevExpress.XtraEditors.XtraScrollableControl and GroupControl (DevExpress
// WinForms), built on the Windows Forms Panel and GroupBox.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
	/// <summary>
	/// A panel that scrolls its content.
	/// </summary>
	public class XtraScrollableControl : Panel
	{
		private AppearanceObject appearance;
		private UserLookAndFeel lookAndFeel = new UserLookAndFeel();

		public XtraScrollableControl()
		{
			appearance = new AppearanceObject(this);
			AutoScroll = true;
		}

		public AppearanceObject Appearance
		{
			get { return appearance; }
		}

		public UserLookAndFeel LookAndFeel
		{
			get { return lookAndFeel; }
		}

		/// <summary>
		/// When set, scrolling by the mouse wheel raises Scroll too.
		/// </summary>
		public bool FireScrollEventOnMouseWheel { get; set; }

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			int oldValue = VerticalScroll.Value;
			base.OnMouseWheel(e);
			if (FireScrollEventOnMouseWheel && oldValue != VerticalScroll.Value)
			{
				OnScroll(new ScrollEventArgs(ScrollEventType.ThumbPosition, oldValue, VerticalScroll.Value, ScrollOrientation.VerticalScroll));
			}
		}
	}

	/// <summary>
	/// A captioned frame around other controls.
	/// </summary>
	public class GroupControl : GroupBox, ISupportInitialize
	{
		private UserLookAndFeel lookAndFeel = new UserLookAndFeel();

		public UserLookAndFeel LookAndFeel
		{
			get { return lookAndFeel; }
		}

		public void BeginInit()
		{
			SuspendLayout();
		}

		public void EndInit()
		{
			ResumeLayout();
		}
	}
}
