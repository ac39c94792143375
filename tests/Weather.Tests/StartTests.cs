/*
 * Checks what start-up leaves behind. With no ini, the app runs without messages and fills the
 * current-weather and forecast arrays. It also caches the feed under the location code, writes the
 * default weather.ini and titles the main form. A second test shows that a location code with only
 * a pre-written cache file still produces the same city.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

/// <summary>Start-up: the ini, the texts, the theme and the feed, as __main_app_start reads them.</summary>
public class StartTests
{
	[Fact]
	public void FirstStartWritesTheDefaultIniAndShowsTheWeatherOfTheTable()
	{
		// Passing ini: null starts with no ini file, so start-up itself must write weather.ini, as
		// the last asserts check.
		using (App app = new App(ini: null))
		{
			Assert.Empty(app.Messages);
			string[] current = app.Get<string[]>("var__main_weathercurrent");
			Assert.Equal(new[] { "29.92", "-95.61", "Houston", "TX", "US" }, new[] { current[0], current[1], current[2], current[3], current[4] });
			Assert.Equal("Fair", current[18]);
			Assert.Equal("34", current[19]);
			Assert.Equal("70", current[20]);
			string[,] forecast = app.Get<string[,]>("var__main_weatherforecast");
			Assert.Equal("55", forecast[0, 2]);
			Assert.Equal("74", forecast[0, 3]);
			Assert.Equal("Partly Cloudy", forecast[1, 4]);
			// Replace turns the backslashed cache path into one that is valid where the separator
			// is '/'.
			Assert.Contains("city=\"Houston\"", app.Read("cache\\77095.cache".Replace('\\', Path.DirectorySeparatorChar)));
			Assert.Contains("mainWeatherCode=77095", app.Read("weather.ini"));
			Assert.Equal("Weather", app.Control<Form>("form1").Text);
		}
	}

	[Fact]
	public void FeedThatCannotBeFetchedFallsBackToTheLocationsCache()
	{
		string feed;
		// This first run only supplies feed text that a normal start cached, for reuse below.
		using (App app = new App())
			feed = app.Read("cache/77095.cache");
		string ini = App.Ini.Replace("mainWeatherCode=77095", "mainWeatherCode=ZZZZ0001");
		using (App app = new App(ini, false))
		{
			Directory.CreateDirectory(Path.Combine(app.Dir, "cache"));
			File.WriteAllText(Path.Combine(app.Dir, "cache", "ZZZZ0001.cache"), feed);
			// Start-up runs here, after the copied cache file exists, so __main_app_start can find
			// it.
			app.Call("__main_app_start");
			Assert.Empty(app.Messages);
			Assert.Equal("Houston", app.Get<string[]>("var__main_weathercurrent")[2]);
		}
	}
}
