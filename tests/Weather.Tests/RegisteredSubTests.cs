/*
 * Reaches the about, refresh, minimise, theme and update subs from the controls that call them,
 * against the local weather server. The refresh and update tests edit the shared table and restore
 * it in finally. The update test also points the process-wide proxy, for one download, at a
 * TcpListener that replies without Content-Length.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

/// <summary>The about, refresh, minimise, theme and update subs, each reached from its control.</summary>
public class RegisteredSubTests
{
	[Fact]
	public void AboutMenuOpensThePanelWithTheProgramsFacts()
	{
		using (App app = new App())
		{
			app.Click("mnuabout");
			Assert.True(app.Control<Panel>("pnlabout").Visible);
			Assert.Equal("Weather 1.0\r\nWeather for small screens", app.Control<TextBox>("txtabout").Text);
		}
	}

	[Fact]
	public void TapOnTheCurrentImageFetchesTheWeatherAgain()
	{
		using (App app = new App())
		{
			// Raises the temperature to 81 so that tapping the image visibly fetches again.
			App.ChangeTable("|70|34|Fair|", "|81|34|Fair|");
			try
			{
				app.Click("imgcurrent");
			}
			finally
			{
				App.ChangeTable("|81|34|Fair|", "|70|34|Fair|");
			}
			Assert.Equal("81", app.Get<string[]>("var__main_weathercurrent")[20]);
			Assert.Empty(app.Messages);
		}
	}

	[Fact]
	public void SwipeDownMinimisesTheMainForm()
	{
		using (App app = new App())
		{
			// A downward drag from y 40 to 200.
			app.Swipe(100, 40, 100, 200);
			// Off the device nothing resets the flag, so it stays "0" and timer refreshes redraw.
			Assert.Equal("0", app.Var("todayscreen"));
			// Without a window manager (Xvfb) the X server keeps the window as it is, so the
			// state the program asked for is read from the form itself.
			Assert.Equal(FormWindowState.Minimized, typeof(Form).GetField("window_state", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(app.Control<Form>("form1")));
		}
	}

	[Fact]
	public void ChosenThemeIsSavedAndColoursTheMainPage()
	{
		using (App app = new App())
		{
			app.Click("mnusettings");
			ComboBox themes = app.Control<ComboBox>("cbxsettingstheme");
			themes.SelectedIndex = themes.Items.IndexOf("night");
			app.Click("mnusave");
			Assert.Contains("themeDir=night", app.Read("weather.ini"));
			// Compared with ToArgb because Color equality also weighs whether a color is named.
			Assert.Equal(System.Drawing.Color.FromArgb(40, 44, 70).ToArgb(), app.Control<Form>("form1").BackColor.ToArgb());
			Assert.Equal("Houston", app.Get<string[]>("var__main_weathercurrent")[2]);
			Assert.Empty(app.Messages);
		}
	}

	[Fact]
	public void NewerVersionIsDownloadedOnYesAndAnEqualOneAsksNothing()
	{
		string ini = App.Ini.Replace("Check4Update=0", "Check4Update=1");
		// With Check4Update=1, start checks the table's version. It holds 1.0, the same as the
		// program's about text, so no box appears.
		using (App app = new App(ini))
			Assert.Empty(app.Messages);
		App.ChangeTable("@version|1.0", "@version|1.1");
		try
		{
			using (App app = new App(ini, false, DialogResult.Yes))
			{
				// A 200-character file sits there before start, so matching the shorter download
				// shows the file was replaced, not partly overwritten.
				Directory.CreateDirectory(Path.Combine(app.Dir, "cabs"));
				File.WriteAllText(Path.Combine(app.Dir, "cabs", "update.cab"), new string('x', 200));
				app.Call("__main_app_start");
				Assert.Equal(new[] { "Get version 1.1?" }, app.Messages);
				string table = File.ReadAllText(App.TablePath);
				// The expected body is the text after "@cab|" up to the end of that line.
				string cab = table.Substring(table.IndexOf("@cab|") + 5).Split('\n')[0].TrimEnd('\r');
				Assert.Equal(cab, app.Read("cabs/update.cab"));
				// A server that sends no Content-Length: the body is still written whole.
				TcpListener server = new TcpListener(IPAddress.Loopback, 0);
				server.Start();
				ThreadPool.QueueUserWorkItem(delegate
				{
					using (TcpClient client = server.AcceptTcpClient())
					using (NetworkStream stream = client.GetStream())
					{
						StreamReader request = new StreamReader(stream);
						// Reads the request up to the blank line ending its headers, then sends an
						// HTTP/1.0 reply. Closing the connection is the only end-of-body signal.
						while (request.ReadLine() != "") { }
						byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\n\r\nsent without a length");
						stream.Write(reply, 0, reply.Length);
					}
				});
				IWebProxy proxy = WebRequest.DefaultWebProxy;
				// Restored in finally before the listener stops, so later tests use the weather
				// server again.
				WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", ((IPEndPoint)server.LocalEndpoint).Port);
				try
				{
					app.Call("__main_getupdate", app.Var("programcaburl"));
				}
				finally
				{
					WebRequest.DefaultWebProxy = proxy;
					server.Stop();
				}
				Assert.Equal("sent without a length", app.Read("cabs/update.cab"));
			}
		}
		finally
		{
			App.ChangeTable("@version|1.1", "@version|1.0");
		}
	}
}
