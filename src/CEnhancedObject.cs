/*
 * Sends events of outside library objects to the subs registered for them: htShemotAzamim maps
 * each object to its name, and MetapelEruim, which has the EventHandler signature, runs a sub
 * whose key starts with that name. The interfaces and the three stream subclasses let the runtime
 * hold readers, writers and random-access files alike and close any of them through IStream.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Dbasic
{
	/// <summary>Joins the events of the outside library objects to the subs named after them.</summary>
	public static class CEnhancedObject
	{
		public static b4p owner;
		// Library object -> the name it is registered under.
		public static Hashtable htShemotAzamim = new Hashtable();

		public static object GetControlStringOrRef(string module, string name)
		{
			// Keys are "__" + module + "_" + the lower-cased name, so module "main" and name
			// "Form1" give "__main_form1". When nothing is registered under the key, the name
			// string itself comes back instead of a control.
			return owner.htControls["__" + module + "_" + name.ToLower(owner.cul)] ?? name;
		}

		public static void MetapelEruim(object sender, EventArgs e)
		{
			string name = (string)htShemotAzamim[sender];
			foreach (string key in owner.htSubs.Keys)
			{
				// Only the first matching key in Hashtable enumeration order runs, and that order
				// is not defined, so with two subs for one object either may be called. The sub
				// takes no arguments, so the event data is dropped.
				if (key.StartsWith(name + "_"))
				{
					owner.sender = name;
					((Delegate)owner.htSubs[key]).DynamicInvoke(new object[0]);
					return;
				}
			}
		}
	}

	public interface IStream
	{
		void Close();
	}

	public interface IText
	{
		string Text { get; set; }
	}

	public interface ListControl
	{
		ComboBox.ObjectCollection Items { get; }
		int SelectedIndex { get; set; }
	}

	public class CStreamReader : StreamReader, IStream
	{
		public CStreamReader(string path, Encoding encoding) : base(path, encoding)
		{
		}
	}

	public class CStreamWriter : StreamWriter, IStream
	{
		public CStreamWriter(string path, bool append, Encoding encoding) : base(path, append, encoding)
		{
		}
	}

	public class CStreamRandom : FileStream, IStream
	{
		public CStreamRandom(string path, FileMode mode, FileAccess access) : base(path, mode, access)
		{
		}
	}
}
