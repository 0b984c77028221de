// Stand-in for the host program (QUAROVIO): a console program that plays the host's part and no
// more. It loads the module that carries the PAIFN_ functions inside an AppDomain named
// "DefaultDomain", binds those functions by name as a native host binds exports, hands them
// zeroed data blocks and its own objects, and prints what the add-in hands back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MelneZo;

namespace QuarovioHost
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			return HostRunner.Create().Run(Console.Out, args);
		}
	}

	/// <summary>
	/// Runs one command inside the "DefaultDomain" domain that Create makes.
	/// </summary>
	public class HostRunner : MarshalByRefObject
	{
		/// <summary>
		/// The edition the host reports (ATProperties.EDITION): the free sponsored edition, 1.
		/// Only a test's own call sets another value.
		/// </summary>
		public int Edition = 1;

		/// <summary>
		/// The "DefaultDomain" domain this runner lives in, for a test that answers a dialog there.
		/// </summary>
		public AppDomain Domain
		{
			get { return AppDomain.CurrentDomain; }
		}

		TextWriter m_out;
		Type m_module;
		/// <summary>The name the add-in gave itself in Initialize.</summary>
		string m_name;
		readonly List<string> m_disregarded = new List<string>();

		public static HostRunner Create()
		{
			AppDomainSetup setup = new AppDomainSetup();
			setup.ApplicationBase = Path.GetDirectoryName(typeof(HostRunner).Assembly.Location);
			AppDomain domain = AppDomain.CreateDomain("DefaultDomain", null, setup);
			return (HostRunner)domain.CreateInstanceAndUnwrap(typeof(HostRunner).Assembly.FullName, typeof(HostRunner).FullName);
		}

		public int Run(TextWriter output, string[] args)
		{
			m_out = output;
			try
			{
				switch (args.Length > 0 ? args[0] : "")
				{
					case "init":
						if (args.Length == 2)
						{
							return Load(args[1]) == 0 ? Exit() : 1;
						}
						break;
					case "layout":
						if (args.Length == 3 || args.Length == 4)
						{
							return Layout(args[1], args[2], args.Length == 4 ? int.Parse(args[3]) : 0);
						}
						break;
					case "setup":
						if (args.Length == 2)
						{
							return Load(args[1], "PAIFN_Setup") == 0 && Report("Setup", Call("PAIFN_Setup", IntPtr.Zero)) == 0 ? Exit() : 1;
						}
						break;
					case "parse":
						if (args.Length == 4 || args.Length == 5)
						{
							return Parse(args[1], (int)Enum.Parse(typeof(enmParsingTypes), args[2]), args[3], args.Length == 5 ? ProjectFile.Read(args[4]) : ProjectFile.Default());
						}
						break;
					case "rsc":
						if (args.Length >= 4 && args.Length <= 6)
						{
							return Rsc(args[1], args[2], args[3], args.Length >= 5 ? ProjectFile.Read(args[4]) : ProjectFile.Default(), args.Length == 6 ? args[5] : null);
						}
						break;
					case "editor":
						if (args.Length == 3 || args.Length == 4)
						{
							return Editor(args[1], args[2], args.Length == 4 ? ProjectFile.Read(args[3]) : ProjectFile.Default());
						}
						break;
					case "tag":
					case "untag":
						if (args.Length == 4)
						{
							return Tag(args[1], args[0] == "tag" ? "PAIFN_TagString" : "PAIFN_UntagString", (int)Enum.Parse(typeof(enmTagReasons), args[2]), ProjectFile.Unescape(args[3]));
						}
						break;
					case "commontags":
						if (args.Length == 2)
						{
							return CommonTags(args[1]);
						}
						break;
					case "export":
						if (args.Length == 4)
						{
							return Export(args[1], args[2], args[3]);
						}
						break;
				}
				m_out.WriteLine("usage: QuarovioHost.exe init ADDIN.dll");
				m_out.WriteLine("       QuarovioHost.exe export ADDIN.dll PROJECT.txt OUTPUT");
				m_out.WriteLine("       QuarovioHost.exe layout ADDIN.dll DIALOG.txt [OLF_FLAGS]");
				m_out.WriteLine("       QuarovioHost.exe setup ADDIN.dll");
				m_out.WriteLine("       QuarovioHost.exe parse PARSER.dll ACTION FILE [PROJECT.txt]");
				m_out.WriteLine("       QuarovioHost.exe rsc PARSER.dll TYPE FILE [PROJECT.txt [OUTPUT]]");
				m_out.WriteLine("       QuarovioHost.exe editor PARSER.dll FILE [PROJECT.txt]");
				m_out.WriteLine("       QuarovioHost.exe tag|untag ADDIN.dll REASON TEXT");
				m_out.WriteLine("       QuarovioHost.exe commontags ADDIN.dll");
				return 2;
			}
			catch (Exception ex)
			{
				m_out.WriteLine("error: " + (ex is TargetInvocationException ? ex.InnerException : ex));
				return 3;
			}
		}

		/// <summary>
		/// Calls a PAIFN_ function (or another function of the module) by name. IntPtr arguments
		/// stand for the native pointers that the function takes.
		/// </summary>
		int Call(string name, params object[] args)
		{
			MethodInfo method = m_module.GetMethod(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			return (int)method.Invoke(null, args);
		}

		static IntPtr Str(string text)
		{
			return Marshal.StringToHGlobalUni(text);
		}

		/// <summary>
		/// Whether the module has the function, as a native host finds an export or not.
		/// </summary>
		bool Has(string name)
		{
			return m_module.GetMethod(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic) != null;
		}

		/// <summary>
		/// Loads the add-in through its module (the add-in itself where it carries the PAIFN_
		/// functions, else MelneZo's bridge), asks which functions it disregards and initializes
		/// it; prints what it put into the init block. A function that the module lacks is not
		/// called.
		/// </summary>
		int Load(string addInPath, params string[] functions)
		{
			addInPath = Path.GetFullPath(addInPath);
			AppDomain.CurrentDomain.SetData("PAIFN_AddIn", addInPath);
			m_module = Assembly.LoadFrom(addInPath).GetType("Module1");
			if (m_module == null || !Has("PAIFN_Initialize"))
			{
				m_module = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MelneZo.dll")).GetType("Module1", true);
			}
			int rc = Has("PAIFN_LoadAddIn") ? Report("LoadAddIn", Call("PAIFN_LoadAddIn", Blocks.Zeroed(Marshal.SizeOf(typeof(PAISTRUCT_INTERFACE_VERSION))))) : 0;
			if (rc != 0)
			{
				return rc;
			}
			foreach (string function in Has("PAIFN_DisregardFunction") ? functions : new string[0])
			{
				IntPtr flag = Blocks.Zeroed(4);
				Call("PAIFN_DisregardFunction", Str(function), flag);
				if (Marshal.ReadInt32(flag) != 0)
				{
					m_out.WriteLine(function + ": disregarded by the add-in");
					m_disregarded.Add(function);
				}
			}
			string folder = Environment.GetEnvironmentVariable("QUAROVIO_HOST_DATA");
			if (string.IsNullOrEmpty(folder))
			{
				folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".quarovio-host");
			}
			IntPtr init = Blocks.Zeroed(Marshal.SizeOf(typeof(PAISTRUCT_INIT)));
			IntPtr appTools = Blocks.Of(new AppTools(m_out, Edition));
			IntPtr addIn = Blocks.Of(new AddIn(folder, Path.GetFileNameWithoutExtension(addInPath)));
			rc = Call("PAIFN_Initialize", init, appTools, addIn);
			m_out.WriteLine("Initialize: " + rc);
			CPAIInit info = Blocks.Wrap<CPAIInit>(init);
			m_out.WriteLine("Name: " + info.Name);
			m_name = info.Name;
			m_out.WriteLine("InfoText: " + info.InfoText);
			m_out.WriteLine("Type: " + Names(info.Type));
			m_out.WriteLine("ReferFile: " + info.ReferFile);
			return rc;
		}

		/// <summary>
		/// The value in hex and the names of the members whose bits it holds.
		/// </summary>
		static string Names(Enum value)
		{
			int number = Convert.ToInt32(value);
			var names = new List<string>();
			foreach (Enum member in Enum.GetValues(value.GetType()))
			{
				int bits = Convert.ToInt32(member);
				if (bits != 0 && (number & bits) == bits)
				{
					names.Add(member.ToString());
				}
			}
			return string.Format("0x{0:X4} ({1})", number, string.Join(" | ", names));
		}

		/// <summary>
		/// The text of a BSTR that a function wrote into the slot, freed afterwards.
		/// </summary>
		static string Bstr(IntPtr slot)
		{
			IntPtr bstr = Marshal.ReadIntPtr(slot);
			if (bstr == IntPtr.Zero)
			{
				return null;
			}
			string text = Marshal.PtrToStringUni(bstr);
			Marshal.FreeHGlobal(bstr - 4);
			return text;
		}

		/// <summary>
		/// Tags or untags a text for the given reason through the add-in.
		/// </summary>
		int Tag(string addInPath, string function, int reason, string text)
		{
			if (Load(addInPath, function) != 0)
			{
				return 1;
			}
			IntPtr slot = Blocks.Zeroed(IntPtr.Size);
			Report(function.Substring(6), Call(function, Str(text), slot, reason, 0u));
			m_out.WriteLine("result: " + ProjectFile.Escape(Bstr(slot) ?? ""));
			return Exit();
		}

		int CommonTags(string addInPath)
		{
			if (Load(addInPath, "PAIFN_GetCommonTag") != 0)
			{
				return 1;
			}
			IntPtr slot = Blocks.Zeroed(IntPtr.Size);
			for (int index = 0; Report("GetCommonTag " + index, Call("PAIFN_GetCommonTag", index, slot, 0, 0u)) == 0; index++)
			{
				m_out.WriteLine("  " + ProjectFile.Escape(Bstr(slot)));
			}
			return Exit();
		}

		/// <summary>
		/// Runs a parser's ParseFile with an action on a file, with the project's code pages,
		/// target file and translations; prints the resources and tokens handed over and the
		/// target file written.
		/// </summary>
		int Parse(string addInPath, int action, string file, ProjectFile project)
		{
			if (Load(addInPath, "PAIFN_GetCustomParserData", "PAIFN_ParseFile", "PAIFN_GetResourceDisplays") != 0)
			{
				return 1;
			}
			IntPtr parserData = Blocks.Zeroed(Marshal.SizeOf(typeof(PAISTRUCT_CUSTOMPARSERDATA)));
			Report("GetCustomParserData", Call("PAIFN_GetCustomParserData", parserData));
			CPAICustomParserData data = Blocks.Wrap<CPAICustomParserData>(parserData);
			m_out.WriteLine("  " + data.FileExt + ": " + data.FileDesc);
			file = Path.GetFullPath(file);
			Func<string, string> translate = null;
			if (action == (int)enmParsingTypes.GENERATE_TARGET)
			{
				translate = project.Translate;
			}
			CustomFile customFile = new CustomFile(project, file, m_out, translate, "AddIn:" + m_name);
			int rc = Call("PAIFN_ParseFile", Str(file), action, Blocks.Of(customFile));
			m_out.WriteLine(string.Format("ParseFile {0}: 0x{1:X8}", (enmParsingTypes)action, rc));
			if (rc != 0 && rc != 1 && Has("PAIFN_GetErrorText"))
			{
				IntPtr text = Blocks.Zeroed(1024);
				if (Report("GetErrorText", Call("PAIFN_GetErrorText", rc, text, 512)) == 0)
				{
					m_out.WriteLine("  " + Marshal.PtrToStringUni(text));
				}
			}
			foreach (Resource resource in customFile.Resources)
			{
				PrintResource(resource, translate != null);
			}
			if (translate != null && project.TargetFile != null && File.Exists(project.TargetFile))
			{
				m_out.WriteLine("target file " + project.TargetFile + ": " + new FileInfo(project.TargetFile).Length + " bytes");
			}
			return Exit();
		}

		/// <summary>
		/// Prints a resource's tokens, and its displays where the add-in has them.
		/// </summary>
		void PrintResource(Resource resource, bool translated)
		{
			m_out.WriteLine("resource " + resource.GetProperty((int)enmDefaultResourceProperties.RESTYPE) + "/" + resource.GetProperty((int)enmDefaultResourceProperties.RESNAME) + ": " + resource.Tokens.Count + " tokens");
			foreach (Token token in resource.Tokens)
			{
				string text = (string)token.GetProperty((int)enmTokenProperties.TEXT, PropSelectionType.Source);
				IntPtr slot = Blocks.Zeroed(IntPtr.Size);
				if (Has("PAIFN_TagString"))
				{
					Call("PAIFN_TagString", Str(text), slot, (int)enmTagReasons.Edit, 0u);
				}
				object key = token.GetProperty((int)enmTokenProperties.INDEX, PropSelectionType.Source) ?? token.GetProperty((int)enmTokenProperties.EXTID, PropSelectionType.Source);
				m_out.WriteLine("  token " + key + ": " + ProjectFile.Escape(Bstr(slot) ?? text));
				if (translated)
				{
					m_out.WriteLine("    -> " + ProjectFile.Escape((string)token.GetProperty((int)enmTokenProperties.TEXT, PropSelectionType.Target)));
				}
			}
			if (m_disregarded.Contains("PAIFN_GetResourceDisplays") || !Has("PAIFN_GetResourceDisplays"))
			{
				return;
			}
			IntPtr block = Blocks.Of(resource);
			IntPtr displays = Blocks.Zeroed(IntPtr.Size), count = Blocks.Zeroed(4);
			Report("GetResourceDisplays", Call("PAIFN_GetResourceDisplays", block, displays, count));
			for (int i = 0; i < Marshal.ReadInt32(count); i++)
			{
				CPAIResourceDisplay display = Blocks.Wrap<CPAIResourceDisplay>(Marshal.ReadIntPtr(Marshal.ReadIntPtr(displays), i * IntPtr.Size));
				m_out.WriteLine(string.Format("  display {0} \"{1}\": type {2}, flags {3}", display.ID, display.Name, Names(display.Type), Names(display.Flags)));
				IntPtr infoSlot = Blocks.Zeroed(IntPtr.Size);
				Call("PAIFN_GetStandardResourceInfo", block, display.ID, infoSlot);
				IntPtr info = Marshal.ReadIntPtr(infoSlot);
				IntPtr type = Blocks.Zeroed(4), path = Blocks.Zeroed(512), temporary = Blocks.Zeroed(4);
				Call("ResourceInfoGetType", info, type);
				Call("ResourceInfoGetData", info, path, temporary);
				string file = Marshal.PtrToStringUni(path);
				m_out.WriteLine(string.Format("    info type {0}, data {1}{2}", Marshal.ReadInt32(type), file, Marshal.ReadInt32(temporary) != 0 ? " (temporary: " + File.ReadAllBytes(file).Length + " bytes)" : ""));
				if (Marshal.ReadInt32(temporary) != 0)
				{
					File.Delete(file);
				}
			}
		}

		/// <summary>
		/// Hands a file's bytes to the parser as an embedded resource of the type given (a number
		/// such as 23, or a name such as HTML): RscCheckType, then RscScan. With OUTPUT, the
		/// resource's list is a translation list (the export case), and the data that the parser
		/// puts back is written to OUTPUT.
		/// </summary>
		int Rsc(string addInPath, string type, string file, ProjectFile project, string output)
		{
			if (Load(addInPath, "PAIFN_RscCheckType", "PAIFN_RscScan", "PAIFN_GetResourceDisplays") != 0)
			{
				return 1;
			}
			int number;
			IntPtr restype = int.TryParse(type, out number) ? new IntPtr(number) : Str(type);
			ResData data = new ResData { Data = File.ReadAllBytes(file) };
			IntPtr resdata = Blocks.Of(data);
			int rc = Call("PAIFN_RscCheckType", restype, resdata);
			m_out.WriteLine(string.Format("RscCheckType: 0x{0:X8}", rc));
			if (rc != 0)
			{
				return Exit();
			}
			Resource resource = new Resource { List = project.Lists[0], Output = m_out, NotFile = output != null };
			resource.Translate = output != null ? (Func<string, string>)project.Translate : null;
			resource.Properties[(int)enmDefaultResourceProperties.RESTYPE] = type;
			resource.Properties[(int)enmDefaultResourceProperties.RESNAME] = Path.GetFileName(file);
			resource.Properties[(int)enmDefaultResourceProperties.RESOURCE_PARSER] = "AddIn:" + m_name;
			resource.Properties[(int)enmDefaultResourceProperties.FILE_PARSER] = "";
			rc = Call("PAIFN_RscScan", restype, Blocks.Of(resource), resdata, (int)(output != null ? enmParsingTypes.GENERATE_TARGET : enmParsingTypes.SCAN_SOURCE));
			m_out.WriteLine(string.Format("RscScan: 0x{0:X8}", rc));
			PrintResource(resource, output != null);
			if (output != null)
			{
				File.WriteAllBytes(output, data.Data);
				m_out.WriteLine("resource data written to " + output + ": " + data.Data.Length + " bytes");
			}
			return Exit();
		}

		/// <summary>
		/// The window that the editor command shows, once it is there.
		/// </summary>
		public EditorForm EditorWindow;

		/// <summary>
		/// Scans the file, puts the project's translations into the tokens' target texts, and
		/// shows the resource in a window standing for the host's resource editor, with the
		/// add-in's custom editor in it, until the window is closed.
		/// </summary>
		int Editor(string addInPath, string file, ProjectFile project)
		{
			if (Load(addInPath, "PAIFN_ParseFile", "PAIFN_CreateCustomEditor") != 0)
			{
				return 1;
			}
			file = Path.GetFullPath(file);
			CustomFile customFile = new CustomFile(project, file, m_out, null, "AddIn:" + m_name);
			m_out.WriteLine(string.Format("ParseFile SCAN_SOURCE: 0x{0:X8}", Call("PAIFN_ParseFile", Str(file), (int)enmParsingTypes.SCAN_SOURCE, Blocks.Of(customFile))));
			Resource resource = customFile.Resources[0];
			foreach (Token token in resource.Tokens)
			{
				token.Target[(int)enmTokenProperties.TEXT] = project.Translate((string)token.Source[(int)enmTokenProperties.TEXT]);
			}
			EditorForm form = new EditorForm((name, args) => Call(name, args), resource, project.Lists[0], m_out);
			form.Show();
			IntPtr slot = Blocks.Zeroed(IntPtr.Size);
			Report("CreateCustomEditor", Call("PAIFN_CreateCustomEditor", Blocks.Of(form), Blocks.Of(resource), slot));
			IntPtr info = Blocks.Zeroed(Marshal.SizeOf(typeof(PAISTRUCT_CEINFO)));
			Report("EditorGetInfoData", Call("EditorGetInfoData", Marshal.ReadIntPtr(slot), info));
			CPAICEInfo ceInfo = Blocks.Wrap<CPAICEInfo>(info);
			m_out.WriteLine("  size mode " + Names(ceInfo.SizeMode) + ", flags " + Names(ceInfo.Flags));
			form.Editor = Marshal.ReadIntPtr(slot);
			EditorWindow = form;
			Application.Run(form);
			EditorWindow = null;
			return Exit();
		}

		int Report(string what, int rc)
		{
			m_out.WriteLine(what + ": " + rc);
			return rc;
		}

		/// <summary>
		/// Optimizes the layout of a dialog resource with the add-in's tool; prints each token's
		/// target geometry before and after.
		/// </summary>
		int Layout(string addInPath, string dialogPath, int flags)
		{
			Resource resource = ProjectFile.ReadDialog(dialogPath);
			if (Load(addInPath, "PAIFN_GetToolInfo", "PAIFN_ToolOptimizeLayout") != 0)
			{
				return 1;
			}
			IntPtr toolInfo = Blocks.Zeroed(Marshal.SizeOf(typeof(PAISTRUCT_TOOLINFO)));
			for (int index = 0; Report("GetToolInfo " + index, Call("PAIFN_GetToolInfo", index, toolInfo)) == 0; index++)
			{
				CPAIToolInfo info = Blocks.Wrap<CPAIToolInfo>(toolInfo);
				m_out.WriteLine("  " + info.Type + ": " + info.MenuName + " (" + info.InfoText + ")");
			}
			PrintGeometry("before", resource);
			IntPtr options = Blocks.Zeroed(Marshal.SizeOf(typeof(PAISTRUCT_OPTIMIZELAYOUT)));
			Marshal.WriteInt32(options, flags);
			Report("ToolOptimizeLayout", Call("PAIFN_ToolOptimizeLayout", 0, Blocks.Of(resource), options));
			PrintGeometry("after", resource);
			return Exit();
		}

		void PrintGeometry(string when, Resource resource)
		{
			m_out.WriteLine(when + ":");
			foreach (Token token in resource.Tokens)
			{
				Func<enmTokenProperties, object> get = prop => token.GetProperty((int)prop, PropSelectionType.Target);
				m_out.WriteLine(string.Format("  {0} {1} \"{2}\": {3},{4} {5}x{6}{7}", get(enmTokenProperties.ID), get(enmTokenProperties.CLASS),
					get(enmTokenProperties.TEXT), get(enmTokenProperties.CTL_X), get(enmTokenProperties.CTL_Y), get(enmTokenProperties.CTL_CX),
					get(enmTokenProperties.CTL_CY), token.Updates > 0 ? " (updated)" : ""));
			}
		}

		int Exit()
		{
			return Has("PAIFN_Exit") ? Report("Exit", Call("PAIFN_Exit")) : 0;
		}

		/// <summary>
		/// Exports the project's string lists into one file through the add-in's export writer.
		/// </summary>
		int Export(string addInPath, string projectPath, string outputPath)
		{
			List<StringList> lists = ProjectFile.Read(projectPath).Lists;
			if (Load(addInPath, "PAIFN_GetExpImpData", "PAIFN_GetExportWriter") != 0)
			{
				return 1;
			}
			IntPtr expImp = Blocks.Zeroed(Marshal.SizeOf(typeof(PAISTRUCT_EXPIMPDATA)));
			m_out.WriteLine("GetExpImpData: " + Call("PAIFN_GetExpImpData", expImp));
			CExpImpData data = Blocks.Wrap<CExpImpData>(expImp);
			m_out.WriteLine("Extension: " + data.Extension);
			m_out.WriteLine("MultiFileMode: " + data.MultiFileMode);
			IntPtr writerSlot = Blocks.Zeroed(IntPtr.Size);
			m_out.WriteLine("GetExportWriter: " + Call("PAIFN_GetExportWriter", IntPtr.Zero, writerSlot));
			IntPtr writer = Marshal.ReadIntPtr(writerSlot);
			IntPtr file = Str(Path.GetFullPath(outputPath));
			m_out.WriteLine("Open: " + Call("ExportWriterOpen", writer, file));
			foreach (StringList list in lists)
			{
				m_out.WriteLine("Write " + list.GetDescription(0) + ": " + Call("ExportWriterWrite", writer, file, Blocks.Of(list), Blocks.Of(new object())));
			}
			m_out.WriteLine("Close: " + Call("ExportWriterClose", writer, file));
			return Exit();
		}
	}
}
