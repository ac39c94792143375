/*
 * Wraps Windows Forms controls so that each carries a registered name and forwards its events to
 * b4p.RaiseEvent as "name_event" subs, with coordinates, indexes and items passed as strings. The
 * form keeps a bitmap as its background and a Graphics on it, so drawing done through graphics,
 * line or MyBitmap survives repaints. Image buttons read that same bitmap to copy the form's look
 * behind them. The handlers read name only when an event fires, so name must be set before then.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dbasic.EnhancedControls
{
	/// <summary>
	/// A form whose drawing surface is its BackgroundImage bitmap, so that what the program and
	/// the drawing library paint on it stays through a Refresh and shows behind its controls.
	/// </summary>
	public class CEnhancedForm : Form
	{
		public string name;
		public Graphics graphics;
		b4p owner;
		Bitmap surface;

		public CEnhancedForm(b4p owner)
		{
			this.owner = owner;
			Rectangle screen = Screen.PrimaryScreen.Bounds;
			// Screens taller than 452 pixels get a double-size client area. A 1920×1080 screen
			// gives 1080 - 52 = 1028 > 400, so scale 2 and, being landscape, 640×480; a 640×400
			// screen gives 348, so scale 1 and 320×240.
			int scale = screen.Height - 52 > 400 ? 2 : 1;
			StartPosition = FormStartPosition.Manual;
			Location = Point.Empty;
			// Landscape only when the width exceeds the height; a square screen gets the portrait
			// size.
			ClientSize = screen.Width > screen.Height ? new Size(320 * scale, 240 * scale) : new Size(240 * scale, 320 * scale);
			// The bitmap is at least as large as both the screen and the client area, so the form
			// can grow up to screen size without uncovered areas.
			surface = new Bitmap(Math.Max(screen.Width, ClientSize.Width), Math.Max(screen.Height, ClientSize.Height));
			graphics = Graphics.FromImage(surface);
			// With no layout the bitmap is drawn unscaled from the top-left, so a bitmap pixel is
			// a client pixel; CEnhancedImageButton copies from it on that basis.
			BackgroundImageLayout = ImageLayout.None;
			BackgroundImage = surface;
		}

		public override Color BackColor
		{
			get { return base.BackColor; }
			set
			{
				base.BackColor = value;
				// Clearing fills the whole surface with the new color and wipes everything drawn
				// so far; the null check covers a call made before the constructor body has
				// created the surface.
				if (graphics != null)
					graphics.Clear(value);
			}
		}

		public Bitmap MyBitmap
		{
			get { return surface; }
			set
			{
				// Setting copies the given bitmap onto the surface at its own size from the
				// top-left instead of replacing it, so pixels outside it keep their old values.
				// The getter hands out the surface itself, so drawing on the returned bitmap draws
				// on the form.
				graphics.DrawImage(value, 0, 0, value.Width, value.Height);
				Invalidate();
			}
		}

		public void line(Graphics g, int x1, int y1, int x2, int y2, Color color, bool box, bool fill)
		{
			// Corners are sorted so the rectangle is never negative: (50,40) to (10,20) gives left
			// 10, top 20, width 40, height 20. The filled box covers 40×20 pixels, while the
			// outline reaches one pixel further right and down, as GDI+ DrawRectangle does.
			Rectangle area = Rectangle.FromLTRB(Math.Min(x1, x2), Math.Min(y1, y2), Math.Max(x1, x2), Math.Max(y1, y2));
			if (box && fill)
				g.FillRectangle(new SolidBrush(color), area);
			else if (box)
				g.DrawRectangle(new Pen(color), area);
			else
				g.DrawLine(new Pen(color), x1, y1, x2, y2);
		}

		public void AddEvents()
		{
			// RaiseEvent turns the X and Y integers into invariant-culture strings before calling
			// the sub.
			MouseDown += delegate(object s, MouseEventArgs e) { owner.RaiseEvent(name, "mousedown", e.X, e.Y); };
			MouseUp += delegate(object s, MouseEventArgs e) { owner.RaiseEvent(name, "mouseup", e.X, e.Y); };
		}

		public void show()
		{
			Show();
			BringToFront();
			// The "show" sub runs only after the form is visible and on top.
			owner.RaiseEvent(name, "show");
		}

		public void close()
		{
			// Closing the main form ends Application.Run; other forms are only hidden so they can
			// be shown again with their state.
			if (this == owner.mainForm)
				Close();
			else
				Hide();
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Forms other than the main one are shown again later, so closing only hides them.
			if (this != owner.mainForm && e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
			}
			base.OnFormClosing(e);
		}
	}

	/// <summary>A button drawn as a picture; when transparent, the parent's surface shows around it.</summary>
	public class CEnhancedImageButton : Control
	{
		public string name;
		public string imageMode = "";
		b4p owner;
		Bitmap bitmap;
		bool transparent;

		public CEnhancedImageButton(b4p owner)
		{
			this.owner = owner;
			// The control paints all of itself, background included, into a double buffer, which
			// avoids flicker while the parent's image is copied in.
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public Bitmap MyBitmap
		{
			get { return bitmap; }
			set { bitmap = value; Invalidate(); }
		}

		public bool Transparent
		{
			get { return transparent; }
			set { transparent = value; Invalidate(); }
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (transparent && Parent != null)
			{
				// The parent's color goes first so that areas outside its background bitmap still
				// match. Then the part of that bitmap under this control is copied, with the
				// control's bounds in parent coordinates as the source. Sibling controls beneath
				// are not shown.
				e.Graphics.Clear(Parent.BackColor);
				if (Parent.BackgroundImage != null)
					e.Graphics.DrawImage(Parent.BackgroundImage, ClientRectangle, new Rectangle(Left, Top, Width, Height), GraphicsUnit.Pixel);
			}
			else
				e.Graphics.Clear(BackColor);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (bitmap == null)
				return;
			// Only the exact value "cStretchImage" stretches. Any other mode centres the bitmap at
			// its own size and crops it if larger: a 60×60 bitmap in a 100×40 button lands at (20,
			// -10).
			if (imageMode == "cStretchImage")
				e.Graphics.DrawImage(bitmap, ClientRectangle);
			else
				e.Graphics.DrawImage(bitmap, (Width - bitmap.Width) / 2, (Height - bitmap.Height) / 2, bitmap.Width, bitmap.Height);
		}

		public void AddEvents()
		{
			Click += delegate { owner.RaiseEvent(name, "click"); };
		}
	}

	public class CEnhancedLabel : Label
	{
		public string name;

		public CEnhancedLabel(b4p owner)
		{
		}
	}

	public class CEnhancedPanel : Panel
	{
		public string name;

		public CEnhancedPanel(b4p owner)
		{
		}

		public void AddEvents()
		{
		}
	}

	public class CEnhancedRadioBtn : RadioButton
	{
		public string name;
		b4p owner;

		public CEnhancedRadioBtn(b4p owner)
		{
			this.owner = owner;
		}

		public void AddEvents()
		{
			Click += delegate { owner.RaiseEvent(name, "click"); };
		}
	}

	public class CEnhancedCheckBox : CheckBox
	{
		public string name;
		b4p owner;

		public CEnhancedCheckBox(b4p owner)
		{
			this.owner = owner;
		}

		public void AddEvents()
		{
			Click += delegate { owner.RaiseEvent(name, "click"); };
		}
	}

	public class CEnhancedTextBox : TextBox, IText
	{
		public string name;

		public CEnhancedTextBox(b4p owner)
		{
		}

		public bool multiline
		{
			get { return Multiline; }
			set { Multiline = value; }
		}

		public void AddEvents()
		{
		}
	}

	public class CEnhancedCombo : ComboBox, ListControl
	{
		public string name;
		b4p owner;

		public CEnhancedCombo(b4p owner)
		{
			this.owner = owner;
			// A drop-down list lets the user pick only existing items, never typed text.
			DropDownStyle = ComboBoxStyle.DropDownList;
		}

		public void AddEvents()
		{
			SelectedIndexChanged += delegate
			{
				// Clearing the items sets SelectedIndex to -1, which raises no event. RaiseEvent
				// turns the item object into a string.
				if (SelectedIndex >= 0)
					owner.RaiseEvent(name, "selectionchanged", SelectedIndex, Items[SelectedIndex]);
			};
		}
	}

	/// <summary>A menu item that hangs itself under the form or menu registered under a name.</summary>
	public class CEnhancedMenu : MenuItem
	{
		public string name;
		b4p owner;

		public CEnhancedMenu(b4p owner)
		{
			this.owner = owner;
		}

		public void AddToObject(string parentName)
		{
			// The parent is looked up by its lower-cased name exactly as given, with no module
			// prefix added. A form gets a MainMenu the first time. Anything else is cast to
			// MenuItem, so a name that is not registered, or that names another kind of object,
			// throws here.
			object parent = owner.htControls[parentName.ToLower(owner.cul)];
			Form form = parent as Form;
			if (form != null)
			{
				if (form.Menu == null)
					form.Menu = new MainMenu();
				form.Menu.MenuItems.Add(this);
			}
			else
				((MenuItem)parent).MenuItems.Add(this);
		}

		public void AddEvents()
		{
			Click += delegate { owner.RaiseEvent(name, "click"); };
		}
	}

	public class CEnhancedTimer : Timer
	{
		public string name;
		b4p owner;

		public CEnhancedTimer(b4p owner)
		{
			this.owner = owner;
		}

		public void AddEvents()
		{
			// The tick sub runs on the UI thread every Interval milliseconds while the timer is
			// enabled.
			Tick += delegate { owner.RaiseEvent(name, "tick"); };
		}
	}
}
