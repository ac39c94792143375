// Stand-in for the outside "ProgressBar" library: a Windows Forms progress bar placed on the form given.
namespace ProgressBar
{
	public class ProgressBar
	{
		System.Windows.Forms.ProgressBar bar = new System.Windows.Forms.ProgressBar();

		public ProgressBar(object parent, int left, int top, int width, int height)
		{
			bar.SetBounds(left, top, width, height);
			((System.Windows.Forms.Control)parent).Controls.Add(bar);
			bar.BringToFront();
		}

		public bool Enabled { get { return bar.Enabled; } set { bar.Enabled = value; } }
		public bool Visible { get { return bar.Visible; } set { bar.Visible = value; } }
		public int Maximum { get { return bar.Maximum; } set { bar.Maximum = value; } }
		public int Value { get { return bar.Value; } set { bar.Value = value; } }

		public void Refresh()
		{
			bar.Refresh();
		}
	}
}
