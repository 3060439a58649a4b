// Stand-in for Telerik.WinControls (Telerik UI for WinForms): the element and control base types,
// built on Windows Forms. An element bound to a control passes its colours on to that control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls
{
	/// <summary>
	/// A visual part of a Rad control; a bound element applies its colours to its control.
	/// </summary>
	public class RadElement
	{
		private Control target;
		private Color foreColor = Color.Empty;
		private Color backColor = Color.Empty;
		private string accessibleDescription;

		public RadElement()
		{
		}

		internal RadElement(Control target)
		{
			this.target = target;
		}

		public object Tag { get; set; }

		public string KeyTip { get; set; }

		public string ToolTipText { get; set; }

		public Color ForeColor
		{
			get { return foreColor; }
			set
			{
				foreColor = value;
				if (target != null)
				{
					target.ForeColor = value;
				}
			}
		}

		public Color BackColor
		{
			get { return backColor; }
			set
			{
				backColor = value;
				if (target != null)
				{
					target.BackColor = value;
				}
			}
		}

		public string AccessibleDescription
		{
			get { return accessibleDescription; }
			set
			{
				accessibleDescription = value;
				if (target != null)
				{
					target.AccessibleDescription = value;
				}
			}
		}
	}

	/// <summary>
	/// Base of the Rad controls: a Windows Forms control with a root element and an image list.
	/// </summary>
	public class RadControl : Control, ISupportInitialize
	{
		private RadElement rootElement;

		public RadControl()
		{
			rootElement = new RadElement(this);
		}

		public RadElement RootElement
		{
			get { return rootElement; }
		}

		public ImageList ImageList { get; set; }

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
