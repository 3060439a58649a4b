// Stand-in for the DevExpress.XtraEditors editors ColorEdit and ComboBoxEdit with their
// Repository settings and EditorButton (DevExpress WinForms). ComboBoxEdit is a Windows Forms
// ComboBox; ColorEdit is a button showing the colour that opens the colour dialog.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
	public enum ButtonPredefines
	{
		Combo
	}

	public class EditorButton
	{
		public EditorButton(ButtonPredefines kind)
		{
			Kind = kind;
		}

		public ButtonPredefines Kind { get; set; }
	}

	public class EditorButtonCollection : List<EditorButton>
	{
	}
}

namespace DevExpress.XtraEditors.Repository
{
	/// <summary>
	/// Settings of an editor; initialising them holds the editor's layout.
	/// </summary>
	public class RepositoryItem : ISupportInitialize
	{
		private Control owner;

		internal RepositoryItem(Control owner)
		{
			this.owner = owner;
		}

		public void BeginInit()
		{
			owner.SuspendLayout();
		}

		public void EndInit()
		{
			owner.ResumeLayout();
		}
	}

	public class RepositoryItemButtonEdit : RepositoryItem
	{
		private EditorButtonCollection buttons = new EditorButtonCollection();

		internal RepositoryItemButtonEdit(Control owner) : base(owner)
		{
		}

		public EditorButtonCollection Buttons
		{
			get { return buttons; }
		}
	}

	public class RepositoryItemColorEdit : RepositoryItemButtonEdit
	{
		internal RepositoryItemColorEdit(Control owner) : base(owner)
		{
			CustomColors = new Color[0];
		}

		/// <summary>
		/// Colours offered in the dialog's custom colour boxes.
		/// </summary>
		public Color[] CustomColors { get; set; }
	}

	public class RepositoryItemComboBox : RepositoryItemButtonEdit
	{
		private ComboBox owner;

		internal RepositoryItemComboBox(ComboBox owner) : base(owner)
		{
			this.owner = owner;
		}

		public ComboBox.ObjectCollection Items
		{
			get { return owner.Items; }
		}

		public bool Sorted
		{
			get { return owner.Sorted; }
			set { owner.Sorted = value; }
		}
	}
}

namespace DevExpress.XtraEditors
{
	public class ComboBoxEdit : ComboBox
	{
		private RepositoryItemComboBox properties;

		public ComboBoxEdit()
		{
			properties = new RepositoryItemComboBox(this);
		}

		public RepositoryItemComboBox Properties
		{
			get { return properties; }
		}

		/// <summary>
		/// The selected item, or the typed text; setting a value that is an item selects it.
		/// </summary>
		public object EditValue
		{
			get { return SelectedItem != null ? SelectedItem : (object)Text; }
			// Null and any value that is not an item are kept only as Text, so they come back as a
			// string (null as an empty string). DevExpress keeps the object that was set in
			// EditValue.
			set
			{
				int index = value == null ? -1 : Items.IndexOf(value);
				if (index >= 0)
				{
					SelectedIndex = index;
				}
				else
				{
					Text = Convert.ToString(value);
				}
			}
		}
	}

	public class ColorEdit : Button
	{
		private RepositoryItemColorEdit properties;
		private Color color = Color.Empty;

		public event EventHandler EditValueChanged;

		public ColorEdit()
		{
			properties = new RepositoryItemColorEdit(this);
		}

		public RepositoryItemColorEdit Properties
		{
			get { return properties; }
		}

		public Color Color
		{
			get { return color; }
			set
			{
				if (color != value)
				{
					color = value;
					Invalidate();
					if (EditValueChanged != null)
					{
						EditValueChanged(this, EventArgs.Empty);
					}
				}
			}
		}

		public object EditValue
		{
			get { return color; }
			set { Color = value is Color ? (Color)value : Color.Empty; }
		}

		/// <summary>
		/// Unlike DevExpress, whose ColorEdit drops down a palette popup, a click here opens the
		/// Windows colour dialog. CustomColors go into its custom boxes as 0x00BBGGRR integers, and
		/// empty colours are skipped. Only OK changes Color.
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			using (ColorDialog dialog = new ColorDialog())
			{
				List<int> custom = new List<int>();
				foreach (Color c in properties.CustomColors)
				{
					if (!c.IsEmpty)
					{
						custom.Add(c.R | c.G << 8 | c.B << 16);
					}
				}
				dialog.CustomColors = custom.ToArray();
				dialog.Color = color;
				if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
				{
					Color = dialog.Color;
				}
			}
		}

		/// <summary>
		/// A swatch and the colour's name, with a drop-down button for each editor button.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle bounds = ClientRectangle;
			e.Graphics.Clear(Enabled ? SystemColors.Window : SystemColors.Control);
			ControlPaint.DrawBorder3D(e.Graphics, bounds, Border3DStyle.SunkenOuter);

			int buttonWidth = Math.Min(16, bounds.Width / 2) * properties.Buttons.Count;
			if (buttonWidth > 0)
			{
				ControlPaint.DrawComboButton(e.Graphics, new Rectangle(bounds.Right - buttonWidth - 1, 1, buttonWidth, bounds.Height - 2), Enabled ? ButtonState.Normal : ButtonState.Inactive);
			}

			Rectangle swatch = new Rectangle(3, 3, Math.Max(0, bounds.Height - 6) * 2, Math.Max(0, bounds.Height - 6));
			if (!color.IsEmpty)
			{
				using (Brush brush = new SolidBrush(color))
				{
					e.Graphics.FillRectangle(brush, swatch);
				}
			}
			e.Graphics.DrawRectangle(SystemPens.ControlDark, swatch);

			Rectangle textBounds = new Rectangle(swatch.Right + 3, 0, Math.Max(0, bounds.Width - swatch.Right - buttonWidth - 5), bounds.Height);
			TextRenderer.DrawText(e.Graphics, color.IsEmpty ? "" : color.IsNamedColor ? color.Name : color.R + ", " + color.G + ", " + color.B, Font, textBounds, SystemColors.WindowText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
		}
	}
}
