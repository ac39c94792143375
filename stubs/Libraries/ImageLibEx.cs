// Stand-in for the outside "ImageLibEx" drawing library. It draws text on a form's
// BackgroundImage bitmap, which the program's forms use as their drawing surface.
using System.Drawing;

namespace ImageLibEx
{
	public class DrawerEx
	{
		System.Windows.Forms.Form form;
		public System.Drawing.Font Font;

		public DrawerEx(System.Windows.Forms.Form form, bool unused)
		{
			this.form = form;
		}

		public double StringWidth(string text)
		{
			using (Graphics g = Graphics.FromImage(form.BackgroundImage))
				return g.MeasureString(text, Font).Width;
		}

		public void DrawString1(string text, Brush brush, float x, float y)
		{
			using (Graphics g = Graphics.FromImage(form.BackgroundImage))
				g.DrawString(text, Font, brush, x, y);
		}
	}

	public class NormalFont
	{
		string name;
		public double Size;
		public int Style;

		public NormalFont(string name, double size, int style)
		{
			this.name = name;
			Size = size;
			Style = style;
		}

		public System.Drawing.Font Value
		{
			get { return new System.Drawing.Font(name, (float)Size, (FontStyle)Style); }
		}
	}

	public class SolidBrush
	{
		public System.Drawing.Color Color;

		public SolidBrush(System.Drawing.Color color)
		{
			Color = color;
		}

		public Brush Value
		{
			get { return new System.Drawing.SolidBrush(Color); }
		}
	}
}
