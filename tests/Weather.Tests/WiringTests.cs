/*
 * Drives controls of a running app and checks that each kind of event reaches its handler. A
 * button click hides the about panel, and a row checkbox records its sender, clears that row and
 * deletes the row's cache file. A combo selection sets the new theme variable, and a scrollbar
 * change moves the locations panel.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

/// <summary>The event wiring that every job rests on, through the controls initialize() builds.</summary>
public class WiringTests
{
	[Fact]
	public void ClickOnAControlReachesTheSubOfItsName()
	{
		using (App app = new App())
		{
			app.Control<Panel>("pnlabout").Visible = true;
			app.Click("btnabout");
			Assert.False(app.Control<Panel>("pnlabout").Visible);
		}
	}

	[Fact]
	public void RowClickReachesTheSubAddRuntimeEventNamedWithItsSender()
	{
		using (App app = new App())
		{
			// The cache file for the row's code is created so the test can see the handler delete
			// it.
			File.WriteAllText(Path.Combine(app.Dir, "cache", "USTX0004.cache"), "x");
			app.Control<TextBox>("txtlocation1").Text = "USTX0004";
			app.Click("chblocation1");
			Assert.Equal("__main_chblocation1", app.Program.sender);
			Assert.Equal("", app.Control<TextBox>("txtlocation1").Text);
			Assert.False(File.Exists(Path.Combine(app.Dir, "cache", "USTX0004.cache")));
		}
	}

	[Fact]
	public void ComboSelectionReachesItsSubWithIndexAndValue()
	{
		using (App app = new App())
		{
			app.Click("mnusettings");
			ComboBox themes = app.Control<ComboBox>("cbxsettingstheme");
			themes.SelectedIndex = themes.Items.IndexOf("night");
			Assert.Equal("night", app.Var("newthemedir"));
		}
	}

	[Fact]
	public void LibraryEventReachesItsSubThroughMetapelEruim()
	{
		using (App app = new App())
		{
			Control description = app.Control<Control>("lbllocationdescription");
			app.Get<ScrollBar.ScrollBar>("__main_vscroll").Value = 50;
			// With Value 50, a label at top 10 and height 20 puts the panel at 10 + 20 - 50 = -20.
			Assert.Equal(description.Top + description.Height - 50, app.Control<Control>("pnllocations1").Top);
			Assert.Equal("50", app.Var("cvscroll"));
		}
	}
}
