/*
 * Exercises form3's locations page. Choosing in the continent, letter and city boxes refills the
 * dependent lists and writes a code into a location row, and a chosen row becomes the main
 * location saved to the ini and shown on form1.
 */
using System.Windows.Forms;
using Xunit;

/// <summary>The locations page: add by browsing, choose, save.</summary>
public class LocationTests
{
	[Fact]
	public void AddBrowsesContinentCountryAndCityIntoTheRow()
	{
		using (App app = new App())
		{
			app.Click("mnulocations0");
			app.Click("chbadd2");
			Assert.True(app.Control<Panel>("pnlsearchlocations").Visible);
			Assert.Equal(new object[] { "North America", "Europe" }, Items(app, "cbxcontinent"));
			Assert.Equal(new object[] { "Abilene", "Amarillo", "Austin" }, Items(app, "cbxcity"));
			Assert.True(app.Control<ComboBox>("cbxalphabet").Visible);
			ComboBox letters = app.Control<ComboBox>("cbxalphabet");
			// Setting SelectedIndex raises SelectedIndexChanged, which refills the city list. Here
			// "D" narrows it to Dallas.
			letters.SelectedIndex = letters.Items.IndexOf("D");
			Assert.Equal(new object[] { "Dallas" }, Items(app, "cbxcity"));
			app.Control<ComboBox>("cbxcontinent").SelectedIndex = 1;
			Assert.Equal(new object[] { "France", "Germany" }, Items(app, "cbxcountry"));
			Assert.Equal(new object[] { "Lyon", "Paris" }, Items(app, "cbxcity"));
			app.Control<ComboBox>("cbxcity").SelectedIndex = 1;
			// Index 1 is Paris, whose code FRXX0001 goes into row 2's text box.
			Assert.Equal("FRXX0001", app.Control<TextBox>("txtlocation2").Text);
			Control save = app.Control<Control>("btnlocationsave");
			// GetChildAtPoint returns the topmost child at that point, so this checks that the
			// save button is not hidden behind the search panel.
			Assert.Same(save, app.Control<Form>("form3").GetChildAtPoint(new System.Drawing.Point(save.Left + 5, save.Top + 5)));
			app.Click("btnlocationsave");
			Assert.False(app.Control<Panel>("pnlsearchlocations").Visible);
			Assert.Empty(app.Messages);
		}
	}

	[Fact]
	public void ChosenRowIsSavedAndShownOnTheMainPage()
	{
		using (App app = new App())
		{
			app.Click("mnulocations0");
			app.Click("rbtnlocation1");
			app.Click("mnusave");
			Assert.Contains("mainWeatherCode=USTX0004", app.Read("weather.ini"));
			Assert.Equal("Dallas", app.Get<string[]>("var__main_weathercurrent")[2]);
			Assert.False(app.Control<Form>("form3").Visible);
			app.Click("mnulocations0");
			// Row 0 is chosen again, and a right swipe still leads to Dallas, so swiping follows
			// the saved row order.
			app.Click("rbtnlocation0");
			app.Click("mnusave");
			app.Swipe(20, 100, 170, 100);
			Assert.Equal("Dallas", app.Get<string[]>("var__main_weathercurrent")[2]);
			Assert.Empty(app.Messages);
		}
	}

	static object[] Items(App app, string combo)
	{
		ComboBox box = app.Control<ComboBox>(combo);
		object[] items = new object[box.Items.Count];
		// Copies the items into an array so Assert.Equal can compare them with an expected
		// sequence.
		box.Items.CopyTo(items, 0);
		return items;
	}
}
