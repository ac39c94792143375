/*
 * Calls the program's conversion, parsing and layout subs directly through App.Call, several of
 * them with start false so only initialize has run. The tests check the string results plus the
 * error log, error counters and control positions these subs leave behind.
 */
using System.Windows.Forms;
using Xunit;

/// <summary>The conversions and parsers that the jobs rest on.</summary>
public class RuleTests
{
	[Fact]
	public void FahrenheitToCelsiusRoundsHalfUp()
	{
		using (App app = new App(App.Ini, false))
		{
			// (50 − 32) × 5 / 9 = 10. 33 gives 0.56, rounded to 1. An empty string is treated as 0
			// and gives −17.8, rounded to −18.
			Assert.Equal("10", app.Call("__main_tempf_c", "50"));
			Assert.Equal("1", app.Call("__main_tempf_c", "33"));
			Assert.Equal("-18", app.Call("__main_tempf_c", ""));
		}
	}

	[Fact]
	public void MetricFeedConvertsWindPressureAndVisibility()
	{
		// The inserted line puts WindSpeedUnits right after mainWeatherUnits=c, so the first fetch
		// converts to metric and m/s.
		using (App app = new App(App.Ini.Replace("mainWeatherUnits=f", "mainWeatherUnits=c\r\nWindSpeedUnits=m/s")))
		{
			string[] current = app.Get<string[]>("var__main_weathercurrent");
			Assert.Equal("4.02", current[11]);
			Assert.Equal("m/s", current[8]);
			Assert.Equal("16.09", current[13]);
			Assert.Equal("1018", current[14]);
			Assert.Equal("20", current[9]);
			Assert.Equal("13", app.Get<string[,]>("var__main_weatherforecast")[0, 2]);
		}
	}

	[Fact]
	public void FeedDatesFollowTheIniDateFormat()
	{
		using (App app = new App(App.Ini, false))
		{
			string[] ini = app.Get<string[]>("var__main_ini");
			// The array is the program's own, so writing index 9 changes the date format without
			// saving the ini.
			ini[9] = "dd.mm.yyyy";
			Assert.Equal("05.01.2026", app.Call("__main_fixyahoodate", "Mon, 05 Jan 2026"));
			ini[9] = "mm/dd/yy";
			Assert.Equal("05/05/26", app.Call("__main_fixyahoodate", "5 Mai 2026"));
			// A month name it does not match leaves the month part empty while day and year are
			// still filled.
			Assert.Equal("/07/26", app.Call("__main_fixyahoodate", "7 Juil 2026"));
		}
	}

	[Fact]
	public void ParseXmlTakesTheTextBetweenTagsAndLogsAMissingOne()
	{
		using (App app = new App(App.Ini.Replace("errorLog=0", "errorLog=1")))
		{
			Assert.Equal("29.92", app.Call("__main_parsexml", "<rss><geo:lat>29.92</geo:lat>", "<geo:lat>", "</geo:lat>"));
			// A missing closing tag returns "" and leaves the error counter at 0. A missing
			// opening tag, next, is written to the log.
			Assert.Equal("", app.Call("__main_parsexml", "<rss><geo:lat>29.92", "<geo:lat>", "</geo:lat>"));
			Assert.Equal(0, app.Get<int>("err__main_parsexml"));
			Assert.Equal("", app.Call("__main_parsexml", "<rss>", "<geo:long>", "</geo:long>"));
			Assert.Contains("-- sub: ParseXml t1:<geo:long>", app.Read("errorlog.txt"));
			Assert.Empty(app.Messages);
		}
	}

	[Fact]
	public void ParseXmlTagReadsAnAttributeAndLogsAMissingOne()
	{
		using (App app = new App(App.Ini.Replace("errorLog=0", "errorLog=1")))
		{
			Assert.Equal("Paris", app.Call("__main_parsexmltag", "<yweather:location city=\"Paris\" region=\"IDF\"/>", "city"));
			Assert.Equal("IDF", app.Call("__main_parsexmltag", "<yweather:location city=\"Paris\" region=\"IDF\"/>", "region"));
			// An unterminated attribute quote returns "" and is logged.
			Assert.Equal("", app.Call("__main_parsexmltag", "<yweather:location city=\"Paris", "city"));
			Assert.Equal(0, app.Get<int>("err__main_parsexmltag"));
			Assert.Contains("-- sub: ParseXmlTag attribute: city", app.Read("errorlog.txt"));
			Assert.Empty(app.Messages);
		}
	}

	[Fact]
	public void LongConditionsAreWrappedOnceAfterTheEighthCharacter()
	{
		using (App app = new App())
		{
			Assert.Equal("Fair", app.Call("__main_trimweathercondition", "Fair", "10"));
			// Only the first break is inserted, at the first space or slash after the eighth
			// character. "Scattered" is nine characters, so the break replaces the space after it,
			// and a slash is replaced the same way.
			Assert.Equal("Scattered\r\nThunderstorms and Showers", app.Call("__main_trimweathercondition", "Scattered Thunderstorms and Showers", "10"));
			Assert.Equal("Thunderstorms\r\nShowers", app.Call("__main_trimweathercondition", "Thunderstorms/Showers", "10"));
		}
	}

	[Fact]
	public void DateDiffCountsDaysMinutesAndSeconds()
	{
		using (App app = new App(App.Ini, false))
		{
			// "01/01/2010" to "01/03/2010" is 2 days. 08:00 to 10:30 is 2.5 hours or 150 minutes.
			// 08:00:00 to 08:01:30 is 90 seconds. The unknown unit "w" returns "".
			Assert.Equal("2", app.Call("__main_datediff", "d", "01/01/2010", "01/03/2010"));
			Assert.Equal("2.5", app.Call("__main_datediff", "h", "08:00", "10:30"));
			Assert.Equal("150", app.Call("__main_datediff", "m", "08:00", "10:30"));
			Assert.Equal("90", app.Call("__main_datediff", "s", "08:00:00", "08:01:30"));
			Assert.Equal("", app.Call("__main_datediff", "w", "08:00", "10:30"));
		}
	}

	[Fact]
	public void LayoutsScaleAndPlaceTheControls()
	{
		using (App app = new App())
		{
			Control quit = app.Control<Control>("btnquit");
			quit.Top = 0;
			// Resizing form1 reruns its layout, which puts quit back at Top 200 after the test
			// moved it to 0.
			app.Control<Form>("form1").Width += 10;
			Assert.Equal(200, quit.Top);
			app.Call("__main_setlandscapemode");
			Assert.Equal(255, quit.Left);
			int left = app.Control<Control>("imgtoday").Left;
			// With scale 2, changetovga doubles positions, so imgtoday's Left becomes twice its
			// old value.
			app.Set("var__main_scale", "2");
			app.Call("__main_changetovga");
			Assert.Equal(2 * left, app.Control<Control>("imgtoday").Left);
			Assert.Equal(18f, app.Control<Control>("imgtoday").Font.Size);
		}
	}
}
