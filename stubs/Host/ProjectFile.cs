// Part of the host stand-in: reads the project data that the host would hold.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using MelneZo;

namespace QuarovioHost
{
	/// <summary>
	/// A project file, one entry a line; '#' starts a comment line:
	///   list SOURCE_LCID TARGET_LCID    starts a string list (decimal or 0x hex LCIDs)
	///   SOURCE TAB TRANSLATION          a token of the current list
	///   sourcecodepage N, targetcodepage N, targetfile PATH   what a parser reads of the file
	/// In texts, \t, \r, \n and \\ stand for a tab, a carriage return, a line feed and a backslash.
	/// </summary>
	class ProjectFile
	{
		public readonly List<StringList> Lists = new List<StringList>();
		public int SourceCodePage = 1252;
		public int TargetCodePage = 1252;
		public string TargetFile;

		/// <summary>
		/// The translation of a text from the tokens of all lists; the text itself where none
		/// has one.
		/// </summary>
		public string Translate(string text)
		{
			foreach (StringList list in Lists)
			{
				foreach (Token token in list.Tokens)
				{
					object translation = token.Target[(int)enmTokenProperties.TEXT];
					if ((string)token.Source[(int)enmTokenProperties.TEXT] == text && !string.IsNullOrEmpty((string)translation))
					{
						return (string)translation;
					}
				}
			}
			return text;
		}

		public static ProjectFile Read(string path)
		{
			ProjectFile project = new ProjectFile();
			foreach (string line in File.ReadAllLines(path))
			{
				if (line.Length == 0 || line.StartsWith("#"))
				{
					continue;
				}
				string[] words = line.Split(' ');
				if (words[0] == "list" && words.Length == 3)
				{
					project.Lists.Add(new StringList(project.Lists.Count + 1, Lcid(words[1]), Lcid(words[2])));
					continue;
				}
				if (words[0] == "sourcecodepage" || words[0] == "targetcodepage")
				{
					int codePage = int.Parse(words[1]);
					project.SourceCodePage = words[0] == "sourcecodepage" ? codePage : project.SourceCodePage;
					project.TargetCodePage = words[0] == "targetcodepage" ? codePage : project.TargetCodePage;
					continue;
				}
				if (words[0] == "targetfile")
				{
					project.TargetFile = Path.GetFullPath(line.Substring(11).Trim());
					continue;
				}
				int tab = line.IndexOf('\t');
				if (tab < 0 || project.Lists.Count == 0)
				{
					throw new FormatException("not a project line: " + line);
				}
				Token token = new Token();
				token.Source[(int)enmTokenProperties.TEXT] = Unescape(line.Substring(0, tab));
				token.Target[(int)enmTokenProperties.TEXT] = Unescape(line.Substring(tab + 1));
				project.Lists[project.Lists.Count - 1].Tokens.Add(token);
			}
			foreach (StringList list in project.Lists)
			{
				list.SetCodePages(project.SourceCodePage, project.TargetCodePage);
			}
			return project;
		}

		/// <summary>
		/// A dialog resource file, one entry a line; '#' starts a comment line:
		///   resource NAME                  the resource's name
		///   ID TAB CLASS TAB X TAB Y TAB WIDTH TAB HEIGHT TAB OPTIMAL_WIDTH TAB OPTIMAL_HEIGHT TAB SOURCE_TEXT TAB TARGET_TEXT
		/// one token a line, the dialog itself first; '-' for an optimal size that the token lacks.
		/// The geometry stands in source and target alike.
		/// </summary>
		public static Resource ReadDialog(string path)
		{
			Resource resource = new Resource();
			resource.Properties[(int)enmDefaultResourceProperties.RESTYPE] = (int)enmPredefinedResourceTypes.DIALOG;
			foreach (string line in File.ReadAllLines(path))
			{
				if (line.Length == 0 || line.StartsWith("#"))
				{
					continue;
				}
				if (line.StartsWith("resource "))
				{
					resource.Properties[(int)enmDefaultResourceProperties.RESNAME] = line.Substring(9).Trim();
					continue;
				}
				string[] fields = line.Split('\t');
				if (fields.Length != 10)
				{
					throw new FormatException("not a dialog line: " + line);
				}
				Token token = new Token();
				enmTokenProperties[] props = { enmTokenProperties.ID, enmTokenProperties.CLASS, enmTokenProperties.CTL_X, enmTokenProperties.CTL_Y,
					enmTokenProperties.CTL_CX, enmTokenProperties.CTL_CY, enmTokenProperties.CTL_OPTIMAL_CX, enmTokenProperties.CTL_OPTIMAL_CY };
				for (int i = 0; i < props.Length; i++)
				{
					int number;
					if (fields[i] != "-")
					{
						object value = i == 1 || !int.TryParse(fields[i], out number) ? (object)fields[i] : number;
						token.Source[(int)props[i]] = value;
						token.Target[(int)props[i]] = value;
					}
				}
				token.Source[(int)enmTokenProperties.TEXT] = Unescape(fields[8]);
				token.Target[(int)enmTokenProperties.TEXT] = Unescape(fields[9]);
				resource.Tokens.Add(token);
			}
			return resource;
		}

		static short Lcid(string text)
		{
			return text.StartsWith("0x") ? short.Parse(text.Substring(2), NumberStyles.HexNumber) : short.Parse(text);
		}

		/// <summary>
		/// A project of one list from English to German, with no translations: what a command runs
		/// on when it is given no project file.
		/// </summary>
		public static ProjectFile Default()
		{
			ProjectFile project = new ProjectFile();
			project.Lists.Add(new StringList(1, 1033, 1031));
			project.Lists[0].SetCodePages(project.SourceCodePage, project.TargetCodePage);
			return project;
		}

		/// <summary>
		/// Escapes as Unescape reads them, and \xNN for the other control characters.
		/// </summary>
		public static string Escape(string text)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in text)
			{
				sb.Append(c == '\\' ? "\\\\" : c == '\t' ? "\\t" : c == '\r' ? "\\r" : c == '\n' ? "\\n" : c < ' ' ? string.Format("\\x{0:x2}", (int)c) : c.ToString());
			}
			return sb.ToString();
		}

		public static string Unescape(string text)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < text.Length; i++)
			{
				if (text[i] == '\\' && i + 1 < text.Length)
				{
					char c = text[++i];
					if (c == 'x' && i + 2 < text.Length)
					{
						sb.Append((char)Convert.ToInt32(text.Substring(i + 1, 2), 16));
						i += 2;
						continue;
					}
					sb.Append(c == 't' ? '\t' : c == 'r' ? '\r' : c == 'n' ? '\n' : c);
				}
				else
				{
					sb.Append(text[i]);
				}
			}
			return sb.ToString();
		}
	}
}
