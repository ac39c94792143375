using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Dbasic.EnhancedControls;

namespace Dbasic
{
	/// <summary>Helpers of the runtime that the subs call through b4p.Other.</summary>
	public class Other
	{
		b4p owner;

		public Other(b4p owner)
		{
			this.owner = owner;
		}

		/// <summary>"chbAdd3" in module "main" becomes "_main_chbAdd3".</summary>
		public static string FixRuntimeControlName(string name, string module)
		{
			return "_" + module + "_" + name;
		}

		/// <summary>"_main_chbadd3" becomes "chbadd3".</summary>
		public static string UnfixModuleName(string name)
		{
			return name.Substring(name.IndexOf('_', 1) + 1);
		}

		/// <summary>Substring whose count stops at the end of the text.</summary>
		public string SubString(string text, int start, int count)
		{
			return text.Substring(start, Math.Min(count, text.Length - start));
		}

		/// <summary>Reads a picture file into a bitmap that does not keep the file open.</summary>
		public Bitmap GetBitmapFromString(string path)
		{
			using (MemoryStream data = new MemoryStream(File.ReadAllBytes(path)))
			using (Image picture = Image.FromStream(data))
				return new Bitmap(picture);
		}

		public Bitmap GetBitmapFromResource(string name)
		{
			using (Stream data = typeof(Other).Assembly.GetManifestResourceStream(name))
				return data == null ? null : new Bitmap(data);
		}

		public long DateTimeParse(string value, string format)
		{
			return DateTime.ParseExact(value, format, CultureInfo.InvariantCulture).Ticks;
		}

		/// <summary>Adds each folder under path to the list registered as listName; returns how many.</summary>
		public int DirSearch(string listName, string path, string pattern)
		{
			ArrayList list = (ArrayList)owner.htControls[listName];
			string[] folders = Directory.GetDirectories(path, pattern);
			foreach (string folder in folders)
				list.Add(path + "\\" + Path.GetFileName(folder));
			return folders.Length;
		}

		/// <summary>The names, without their module prefix, of the objects registered in a module.</summary>
		public string[] GetControls(string module, string modifier)
		{
			string prefix = "__" + module + "_";
			ArrayList names = new ArrayList();
			foreach (string key in owner.htControls.Keys)
				if (key.StartsWith(prefix))
					names.Add(key.Substring(prefix.Length));
			return (string[])names.ToArray(typeof(string));
		}

		public string ControlType(string module, string name)
		{
			object control = owner.htControls["__" + module + "_" + name.ToLower(owner.cul)];
			if (control is CEnhancedImageButton) return "ImageButton";
			if (control is CEnhancedRadioBtn) return "RadioBtn";
			if (control is CEnhancedCombo) return "ComboBox";
			if (control is CheckBox) return "CheckBox";
			if (control is TextBox) return "TextBox";
			if (control is Label) return "Label";
			if (control is Panel) return "Panel";
			if (control is Form) return "Form";
			return control == null ? "" : control.GetType().Name;
		}
	}
}
