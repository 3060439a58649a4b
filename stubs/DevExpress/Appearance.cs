// Stand-in for DevExpress.Utils.AppearanceObject and DevExpress.LookAndFeel.UserLookAndFeel
// (DevExpress WinForms): a control's appearance, applied to the Windows Forms control's colours.
// Skins do not exist here, so the look and feel only keeps its settings.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
	public class AppearanceOptions
	{
		private AppearanceObject owner;
		private bool useBackColor;

		internal AppearanceOptions(AppearanceObject owner)
		{
			this.owner = owner;
		}

		public bool UseBackColor
		{
			get { return useBackColor; }
			set
			{
				useBackColor = value;
				owner.Apply();
			}
		}
	}

	/// <summary>
	/// BackColor reaches the control once Options.UseBackColor is set.
	/// </summary>
	public class AppearanceObject
	{
		private Control control;
		private Color backColor = Color.Empty;
		private AppearanceOptions options;

		internal AppearanceObject(Control control)
		{
			this.control = control;
			options = new AppearanceOptions(this);
		}

		public Color BackColor
		{
			get { return backColor; }
			set
			{
				backColor = value;
				Apply();
			}
		}

		public AppearanceOptions Options
		{
			get { return options; }
		}

		internal void Apply()
		{
			if (options.UseBackColor)
			{
				control.BackColor = backColor;
			}
		}
	}
}

namespace DevExpress.LookAndFeel
{
	public class UserLookAndFeel
	{
		public UserLookAndFeel()
		{
			UseDefaultLookAndFeel = true;
		}

		public string SkinName { get; set; }

		public bool UseDefaultLookAndFeel { get; set; }
	}
}
