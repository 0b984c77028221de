// Stand-in for the host program's objects (application tools, add-in, string lists, tokens):
// plain in-memory data behind the IPAI* blocks that the bridge hands to the add-ins.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using MelneZo;

namespace QuarovioHost
{
	/// <summary>
	/// Makes the host's blocks: zeroed data blocks, and object blocks whose first 32-bit field
	/// holds a GCHandle of the host's object.
	/// </summary>
	static class Blocks
	{
		public static IntPtr Zeroed(int size)
		{
			IntPtr block = Marshal.AllocHGlobal(size);
			for (int i = 0; i < size; i++)
			{
				Marshal.WriteByte(block, i, 0);
			}
			return block;
		}

		public static IntPtr Of(object hostObject)
		{
			IntPtr block = Zeroed(8);
			Marshal.WriteInt32(block, GCHandle.ToIntPtr(GCHandle.Alloc(hostObject)).ToInt32());
			return block;
		}

		public static T Wrap<T>(IntPtr block) where T : CPAIWrapperBase, new()
		{
			T wrapper = new T();
			wrapper.Attach(block);
			return wrapper;
		}
	}

	class AppTools : IHostApplicationTools
	{
		readonly TextWriter m_out;
		readonly int m_edition;

		public AppTools(TextWriter output, int edition)
		{
			m_out = output;
			m_edition = edition;
		}

		public void WriteLog(string text, ATLogType type)
		{
			m_out.WriteLine("log " + type + ": " + text);
		}

		public object GetProperty(ATProperties prop)
		{
			return prop == ATProperties.EDITION ? (object)m_edition : null;
		}

		public uint SendTranslation(int cookie, string trnstr, string srcstr, int matchrate, string info)
		{
			m_out.WriteLine("translation " + cookie + ": " + trnstr);
			return 0;
		}

		public uint SendConcordance(int cookie, string srcstr, int from, int len, string trnstr, int matchrate, string info)
		{
			m_out.WriteLine("concordance " + cookie + ": " + trnstr);
			return 0;
		}
	}

	/// <summary>
	/// The host's record of one add-in: its data folder, and its properties kept in a file there
	/// (name=value lines) so that they outlast one run.
	/// </summary>
	class AddIn : IHostAddIn
	{
		readonly string m_folder;
		readonly string m_file;

		public AddIn(string folder, string addInName)
		{
			m_folder = folder;
			Directory.CreateDirectory(folder);
			m_file = Path.Combine(folder, addInName + ".properties");
		}

		public string GetDataFolder()
		{
			return m_folder;
		}

		// Values keep their type: "int:" or "string:" before the text.
		static object Parse(string text)
		{
			return text.StartsWith("int:") ? (object)int.Parse(text.Substring(4)) : text.Substring(text.IndexOf(':') + 1);
		}

		Dictionary<string, string> Read()
		{
			var props = new Dictionary<string, string>();
			if (File.Exists(m_file))
			{
				foreach (string line in File.ReadAllLines(m_file))
				{
					int eq = line.IndexOf('=');
					if (eq > 0)
					{
						props[line.Substring(0, eq)] = line.Substring(eq + 1);
					}
				}
			}
			return props;
		}

		public object GetProperty(string name)
		{
			string value;
			return Read().TryGetValue(name, out value) ? Parse(value) : null;
		}

		public int SetProperty(string name, object value)
		{
			var props = Read();
			props[name] = (value is int ? "int:" : "string:") + value;
			var lines = new List<string>();
			foreach (var pair in props)
			{
				lines.Add(pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines(m_file, lines);
			return 0;
		}
	}

	/// <summary>
	/// A token: its properties per selection (source, target).
	/// </summary>
	class Token : IHostToken
	{
		public readonly Dictionary<int, object> Source = new Dictionary<int, object>();
		public readonly Dictionary<int, object> Target = new Dictionary<int, object>();

		public object GetProperty(int prop, PropSelectionType select)
		{
			object value;
			return (select == PropSelectionType.Source ? Source : Target).TryGetValue(prop, out value) ? value : null;
		}

		public int SetProperty(int prop, object value)
		{
			Target[prop] = value;
			return 0;
		}

		public string GetDescription(int index)
		{
			return GetProperty((int)enmTokenProperties.TEXT, PropSelectionType.Source) as string;
		}

		public int Updates;

		public int Update(int flags)
		{
			Updates++;
			return 0;
		}
	}

	/// <summary>
	/// What string lists and resources share: their tokens, each behind its own block.
	/// </summary>
	class TokenHolder
	{
		public readonly List<Token> Tokens = new List<Token>();
		readonly List<IntPtr> m_blocks = new List<IntPtr>();

		public IntPtr GetToken(int index, bool create)
		{
			if (create)
			{
				while (Tokens.Count <= index)
				{
					Tokens.Add(new Token());
				}
			}
			if (index < 0 || index >= Tokens.Count)
			{
				return IntPtr.Zero;
			}
			while (m_blocks.Count < Tokens.Count)
			{
				m_blocks.Add(Blocks.Of(Tokens[m_blocks.Count]));
			}
			return m_blocks[index];
		}
	}

	/// <summary>
	/// A resource: its properties (enmDefaultResourceProperties) and its tokens.
	/// </summary>
	class Resource : TokenHolder, IHostResource
	{
		public readonly Dictionary<int, object> Properties = new Dictionary<int, object>();

		public object GetProperty(int prop)
		{
			object value;
			return Properties.TryGetValue(prop, out value) ? value : null;
		}
	}

	/// <summary>
	/// A string list: its list info block and its tokens.
	/// </summary>
	class StringList : TokenHolder, IHostStringList
	{
		public readonly IntPtr ListInfo = Blocks.Zeroed(Marshal.SizeOf(typeof(PAISTRUCT_LISTINFO)));

		public StringList(int id, short sourceLanguage, short targetLanguage)
		{
			CPAIListInfo info = Blocks.Wrap<CPAIListInfo>(ListInfo);
			info.ID = id;
			info.Lang1 = sourceLanguage;
			info.Lang2 = targetLanguage;
		}

		public IntPtr GetListInfo()
		{
			return ListInfo;
		}

		public int GetTokenCount()
		{
			return Tokens.Count;
		}

		public string GetDescription(int index)
		{
			return "list " + Blocks.Wrap<CPAIListInfo>(ListInfo).ID;
		}
	}
}
