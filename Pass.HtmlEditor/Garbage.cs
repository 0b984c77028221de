using System.Collections.Specialized;
using System.IO;

namespace Pass.HtmlEditor
{
	/// <summary>
	/// The cache files that could not be removed yet (the browser may still hold them); Delete
	/// tries again and keeps those that still fail.
	/// </summary>
	public static class Garbage
	{
		private static StringCollection files = new StringCollection();

		public static void AddFile(string file)
		{
			lock (files)
			{
				if (!files.Contains(file))
					files.Add(file);
			}
		}

		public static void Delete()
		{
			lock (files)
			{
				for (int i = files.Count - 1; i >= 0; i--)
				{
					try
					{
						if (File.Exists(files[i]))
							File.Delete(files[i]);
						files.RemoveAt(i);
					}
					catch (IOException)
					{
					}
				}
			}
		}
	}
}
