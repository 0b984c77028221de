using System;
using System.IO;
using System.Collections;
using System.Diagnostics;
using System.Reflection;
using System.Resources;
using Microsoft.Win32;
using System.Globalization;
using System.Windows.Forms.Design;

using ELNEMEX.DotNetSupport.ResourceStreams; //CFX needs it for GetFrameworkDependency

namespace ELNEMEX.DotNetSupport.Tools
{
	public enum Frameworks {Framework10, Framework11, Framework20};

	public class CSharpTools
	{

		/// <summary>
		/// Copies the stream from its current position into a new MemoryStream; ums must support
		/// Length, and the returned stream is left positioned at its end.
		/// </summary>
		public static MemoryStream MakeSerializableMemoryStream(Stream ums)
		{
			MemoryStream memStr = new System.IO.MemoryStream();
			byte [] buf = new byte[ums.Length];
			int count;
			while ((count = ums.Read(buf, 0, buf.Length)) > 0)
				memStr.Write(buf, 0, count);
			memStr.Flush();
			return memStr;

		}

		/// <summary>
		/// s is appended with no separator, so it must start with a backslash, e.g. "\cfg.xml"
		/// becomes "C:\App\cfg.xml".
		/// </summary>
		public static string ExtendWithBinaryPath(string s)
		{
			string filePath = Process.GetCurrentProcess().MainModule.FileName;
			//extract folder
			int pos = filePath.LastIndexOfAny(new char[] {'\\', '/'});
			if (pos>0)
				filePath = filePath.Substring(0, pos);
			filePath += s;
			return filePath;
		}

		/// <summary>
		/// Returns the referenced mscorlib version, such as "1.0.5000.0", or an empty string when
		/// none is found.
		/// </summary>
		public static string GetFrameworkDependency(AssemblyName[] assemblies)
		{
			string definingFMString = "";
			for (int i=0; i<assemblies.Length; i++)
				if (assemblies[i].Name.ToLower().Equals("mscorlib"))
				{
					definingFMString = assemblies[i].Version.ToString();
					break;
				}
			return definingFMString;

		}

		public static string GetFrameworkDependency(Assembly ass)
		{
			string definingFMString = "";
			AssemblyName[] assNames;
			assNames = ass.GetReferencedAssemblies();
			int i;
			for (i=0; i<assNames.Length; i++)
				if (assNames[i].Name.ToLower().Equals("mscorlib"))
				{
					definingFMString = assNames[i].Version.ToString();
					return definingFMString;
				}

			// Without an mscorlib reference, the first .resources manifest resource that names a
			// Drawing or Forms type decides the version.
			if (definingFMString.Length == 0)
			{
				// still not defining, CF is often not giving these information -> traverse resx or resources for readers
				string[] resnames = ass.GetManifestResourceNames();
				Stream s;
				string resName;
				for (i = 0; i <resnames.Length; i++)
				{
					resName = Path.GetExtension(resnames[i]);
					if (!resName.ToLower().Equals(".resources"))
						continue;
					s = ass.GetManifestResourceStream(resnames[i]);
					definingFMString = GetFrameworkDependency(new ResourceStream(s, null, true));

					if (definingFMString.Length > 0)
						return definingFMString;
				}
			}

			return definingFMString;
		}

		/// <summary>
		/// Returns the version of the first System.Drawing or System.Windows.Forms value type, e.g.
		/// "1.0.5000.0" from "...Version=1.0.5000.0, Culture=...", or an empty string.
		/// </summary>
		public static string GetFrameworkDependency(BaseResourceStream rs)
		{
			// sometimes assemblies with referenced framework are using those which were referenced first
			// some translation files are made by MS, so they have their mscorlib referenced...
			string definingFMString = "";

			IDictionaryEnumerator ide;
			// only needed for resources
			ide = rs.GetEnumerator();
			 if (ide == null)
				return definingFMString;
			while (ide.MoveNext())
			{
				if (ide.Value==null)
					continue;
				string typeName = ide.Value.GetType().AssemblyQualifiedName; // most of values are strings but sometimes images come though

				// sometimes images use another Framework ie referencing mscorlib V1.0
				// but Framework is using V1.1 ->  all strings would crash anyway, all strings use Framework V1.*
				// Therefore we look for drawing and forms types.
				if (typeName.StartsWith("System.Drawing") ||
					typeName.StartsWith("System.Windows.Forms") )
				{
					string srh = "Version=";
					int idx = typeName.IndexOf(srh);
					// A matching type without a version ends the search instead of trying further
					// entries.
					if (idx<0)
						return definingFMString;

					definingFMString = typeName.Substring(idx + srh.Length);

					idx = definingFMString.IndexOf(',');
					if (idx > 0)
						definingFMString = definingFMString.Substring(0, idx);
					return definingFMString;
				}

			}
			return definingFMString;

		}

		

		/// <summary>
		/// Any read error returns what was found so far; the reader is then left unclosed.
		/// </summary>
		public static string GetFrameworkDependency(string filepath)
		{
			// reads the resx reader version from the file text, e.g.
			// 'System.Resources.ResXResourceReader, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral...'
			TextReader tr = new StreamReader(filepath);
			string search = "<value>System.Resources.ResXResourceReader, System.Windows.Forms, Version=";
			string line = tr.ReadLine();
			string ret = "";
			int searchLength = search.Length;
			try
			{
				while(line!=null)
				{
					int pos = line.IndexOf(search);
					if (pos < 0)
					{
						line = tr.ReadLine();
						continue;
					}
					line = line.Substring(pos + searchLength);
					pos = line.IndexOf(',');
					if (pos > 0)
						ret = line.Substring(0, pos);

					break;
				}
				tr.Close();
			}
			catch
			{
			}
			return ret;
		}

		public static bool IsFrameworkInstalled(Frameworks framework)
		{
			string aRegPath;

			string aVersion;
			switch (framework)
			{
				case Frameworks.Framework10:
					aVersion = "1.0";
					break;
				case Frameworks.Framework11:
					aVersion = "1.1";
					break;
				default:
					aVersion = "2.0";
					break;
			}

			// Presence of the policy key for v1.0, v1.1 or v2.0 counts as installed; anything not
			// 1.0 or 1.1 checks 2.0.
			aRegPath = @"SOFTWARE\Microsoft\.NETFramework\policy\v"+aVersion;
			RegistryKey regKey = Registry.LocalMachine;

			using (RegistryKey policyKey = regKey.OpenSubKey(aRegPath))
				return (policyKey!=null);
		}

		/// <summary>
		/// "7.0.5000.0" maps to Framework11 just like "1.0.5000.0"; any unknown string falls back
		/// to Framework20.
		/// </summary>
		public static Frameworks GetFrameworkType(string fmstring)
		{
			if (fmstring.Equals("1.0.3300.0"))
				return Frameworks.Framework10;
			else if (fmstring.Equals("1.0.5000.0"))
				return Frameworks.Framework11;
			else if (fmstring.Equals("7.0.5000.0"))
				return Frameworks.Framework11;
			else if (fmstring.Equals("2.0.0.0"))	// referenced assembly
				return Frameworks.Framework20;


			// hm, better than getting problems by mixing framework versions 11 and 10 we throw 20
			return Frameworks.Framework20;
		}

		/// <summary>
		/// Must stay in step with GetFrameworkType; only the display text tells the compact
		/// framework apart.
		/// </summary>
		public static string GetFrameworkDisplayString(string fmstring)
		{
			if (fmstring.Equals("1.0.3300.0"))
				return "Framework 1.0";
			else if (fmstring.Equals("1.0.5000.0"))
				return "Framework 1.1";
			else if (fmstring.Equals("7.0.5000.0"))
				return "Compact Framework 1.1";
			else if (fmstring.Equals("2.0.0.0"))	// referenced assembly
				return "Framework 2.0";

			// hm, better than getting problems by mixing framework versions 11 and 10 we throw 20
			return "Framework 2.0";
		}

		public static object[] GetCustomAttributes(Assembly ass, bool inherit)
		{// V2.0 has an additional argument inherit in some Attribute getters
			return ass.GetCustomAttributes(inherit);
		}

		public static object[] GetCustomAttributes(Assembly ass, System.Type thistype, bool inherit)
		{// V2.0 has an additional argument inherit in some Attribute getters
			return ass.GetCustomAttributes(thistype, inherit);
		}


		/// <summary>
		/// True only for a ".resources" assembly with at most one reference, whose manifest
		/// resources all share one second-to-last name segment that is a valid culture name.
		/// </summary>
		public static bool IsSatelliteAssembly(Assembly ass)
		{
			const string extention = ".resources";

			if (!ass.GetName().Name.ToLower().EndsWith(extention))
				return false;
			AssemblyName[] assName = ass.GetReferencedAssemblies(); // may cause bad resource problems

			if (assName==null || assName.Length>1) // satellites reference only one other assembly
				return false;

			string[] resources = ass.GetManifestResourceNames();
			string basename = null;

			// try to guess base language name by checking the next satellite assembly basename
			for (int i=0; i<resources.Length; i++)
			{
				int p2 = resources[i].LastIndexOf('.');
				if (p2 < 1)
					break;
				// For "App.Form1.de.resources" this segment is "de".
				int p1 = resources[i].LastIndexOf('.', p2-1);
				if (p1 < 1)
					break;
				string basename2 = resources[i].Substring(p1+1, p2-p1-1);
				if (basename==null)
					basename = basename2;
				else
					if (!basename.Equals(basename2))
					{
						basename = null;
						break;
					}
			}
			if (basename==null)
				// more or less we are not sure that this is really a satellite file - we have the proper extension .resources,
				// only references to 1 other assembly and don't know about the base language -> abort, that's all
				return false;
			// satellite file basename should be culture string ie. de-CH or ja
			if (basename.Length==2 || (basename.Length>2 && basename[2]=='-') )
			{
				try {new CultureInfo(basename);} catch {return false;}
				return true;
			}

			return false;
		}

	}
}
