// Stand-in for Telerik.WinControls.UI.RadListBox and RadListBoxItem: a multi-select list whose
// items show an image from the list's ImageList beside their text, built on a Windows Forms ListBox.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
	public class RadListBoxItem : RadElement
	{
		public RadListBoxItem(string text)
		{
			Text = text;
			ImageIndex = -1;
			ImageAlignment = ContentAlignment.MiddleLeft;
			TextImageRelation = TextImageRelation.ImageBeforeText;
			StringAlignment = StringAlignment.Near;
		}

		public string Text { get; set; }

		public int ImageIndex { get; set; }

		public ContentAlignment ImageAlignment { get; set; }

		public TextImageRelation TextImageRelation { get; set; }

		public StringAlignment StringAlignment { get; set; }

		public override string ToString()
		{
			return Text;
		}
	}

	/// <summary>
	/// The items of a RadListBox, kept in the underlying ListBox's own item list.
	/// </summary>
	public class RadListBoxItemCollection : IEnumerable<RadListBoxItem>
	{
		private ListBox.ObjectCollection items;

		internal RadListBoxItemCollection(ListBox.ObjectCollection items)
		{
			this.items = items;
		}

		public int Count
		{
			get { return items.Count; }
		}

		public RadListBoxItem this[int index]
		{
			get { return (RadListBoxItem)items[index]; }
		}

		public void Add(RadListBoxItem item)
		{
			items.Add(item);
		}

		public void Remove(RadListBoxItem item)
		{
			items.Remove(item);
		}

		public void RemoveAt(int index)
		{
			items.RemoveAt(index);
		}

		public void Clear()
		{
			items.Clear();
		}

		public IEnumerator<RadListBoxItem> GetEnumerator()
		{
			foreach (object item in items)
			{
				yield return (RadListBoxItem)item;
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class RadListBox : ListBox
	{
		private RadListBoxItemCollection items;
		private ImageList imageList;

		public RadListBox()
		{
			items = new RadListBoxItemCollection(base.Items);
			SelectionMode = SelectionMode.MultiExtended;
			DrawMode = DrawMode.OwnerDrawFixed;
			IntegralHeight = false;
		}

		public new RadListBoxItemCollection Items
		{
			get { return items; }
		}

		/// <summary>
		/// The selected items, in list order.
		/// </summary>
		public new IList<RadListBoxItem> SelectedItems
		{
			get
			{
				List<RadListBoxItem> selected = new List<RadListBoxItem>();
				foreach (object item in base.SelectedItems)
				{
					selected.Add((RadListBoxItem)item);
				}
				return selected;
			}
		}

		public ImageList ImageList
		{
			get { return imageList; }
			set
			{
				imageList = value;
				SetItemHeight();
			}
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			SetItemHeight();
		}

		private void SetItemHeight()
		{
			int height = Font.Height + 2;
			if (imageList != null && imageList.ImageSize.Height + 2 > height)
			{
				height = imageList.ImageSize.Height + 2;
			}
			ItemHeight = height;
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index < 0 || e.Index >= base.Items.Count)
			{
				return;
			}

			RadListBoxItem item = base.Items[e.Index] as RadListBoxItem;
			string text = item != null ? item.Text : Convert.ToString(base.Items[e.Index]);
			Rectangle textBounds = e.Bounds;

			// Unlike Telerik, this drawing ignores ImageAlignment and the item's own ForeColor and
			// BackColor, and puts the image on the left for any TextImageRelation other than
			// TextBeforeImage.
			if (item != null && imageList != null && item.ImageIndex >= 0 && item.ImageIndex < imageList.Images.Count)
			{
				Image image = imageList.Images[item.ImageIndex];
				int y = e.Bounds.Top + (e.Bounds.Height - image.Height) / 2;
				if (item.TextImageRelation == TextImageRelation.TextBeforeImage)
				{
					e.Graphics.DrawImage(image, e.Bounds.Right - image.Width - 2, y, image.Width, image.Height);
					textBounds = new Rectangle(e.Bounds.Left, e.Bounds.Top, e.Bounds.Width - image.Width - 4, e.Bounds.Height);
				}
				else
				{
					e.Graphics.DrawImage(image, e.Bounds.Left + 2, y, image.Width, image.Height);
					textBounds = new Rectangle(e.Bounds.Left + image.Width + 4, e.Bounds.Top, e.Bounds.Width - image.Width - 4, e.Bounds.Height);
				}
			}

			using (StringFormat format = new StringFormat())
			using (Brush brush = new SolidBrush(e.ForeColor))
			{
				format.Alignment = item != null ? item.StringAlignment : StringAlignment.Near;
				format.LineAlignment = StringAlignment.Center;
				e.Graphics.DrawString(text, e.Font, brush, textBounds, format);
			}
			e.DrawFocusRectangle();
		}
	}
}
