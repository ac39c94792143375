// Stand-in for the outside "ScrollBar" library: a Windows Forms vertical scroll bar placed on the
// form given; ValueChanged is raised with this object as sender.
using System;
using System.Windows.Forms;

namespace ScrollBar
{
	public class ScrollBar
	{
		VScrollBar bar = new VScrollBar();
		public event EventHandler ValueChanged;

		public ScrollBar(object parent, int left, int top, int width, int height, bool vertical)
		{
			bar.SetBounds(left, top, width, height);
			((Control)parent).Controls.Add(bar);
			bar.ValueChanged += delegate
			{
				if (ValueChanged != null)
					ValueChanged(this, EventArgs.Empty);
			};
		}

		public int Minimum { get { return bar.Minimum; } set { bar.Minimum = value; } }
		public int Maximum { get { return bar.Maximum; } set { bar.Maximum = value; } }
		public int LargeChange { get { return bar.LargeChange; } set { bar.LargeChange = value; } }
		public int SmallChange { get { return bar.SmallChange; } set { bar.SmallChange = value; } }
		public int Value { get { return bar.Value; } set { bar.Value = value; } }
		public int Left { get { return bar.Left; } set { bar.Left = value; } }
		public int Top { get { return bar.Top; } set { bar.Top = value; } }
		public int Width { get { return bar.Width; } set { bar.Width = value; } }
		public int Height { get { return bar.Height; } set { bar.Height = value; } }
	}
}
