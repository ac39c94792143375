// Stand-in for the outside "FormLib" library: a form's Resize event, its minimise box,
// and the font style and alignment of its labels, handed on to Windows Forms.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FormLib
{
	public class FormLib
	{
		System.Windows.Forms.Form form;
		public event EventHandler Resize;
		public int alCenter = (int)ContentAlignment.TopCenter;

		public FormLib(System.Windows.Forms.Form form, object owner)
		{
			this.form = form;
			form.Resize += delegate
			{
				if (Resize != null)
					Resize(this, EventArgs.Empty);
			};
		}

		public bool MinimizeBox
		{
			get { return form.MinimizeBox; }
			set { form.MinimizeBox = value; }
		}

		public void SetFontStyle(object control, bool bold, bool italic, bool underline, bool strikeout)
		{
			System.Windows.Forms.Control target = (System.Windows.Forms.Control)control;
			FontStyle style = (bold ? FontStyle.Bold : 0) | (italic ? FontStyle.Italic : 0) | (underline ? FontStyle.Underline : 0) | (strikeout ? FontStyle.Strikeout : 0);
			target.Font = new System.Drawing.Font(target.Font, style);
		}

		public void TextAlignment(object control, int alignment)
		{
			((Label)control).TextAlign = (ContentAlignment)alignment;
		}
	}
}
