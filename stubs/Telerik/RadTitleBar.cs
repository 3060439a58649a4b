// Stand-in for Telerik.WinControls.UI.RadTitleBar: a caption bar for borderless forms, built on
// Windows Forms. Dragging it moves the form and its close button closes the form.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
	/// <summary>
	/// The close button of a title bar.
	/// </summary>
	public class RadButtonElement : RadElement
	{
		internal RadButtonElement(Control target) : base(target)
		{
		}
	}

	/// <summary>
	/// The caption part of a title bar.
	/// </summary>
	public class RadTitleBarElement : RadElement
	{
		private RadButtonElement closeButton;

		internal RadTitleBarElement(Control caption, Control closeButton) : base(caption)
		{
			this.closeButton = new RadButtonElement(closeButton);
		}

		public RadButtonElement CloseButton
		{
			get { return closeButton; }
		}
	}

	public class RadTitleBar : RadControl
	{
		private Label captionLabel;
		private Button closeButton;
		private RadTitleBarElement titleBarElement;
		private Point dragStart;
		private bool dragging;

		public RadTitleBar()
		{
			// The bar has just one button, a plain Windows Forms Button labelled X, while
			// Telerik's title bar also has minimize and maximize buttons.
			closeButton = new Button();
			closeButton.Text = "X";
			closeButton.FlatStyle = FlatStyle.Flat;
			closeButton.FlatAppearance.BorderSize = 0;
			closeButton.Dock = DockStyle.Right;
			closeButton.Width = 28;
			closeButton.TabStop = false;
			closeButton.Click += new EventHandler(closeButton_Click);

			captionLabel = new Label();
			captionLabel.Dock = DockStyle.Fill;
			captionLabel.TextAlign = ContentAlignment.MiddleLeft;
			captionLabel.MouseDown += new MouseEventHandler(bar_MouseDown);
			captionLabel.MouseMove += new MouseEventHandler(bar_MouseMove);
			captionLabel.MouseUp += new MouseEventHandler(bar_MouseUp);

			Controls.Add(captionLabel);
			Controls.Add(closeButton);
			titleBarElement = new RadTitleBarElement(captionLabel, closeButton);
		}

		protected override Size DefaultSize
		{
			get { return new Size(300, 23); }
		}

		public RadTitleBarElement TitleBarElement
		{
			get { return titleBarElement; }
		}

		/// <summary>
		/// The caption shown on the bar; the same as Text.
		/// </summary>
		public string Caption
		{
			get { return Text; }
			set { Text = value; }
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			captionLabel.Text = Text;
		}

		private void closeButton_Click(object sender, EventArgs e)
		{
			Form form = FindForm();
			if (form != null)
			{
				form.Close();
			}
		}

		private void bar_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				dragging = true;
				dragStart = Control.MousePosition;
			}
		}

		private void bar_MouseMove(object sender, MouseEventArgs e)
		{
			Form form = FindForm();
			if (dragging && form != null)
			{
				Point now = Control.MousePosition;
				form.Location = new Point(form.Location.X + now.X - dragStart.X, form.Location.Y + now.Y - dragStart.Y);
				dragStart = now;
			}
		}

		private void bar_MouseUp(object sender, MouseEventArgs e)
		{
			dragging = false;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			bar_MouseDown(this, e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			bar_MouseMove(this, e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			bar_MouseUp(this, e);
		}
	}
}
