// Replacement for PreviewLabs' PlayerPrefs, a third-party Unity script, written from the game's calls
// only: whole-number settings kept in memory, read from a plain text file in the working folder the
// first time one is asked for, and written back to it by Flush.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		const string path = "playerprefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (File.Exists(path))
					{
						foreach (string line in File.ReadAllLines(path))
						{
							int split = line.LastIndexOf('=');
							values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
						}
					}
				}
				return values;
			}
		}

		/// <summary>0 for a key that was never set.</summary>
		public static int GetInt(string key)
		{
			int value;
			return Values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value) { Values[key] = value; }

		public static void DeleteKey(string key) { Values.Remove(key); }

		public static void Flush() { File.WriteAllLines(path, Values.Select(pair => pair.Key + "=" + pair.Value)); }

		public static void DeleteAll()
		{
			values = new Dictionary<string, int>();
			File.Delete(path);
		}
	}
}
