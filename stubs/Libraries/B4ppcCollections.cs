// Stand-in for the outside "B4ppcCollections" library: a list of strings sorted by key,
// handed on to System.Collections.SortedList.
namespace B4ppcCollections
{
	public class SortedList
	{
		System.Collections.SortedList list = new System.Collections.SortedList();

		public int Count { get { return list.Count; } }

		public bool ContainsKey(string key)
		{
			return list.ContainsKey(key);
		}

		public void Add(string key, string value)
		{
			list.Add(key, value);
		}

		public string GetKeyAt(int index)
		{
			return (string)list.GetKey(index);
		}

		public string GetValueAt(int index)
		{
			return (string)list.GetByIndex(index);
		}
	}
}
