// Stand-in for the outside "Registry" library: string values under a root key, handed on to
// Microsoft.Win32.Registry. Failures are swallowed, as the program does not expect them.
using Microsoft.Win32;

namespace Registry
{
	public class Registry
	{
		RegistryKey root = Microsoft.Win32.Registry.CurrentUser;

		public void RootKey(uint key)
		{
			root = key == 0x80000002 ? Microsoft.Win32.Registry.LocalMachine : Microsoft.Win32.Registry.CurrentUser;
		}

		public void CreateSubKey(string parent, string key)
		{
			try
			{
				root.CreateSubKey(parent == "" ? key : parent + "\\" + key).Close();
			}
			catch
			{
			}
		}

		public void SetStringValue(string key, string name, string value)
		{
			try
			{
				using (RegistryKey sub = root.CreateSubKey(key))
					sub.SetValue(name, value);
			}
			catch
			{
			}
		}
	}
}
