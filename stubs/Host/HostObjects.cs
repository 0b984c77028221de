// Stand-in for the host program's objects (application tools, add-in, string lists, tokens):
// plain in-memory data behind the IPAI* blocks that the bridge hands to the add-ins.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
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
		public IntPtr Block;

		/// <summary>
		/// The property of the source or else the target (the default selection reads the
		/// target); where one lacks a property, the other's value stands.
		/// </summary>
		public object GetProperty(int prop, PropSelectionType select)
		{
			object value;
			Dictionary<int, object> first = select == PropSelectionType.Source ? Source : Target;
			return first.TryGetValue(prop, out value) || (first == Source ? Target : Source).TryGetValue(prop, out value) ? value : null;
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
		/// <summary>The token that GetToken gave last.</summary>
		public Token Current;

		/// <summary>
		/// The token at index, null past the last one; with create, past the last one a new token
		/// that is not yet in the list.
		/// </summary>
		public IntPtr GetToken(int index, bool create)
		{
			if (index >= 0 && index < Tokens.Count)
			{
				Current = Tokens[index];
			}
			else if (create)
			{
				Current = new Token();
			}
			else
			{
				return IntPtr.Zero;
			}
			if (Current.Block == IntPtr.Zero)
			{
				Current.Block = Blocks.Of(Current);
			}
			return Current.Block;
		}
	}

	/// <summary>
	/// A resource: its properties (by id and by name) and its tokens. GetToken with create past
	/// the last token gives a new token that HandleToken files in the resource; when the host
	/// writes a target, HandleToken puts the translation of the token's text into it.
	/// </summary>
	class Resource : TokenHolder, IHostResource
	{
		public readonly Dictionary<int, object> Properties = new Dictionary<int, object>();
		public readonly Dictionary<string, object> Named = new Dictionary<string, object>();
		public StringList List;
		public bool NotFile;
		public TextWriter Output;
		public Func<string, string> Translate;

		public object GetProperty(int prop)
		{
			object value;
			if (prop == (int)enmDefaultResourceProperties.TOKENCOUNT)
			{
				return Tokens.Count;
			}
			return Properties.TryGetValue(prop, out value) ? value : null;
		}

		public object GetProperty(string name)
		{
			object value;
			return Named.TryGetValue(name, out value) ? value : null;
		}

		public int SetProperty(int prop, object value)
		{
			Properties[prop] = value;
			return 0;
		}

		public int SetProperty(string name, object value)
		{
			Named[name] = value;
			return 0;
		}

		public int HandleToken()
		{
			if (Current != null && !Tokens.Contains(Current))
			{
				foreach (var pair in Current.Target)
				{
					Current.Source[pair.Key] = pair.Value;
				}
				Tokens.Add(Current);
			}
			if (Current != null && Translate != null)
			{
				Current.Target[(int)enmTokenProperties.TEXT] = Translate((string)Current.Source[(int)enmTokenProperties.TEXT]);
			}
			return 0;
		}

		public IntPtr GetListInfo(out bool notFile)
		{
			notFile = NotFile;
			return List.ListInfo;
		}

		public IntPtr GetStringList()
		{
			return Blocks.Of(List);
		}

		public void Log(ATLogType type, string text)
		{
			Output.WriteLine("resource log " + type + ": " + text);
		}
	}

	/// <summary>
	/// The host's data of one resource's bytes.
	/// </summary>
	class ResData : IHostResData
	{
		public byte[] Data;

		public byte[] GetMem()
		{
			return Data;
		}

		public int SetMem(byte[] data)
		{
			Data = data;
			return 0;
		}
	}

	/// <summary>
	/// The file that a parser works on: its project data, the resources the parser hands over,
	/// and the files it stores with the project.
	/// </summary>
	class CustomFile : IHostCustomFile
	{
		public readonly List<Resource> Resources = new List<Resource>();
		readonly ProjectFile m_project;
		readonly string m_file;
		readonly TextWriter m_out;
		readonly Func<string, string> m_translate;
		readonly string m_parser;

		/// <summary>
		/// parser: how the resources record the parser that made them, "AddIn:" and its name.
		/// </summary>
		public CustomFile(ProjectFile project, string file, TextWriter output, Func<string, string> translate, string parser)
		{
			m_project = project;
			m_file = file;
			m_out = output;
			m_translate = translate;
			m_parser = parser;
			project.Lists[0].Options.Properties[(int)enmFOProperties.SOURCEFILE] = file;
			project.Lists[0].Options.Properties[(int)enmFOProperties.TARGETFILE] = project.TargetFile;
		}

		public IntPtr HandleResource(string restype, string resname, int langid, int flags)
		{
			m_out.WriteLine("resource " + restype + "/" + resname + " (language " + langid + ")");
			Resource resource = new Resource { List = m_project.Lists[0], Output = m_out, Translate = m_translate };
			resource.Properties[(int)enmDefaultResourceProperties.RESTYPE] = restype;
			resource.Properties[(int)enmDefaultResourceProperties.RESNAME] = resname;
			resource.Properties[(int)enmDefaultResourceProperties.FILE_PARSER] = m_parser;
			resource.Properties[(int)enmDefaultResourceProperties.RESOURCE_PARSER] = "";
			Resources.Add(resource);
			return Blocks.Of(resource);
		}

		public int HandleInternalResource(string restype, string resname, IntPtr resdata, IntPtr resource)
		{
			ResData data = (ResData)GCHandle.FromIntPtr(new IntPtr(Marshal.ReadInt32(resdata))).Target;
			m_out.WriteLine("internal resource " + restype + "/" + resname + ": " + Encoding.UTF8.GetString(data.Data));
			return 0;
		}

		public object GetProperty(int prop)
		{
			switch ((enmCFProperties)prop)
			{
				case enmCFProperties.SOURCEFILE:
					return m_file;
				case enmCFProperties.SOURCECODEPAGE:
					return m_project.SourceCodePage;
				case enmCFProperties.TARGETCODEPAGE:
					return m_project.TargetCodePage;
				case enmCFProperties.TARGETFILE:
					return m_project.TargetFile;
				case enmCFProperties.TARGETLANGUAGE:
					return (int)Blocks.Wrap<CPAIListInfo>(m_project.Lists[0].ListInfo).Lang2;
			}
			return null;
		}

		public IntPtr GetListInfo(out bool notFile)
		{
			notFile = false;
			return m_project.Lists[0].ListInfo;
		}

		public int StoreResFile(string name, string path)
		{
			m_project.Lists[0].Files[name] = path;
			m_out.WriteLine("stored file " + name + ": " + path);
			return 0;
		}

		public IntPtr CreateResData(byte[] data)
		{
			return Blocks.Of(new ResData { Data = data });
		}

		public int DestroyResData(IntPtr resdata)
		{
			return 0;
		}
	}

	/// <summary>
	/// The options of a string list's file.
	/// </summary>
	class FileOptions : IHostFileOptions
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

		public void SetCodePages(int source, int target)
		{
			CPAIListInfo info = Blocks.Wrap<CPAIListInfo>(ListInfo);
			info.CodePage1 = source;
			info.CodePage2 = target;
		}

		public int GetTokenCount()
		{
			return Tokens.Count;
		}

		/// <summary>The files stored with the list, by name.</summary>
		public readonly Dictionary<string, string> Files = new Dictionary<string, string>();

		public string GetResFile(enmResFileStoreType type, string name)
		{
			string path;
			return Files.TryGetValue(name, out path) ? path : null;
		}

		/// <summary>The options of the list's file, by enmFOProperties.</summary>
		public readonly FileOptions Options = new FileOptions();

		public IntPtr GetFileOptions()
		{
			return Blocks.Of(Options);
		}

		public string GetDescription(int index)
		{
			return "list " + Blocks.Wrap<CPAIListInfo>(ListInfo).ID;
		}
	}
}
