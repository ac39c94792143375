/*
 * Drives whole user flows on the main page and the settings form. Each test starts the program
 * with the default ini against the local weather server, acts through clicks, swipes and timer
 * ticks, and checks display flags, control visibility, the weather arrays, the written ini,
 * registry values and the error log. Tests that edit the shared location table restore it in
 * finally so later tests see the original values.
 */
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

/// <summary>The jobs of the main page and the settings form, each from its control.</summary>
public class JobTests
{
	[Fact]
	public void TodayAndForecastViewsAndQuitBackToTheMainPageThenEnd()
	{
		using (App app = new App())
		{
			app.Click("imgtoday");
			// As these assertions show, flagdisplay is "10" on the main page, "11" on the today
			// view and "12" on the forecast view.
			Assert.Equal("11", app.Var("flagdisplay"));
			Assert.True(app.Control<Control>("imgcurrentdetails").Visible);
			app.Click("btnquit");
			Assert.Equal("10", app.Var("flagdisplay"));
			Assert.True(app.Control<Control>("imgtoday").Visible);
			app.Click("imgtomorrow");
			Assert.Equal("12", app.Var("flagdisplay"));
			Assert.True(app.Control<Control>("imgforecast4").Visible);
			// The current-weather menu sub is called by name rather than clicked.
			app.Call("__main_mnucurrent_click");
			Assert.False(app.Control<Control>("imgforecast4").Visible);
			app.Click("mnuexit");
			Assert.Equal("10", app.Var("flagdisplay"));
			// Quitting from the main page ends the program, so form1 is disposed before
			// App.Dispose runs.
			app.Click("btnquit");
			Assert.True(app.Control<Form>("form1").IsDisposed);
			Assert.Empty(app.Messages);
		}
	}

	[Fact]
	public void TimerRefreshesTheWeatherWhenTheCountdownEnds()
	{
		using (App app = new App())
		{
			// A countdown of 2 makes the second tick refresh. After the first tick the temperature
			// is still 70; the second fetches 64 and resets the countdown to 30, the
			// refreshInterval in Ini.
			app.Set("var__main_timercountdown", "2");
			Timer timer = app.Control<Timer>("timer1");
			// The table is edited before the ticks and restored in finally, so a failed assertion
			// cannot leave 64 for other tests.
			App.ChangeTable("|70|34|Fair|", "|64|34|Fair|");
			try
			{
				App.Raise(timer, "OnTick", System.EventArgs.Empty);
				Assert.Equal("70", app.Get<string[]>("var__main_weathercurrent")[20]);
				App.Raise(timer, "OnTick", System.EventArgs.Empty);
			}
			finally
			{
				App.ChangeTable("|64|34|Fair|", "|70|34|Fair|");
			}
			Assert.Equal("64", app.Get<string[]>("var__main_weathercurrent")[20]);
			Assert.Equal("30", app.Var("timercountdown"));
		}
	}

	[Fact]
	public void SwipesShowTheNextAndPreviousLocationAndOpenSettings()
	{
		using (App app = new App())
		{
			// A rightward drag shows the next location (USTX0004, Dallas), a leftward drag returns
			// to 77095 (Houston), and an upward drag from y 200 to 40 opens form3.
			app.Swipe(20, 100, 170, 100);
			Assert.Equal("Dallas", app.Get<string[]>("var__main_weathercurrent")[2]);
			app.Swipe(170, 100, 20, 100);
			Assert.Equal("Houston", app.Get<string[]>("var__main_weathercurrent")[2]);
			app.Swipe(100, 200, 100, 40);
			Assert.True(app.Control<Form>("form3").Visible);
			Assert.Empty(app.Messages);
		}
	}

	[Fact]
	public void CelsiusAndKilometresShowOnTheMainPageAfterSave()
	{
		using (App app = new App())
		{
			app.Click("mnusettings");
			app.Click("rbtncelcius");
			app.Click("rbtnwindspeedkmh");
			app.Click("mnusave");
			string[] current = app.Get<string[]>("var__main_weathercurrent");
			// 70 °F becomes (70 − 32) × 5 / 9 = 21.1, shown as "21". 14.48 is 9 × 1.609 rounded to
			// two places.
			Assert.Equal("21", current[20]);
			Assert.Equal("C", current[5]);
			Assert.Equal("14.48", current[11]);
			Assert.Contains("mainWeatherUnits=c", app.Lines("weather.ini"));
			Assert.Contains("WindSpeedUnits=km/h", app.Lines("weather.ini"));
			Assert.Empty(app.Messages);
		}
	}

	[Fact]
	public void SettingsAreSavedAndEmptyBoxesKeepTheirValues()
	{
		using (App app = new App())
		{
			app.Click("mnusettings");
			app.Control<TextBox>("txtrefreshsetting").Text = "15";
			// An empty box keeps the old value, so httpTimeout stays 20 from Ini.
			app.Control<TextBox>("txthttpsetting").Text = "";
			// Each box starts unchecked because Ini holds 0 for it, so one click sets it to 1.
			foreach (string box in new[] { "chberrorlogging", "chbs2u", "chblvm", "cbxcheck4update" })
				app.Click(box);
			app.Click("mnusave");
			foreach (string line in new[] { "refreshInterval=15", "httpTimeout=20", "errorLog=1", "S2U=1", "LVM=1", "Check4Update=1", "RefreshOnLoad=1" })
				Assert.Contains(line, app.Lines("weather.ini"));
			// These registry values are written only because S2U=1 and LVM=1 were just saved. The
			// strings combine the table's 70 and Fair.
			using (RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Weather\\S2U"))
				Assert.Equal("C|34|70°F - Fair", key.GetValue("UserWeather"));
			using (RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Weather\\LVM"))
				Assert.Equal("70°F - Fair", key.GetValue("DisplayString"));
			// With errorLog now 1, a failed ParseXml appends its sub name, tags and input to
			// errorlog.txt.
			app.Call("__main_parsexml", "<rss>", "<geo:lat>", "</geo:lat>");
			Assert.Contains("-- sub: ParseXml t1:<geo:lat> t2:</geo:lat> xml=<rss>", app.Read("errorlog.txt"));
		}
	}

	[Fact]
	public void FrenchRelabelsTheProgramAndComesBackAtTheNextStart()
	{
		// The ini saved by the first run seeds the second, checking that French survives a
		// restart.
		string ini;
		using (App app = new App())
		{
			app.Click("mnusettings");
			app.Click("mnulanguage");
			app.Click("rbtfrench");
			// The labels change as soon as the radio button is clicked, before anything is saved.
			Assert.Equal("Fichier", app.Control<MenuItem>("mnufile").Text);
			Assert.Equal("Journal err.", app.Control<CheckBox>("chberrorlogging").Text);
			app.Click("frm3btnclose");
			Assert.Equal("beau", app.Get<string[]>("var__main_weathercurrent")[18]);
			ini = app.Read("weather.ini");
			Assert.Contains("Language=1", app.Lines("weather.ini"));
			Assert.Empty(app.Messages);
		}
		using (App app = new App(ini))
		{
			Assert.Equal("Quitter", app.Control<MenuItem>("mnuexit").Text);
			Assert.Equal("beau", app.Get<string[]>("var__main_weathercurrent")[18]);
			Assert.True(app.Control<RadioButton>("rbtfrench").Enabled);
			Assert.False(app.Control<RadioButton>("rbtgerman").Enabled);
		}
		// A text file that counts more lines than the program holds leaves the later files readable.
		using (App app = new App(ini, false))
		{
			string texts = Path.Combine(app.Dir, "lng", "WeatherF.txt");
			File.WriteAllText(texts, "80" + File.ReadAllText(texts).Substring(2));
			app.Call("__main_app_start");
			Assert.Equal("beau", app.Get<string[]>("var__main_weathercurrent")[18]);
		}
	}

	[Fact]
	public void BackLeavesTheSettingsWithoutWriting()
	{
		using (App app = new App())
		{
			app.Click("mnusettings");
			app.Control<TextBox>("txtrefreshsetting").Text = "15";
			// Leaves form3 without saving, so the changed refresh box never reaches the file.
			app.Click("mnubackto2");
			Assert.False(app.Control<Form>("form3").Visible);
			Assert.Equal(App.Ini, app.Read("weather.ini"));
		}
	}

	[Fact]
	public void MissingFoldersAreAskedForAndMadeOnNo()
	{
		using (App app = new App(App.Ini, false))
		{
			// With themes gone, __main_app_start asks about the missing folder. The queued No
			// makes it create default theme files and carry on fetching.
			Directory.Delete(Path.Combine(app.Dir, "themes"), true);
			app.Answers.Enqueue(DialogResult.No);
			app.Call("__main_app_start");
			Assert.StartsWith("It appears that", app.Messages[0]);
			// The Replace lets the check pass whether the key is written as FormColor or
			// themeFormColor: "FormColor=220,…" becomes "themeFormColor=220,…", and
			// "themeFormColor" still contains that text after its own replacement.
			Assert.Contains("themeFormColor=220,220,220", app.Read("themes/default/theme.ini").Replace("FormColor", "themeFormColor"));
			Assert.True(File.Exists(Path.Combine(app.Dir, "themes", "default", "conditions.txt")));
			Assert.Equal("Houston", app.Get<string[]>("var__main_weathercurrent")[2]);
		}
	}
}
