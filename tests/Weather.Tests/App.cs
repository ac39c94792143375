/*
 * Runs the program in a fresh temporary folder and drives it through reflection. On first use, the
 * class copies the location table to a temporary file, starts a local WeatherService.Server on it
 * and points the process-wide default web proxy at that server, so every instance's web requests
 * go there. Each instance copies the lng, themes and gfx folders, writes the ini, calls initialize
 * and, unless told not to, __main_app_start. Meanwhile a timer thread records and answers message
 * boxes from Answers. Tests then click controls, raise events, call subs by name and read fields
 * and files. Dispose stops the timer, closes the forms and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Dbasic;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The program as its Main starts it (initialize, then __main_app_start), in a folder of its own
/// that holds the shipped data files, reading the weather stand-in through a proxy setting.
/// Message boxes are answered from Answers (else OK) and their texts kept in Messages.
/// </summary>
sealed class App : IDisposable
{
	/// <summary>
	/// Default ini text. BackLeavesTheSettingsWithoutWriting compares weather.ini byte for byte
	/// with it, so any edit here must still match what the program writes.
	/// </summary>
	public const string Ini = "themeDir=default\r\nmainWeatherCode=77095\r\nmainWeatherUnits=f\r\nLocation0=77095\r\nLocation1=USTX0004\r\nrefreshInterval=30\r\nhttpTimeout=20\r\nLanguage=0\r\nerrorLog=0\r\nS2U=0\r\nLVM=0\r\nDateFormat=mm/dd/yy\r\nCheck4Update=0\r\nRefreshOnLoad=1\r\n";
	static readonly string Home = AppDomain.CurrentDomain.BaseDirectory;
	/// <summary>
	/// The GUID makes the copied table unique to this test run, and every test shares it through
	/// the static fields.
	/// </summary>
	public static readonly string TablePath = Path.Combine(Path.GetTempPath(), "weather-table-" + Guid.NewGuid().ToString("N") + ".txt");
	/// <summary>
	/// Static initializers run in textual order, so Home and TablePath are already set when
	/// StartService reads them. Moving this line above them would break the copy.
	/// </summary>
	public static readonly WeatherService.Server Service = StartService();

	public readonly b4p Program = new b4p();
	public readonly string Dir = Path.Combine(Path.GetTempPath(), "weather-" + Guid.NewGuid().ToString("N"));
	public readonly List<string> Messages = new List<string>();
	public readonly Queue<DialogResult> Answers = new Queue<DialogResult>();
	/// <summary>
	/// Forms already answered. The watcher fires every 100 ms and a box may stay open across
	/// several ticks, so this set makes each box recorded and answered only once.
	/// </summary>
	readonly HashSet<Form> answered = new HashSet<Form>();
	readonly System.Threading.Timer watcher;

	static WeatherService.Server StartService()
	{
		// Works on a copy, so ChangeTable never edits the shipped file. The true flag overwrites a
		// table left from an earlier run.
		File.Copy(Path.Combine(Home, "locations.txt"), TablePath, true);
		WeatherService.Server service = new WeatherService.Server(TablePath, 0);
		service.Start();
		// Process-wide setting that affects all WebRequest traffic. This is why the assembly
		// attribute above turns off parallel tests.
		WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", service.Port);
		return service;
	}

	public App(string ini = Ini, bool start = true, params DialogResult[] answers)
	{
		foreach (string folder in new[] { "lng", "themes", "gfx" })
			CopyFolder(Path.Combine(Home, folder), Path.Combine(Dir, folder));
		// A null ini writes no weather.ini, so the program starts without a settings file.
		if (ini != null)
			File.WriteAllText(Path.Combine(Dir, "weather.ini"), ini);
		foreach (DialogResult answer in answers)
			Answers.Enqueue(answer);
		// Set before initialize so the program's calls below work inside Dir.
		Program.b4pdir = Dir;
		// Started before the program runs because initialize or __main_app_start can show a modal
		// box that blocks this thread. The callback runs on a pool thread and can close it.
		watcher = new System.Threading.Timer(delegate { AnswerMessageBoxes(); }, null, 100, 100);
		Call("initialize");
		if (start)
		{
			Call("__main_app_start");
			Program.mainForm = Control<Form>("form1");
		}
	}

	/// <summary>
	/// Recursive copy. File.Copy without overwrite throws if a target file exists, which is why
	/// each App uses a new Dir.
	/// </summary>
	public static void CopyFolder(string from, string to)
	{
		Directory.CreateDirectory(to);
		foreach (string file in Directory.GetFiles(from))
			File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
		foreach (string folder in Directory.GetDirectories(from))
			CopyFolder(folder, Path.Combine(to, Path.GetFileName(folder)));
	}

	/// <summary>Replaces a value in the stand-in's table, e.g. "|70|34|Fair|" by "|81|34|Fair|".</summary>
	public static void ChangeTable(string from, string to)
	{
		// Replaces every occurrence. If the text is missing, the table is left unchanged without
		// an error. Callers restore the table in finally because it is shared.
		File.WriteAllText(TablePath, File.ReadAllText(TablePath).Replace(from, to));
	}

	void AnswerMessageBoxes()
	{
		foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
		{
			// Only forms with a private msgbox_text instance field are treated as message boxes;
			// other forms are skipped.
			FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			if (text == null || !answered.Add(form))
				continue;
			DialogResult answer;
			// Timer callbacks can overlap when one outlasts the 100 ms period, so Messages and
			// Answers are touched under one lock.
			lock (Messages)
			{
				Messages.Add((string)text.GetValue(form));
				// An empty queue answers OK. For example, App(Ini, true, DialogResult.Yes) answers
				// the first box Yes and any later box OK.
				answer = Answers.Count > 0 ? Answers.Dequeue() : DialogResult.OK;
			}
			// Setting DialogResult must happen on the form's UI thread. On a modal form it closes
			// the box and returns that result to the program.
			form.BeginInvoke((Action)(() => form.DialogResult = answer));
		}
	}

	public string Call(string sub, params string[] args)
	{
		// Subs are found by exact name among non-public instance methods. Arguments go in as
		// strings, so their count must match the sub. Subs that return nothing give null.
		MethodInfo method = typeof(b4p).GetMethod(sub, BindingFlags.NonPublic | BindingFlags.Instance);
		try
		{
			return (string)method.Invoke(Program, args);
		}
		catch (TargetInvocationException e)
		{
			// Unwraps the reflection wrapper so tests see the program's own exception type.
			throw e.InnerException;
		}
	}

	public T Get<T>(string field)
	{
		return (T)typeof(b4p).GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Program);
	}

	public void Set(string field, object value)
	{
		typeof(b4p).GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(Program, value);
	}

	public string Var(string name)
	{
		// For example, Var("flagdisplay") reads the field var__main_flagdisplay, which must hold a
		// string.
		return Get<string>("var__main_" + name);
	}

	public T Control<T>(string name)
	{
		// Controls are keyed by "__main_" plus the lowercase name, so "btnquit" looks up
		// "__main_btnquit".
		return (T)Program.htControls["__main_" + name];
	}

	/// <summary>A user's click on a control or menu item, by its name.</summary>
	public void Click(string name)
	{
		object target = Program.htControls["__main_" + name];
		// Menu items run their handlers through PerformClick; other controls get their protected
		// OnClick raised directly.
		MenuItem item = target as MenuItem;
		if (item != null)
			item.PerformClick();
		else
			Raise(target, "OnClick", EventArgs.Empty);
	}

	/// <summary>A finger drawn across the main page from one point to another.</summary>
	public void Swipe(int x0, int y0, int x1, int y1)
	{
		// Raises only a press and a release, with no move between them, so the program judges
		// direction from the two points. Swipe(20,100,170,100) is a 150-pixel rightward drag.
		Raise(Control<Form>("form1"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x0, y0, 0));
		Raise(Control<Form>("form1"), "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x1, y1, 0));
	}

	public static void Raise(object target, string method, EventArgs args)
	{
		// Calls a protected On… event raiser by reflection, so the control's subscribed handlers
		// run on the test thread.
		target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { args });
	}

	public string Read(string name)
	{
		string path = Path.Combine(Dir, name);
		// Returns null instead of throwing when the file is missing.
		return System.IO.File.Exists(path) ? System.IO.File.ReadAllText(path) : null;
	}

	public string[] Lines(string name)
	{
		// Drops carriage returns so lines compare without them. Text ending in "\r\n", like Ini,
		// yields a final empty element.
		return Read(name).Replace("\r", "").Split('\n');
	}

	public void Dispose()
	{
		// The watcher stops first so no callback touches forms being disposed. The timer is then
		// disabled so no tick runs against them.
		watcher.Dispose();
		Control<Timer>("timer1").Enabled = false;
		Control<Form>("form3").Dispose();
		Control<Form>("form1").Dispose();
		// Ignores IOException so a file still in use does not fail the test; the folder may then
		// remain.
		try { Directory.Delete(Dir, true); } catch (IOException) { }
	}
}
