using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace Dbasic
{
	/// <summary>
	/// The runtime part of the main class: the start, the tables that join names to subs,
	/// controls and open files, and the helpers that every sub calls.
	/// </summary>
	public partial class b4p
	{
		public delegate string del0();
		public delegate string del1(string a);
		public delegate string del2(string a, string b);
		public delegate string del3(string a, string b, string c);

		// Numbers are written and read with "." as the decimal mark on every machine.
		public CultureInfo cul = CultureInfo.InvariantCulture;
		// The program's folder, without a trailing separator.
		public string b4pdir = Path.GetDirectoryName(typeof(b4p).Assembly.Location);
		// "true" only on the device; this build runs on the desktop.
		public string cPPC = "false";
		public Hashtable htControls = new Hashtable();
		public Hashtable htSubs = new Hashtable();
		public Hashtable htStreams = new Hashtable();
		public string[] localVars;
		public Exception lastError;
		public string dateFormat = "MM/dd/yyyy";
		public string timeFormat = "HH:mm";
		public Other Other;
		// The registered name of the control whose event is being handled.
		public string sender = "";
		public Form mainForm;

		public b4p()
		{
			Other = new Other(this);
			CEnhancedObject.owner = this;
		}

		[STAThread]
		static void Main()
		{
			b4p app = new b4p();
			app.initialize();
			app.__main_app_start();
			if (app.__main_form1.IsDisposed)
				return;
			app.mainForm = app.__main_form1;
			Application.Run(app.mainForm);
		}

		/// <summary>Ends the program at once; its callers use it before the main form is shown.</summary>
		public void CloseProgram()
		{
			Environment.Exit(0);
		}

		public void ShowError(Exception e, string sub)
		{
			try
			{
				MessageBox.Show("Error in sub " + sub + ":\r\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			catch
			{
			}
		}

		public bool LCompareEqual(string a, string b)
		{
			return string.Equals(a ?? "", b ?? "", StringComparison.Ordinal);
		}

		public bool CompareEqual(string a, string b)
		{
			return LCompareEqual(a, b);
		}

		/// <summary>Calls the sub registered under name + "_" + evt, if any, with the control as sender.</summary>
		public void RaiseEvent(string name, string evt, params object[] args)
		{
			Delegate sub = htSubs[name + "_" + evt] as Delegate;
			if (sub == null)
				return;
			sender = name;
			object[] values = new object[args.Length];
			for (int i = 0; i < args.Length; i++)
				values[i] = Convert.ToString(args[i], cul);
			sub.DynamicInvoke(values);
		}

		/// <summary>Joins a control's click, given by its registered name, to a sub given by name.</summary>
		public void AddRuntimeEvent(string control, string evt, string sub)
		{
			string controlName = control.ToLower(cul);
			Control target = (Control)htControls[controlName];
			string subName = sub.ToLower(cul);
			target.Click += delegate
			{
				Delegate handler = htSubs[subName] as Delegate;
				if (handler == null)
					return;
				sender = controlName;
				handler.DynamicInvoke(new object[0]);
			};
		}
	}
}
