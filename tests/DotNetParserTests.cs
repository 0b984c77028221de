/*
 * Drives the DNParser add-in through the host's parse command and checks both the printed output
 * and the files that generating targets writes. Parse runs one action and requires exit code 0.
 * Tests that need translations or a target path pass a project file made by Host.TempFile, whose
 * targetfile line names the output. Library builds a class library with two embedded resource
 * tables. Call invokes a Module1 method directly and turns a thrown exception into its type name.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using Xunit;

namespace Tests
{
	public class DotNetParserTests
	{
		/// <summary>
		/// One list from 1033 to 1031 with one token; the tab splits source from translation, as
		/// ProjectFile.Read expects. Tests put a targetfile line in front.
		/// </summary>
		const string Translations = "list 1033 1031\nHello world\tHallo Welt\n";

		/// <summary>
		/// Without a project the host uses ProjectFile.Default, which has no translations. Exit
		/// code 0 only means Load succeeded and Exit returned 0; ParseFile's own result shows only
		/// in the printed line.
		/// </summary>
		static string Parse(string action, string file, string project = null)
		{
			int rc;
			string output = project == null ? Host.Run(out rc, "parse", Host.AddIn("DNParser"), action, file)
				: Host.Run(out rc, "parse", Host.AddIn("DNParser"), action, file, project);
			Assert.Equal(0, rc);
			return output;
		}

		/// <summary>
		/// A class library holding Lib.Strings.resources and Lib.Form1.resources.
		/// </summary>
		static string Library(string folder)
		{
			string strings = ResourceFiles.Resources(folder);
			string form = Path.Combine(folder, "Lib.Form1.resources");
			// The renamed file gives the resource its name, printed later as Lib.Strings.
			File.Move(strings, Path.Combine(folder, "Lib.Strings.resources"));
			using (ResourceWriter writer = new ResourceWriter(form))
			{
				writer.AddResource("Title", "Options");
				// The int 42 lets the generate-target test check that a non-string entry reaches
				// the satellite assembly unchanged.
				writer.AddResource("Size", 42);
			}
			return ResourceFiles.Library(folder, "Lib", new[] { Path.Combine(folder, "Lib.Strings.resources"), form });
		}

		static object Call(string name, string argument)
		{
			try
			{
				// Reflection wraps whatever the method throws in a TargetInvocationException,
				// hence the catch.
				return Assembly.LoadFrom(Host.AddIn("DNParser")).GetType("Module1").GetMethod(name).Invoke(null, new object[] { argument });
			}
			catch (TargetInvocationException e)
			{
				// The type name makes a failure comparable with Assert.Equal, as the Makefile case
				// does.
				return e.InnerException.GetType().Name;
			}
		}

		[Fact]
		public void CheckFileTakesAssembliesResxAndResourcesAndNothingElse()
		{
			string folder = Host.TempFolder();
			Assert.Contains("ParseFile CHECK_FILE: 0x00000000", Parse("CHECK_FILE", Library(folder)));
			Assert.Contains("ParseFile CHECK_FILE: 0x00000000", Parse("CHECK_FILE", ResourceFiles.ResX(Host.TempFolder())));
			Assert.Contains("ParseFile CHECK_FILE: 0x00000000", Parse("CHECK_FILE", ResourceFiles.Resources(Host.TempFolder())));
			// 0x800400AC is only compared, and the host still exits with 0 for these files.
			Assert.Contains("ParseFile CHECK_FILE: 0x800400AC", Parse("CHECK_FILE", Host.TempFile("notes.txt", "text")));
			Assert.Contains("ParseFile CHECK_FILE: 0x800400AC", Parse("CHECK_FILE", Host.TempFile("broken.dll", "no assembly")));
			Assert.Contains("ParseFile CHECK_FILE: 0x800400AC", Parse("CHECK_FILE", ResourceFiles.Library(Host.TempFolder(), "Empty", new string[0])));
		}

		[Fact]
		public void AMissingReferencedAssemblyIsReportedByNameAndTheFileStillChecks()
		{
			string folder = Host.TempFolder();
			string missing = ResourceFiles.Library(folder, "Missing", new string[0]);
			string library = ResourceFiles.Library(folder, "Lib2", new[] { ResourceFiles.Resources(folder) }, missing);
			// Deleting the referenced library leaves the reference unresolvable, so the parser
			// must log it by name yet still accept the file.
			File.Delete(missing);
			string output = Parse("CHECK_FILE", library);
			Assert.Contains("log PAILOG_ERROR: The referenced assembly Missing, Version=", output);
			Assert.Contains("ParseFile CHECK_FILE: 0x00000000", output);
		}

		[Fact]
		public void ListContentListsTheResourcesOfAnAssembly()
		{
			string output = Parse("LIST_CONTENT", Library(Host.TempFolder()));
			Assert.Contains("resource resources/Lib.Strings (language 0)\n", output);
			Assert.Contains("resource resources/Lib.Form1 (language 0)\n", output);
			// LIST_CONTENT names the resources but hands over no tokens.
			Assert.Contains("resource resources/Lib.Strings: 0 tokens\n", output);
		}

		[Fact]
		public void ScanSourceHandsOneTokenPerStringWithItsKey()
		{
			string output = Parse("SCAN_SOURCE", ResourceFiles.ResX(Host.TempFolder()));
			// The printed key is the token's INDEX property, else its EXTID.
			Assert.Contains("resource resx/Strings: 2 tokens\n  token Bye: Good bye\n  token Hello: Hello world\n", output);
		}

		[Fact]
		public void GenerateTargetWritesASatelliteAssemblyThatTheResourceManagerLoads()
		{
			string folder = Host.TempFolder();
			string library = Library(folder);
			string satellite = Path.Combine(folder, "de-DE", "Lib.resources.dll");
			// With GENERATE_TARGET the host hands the parser project.Translate and prints each
			// target text after an arrow; the de-DE subfolder is where ResourceManager probes for
			// German satellites.
			string output = Parse("GENERATE_TARGET", library, Host.TempFile("project.txt", "targetfile " + satellite + "\n" + Translations));
			Assert.Contains("  token Hello: Hello world\n    -> Hallo Welt\n", output);
			ResourceManager manager = new ResourceManager("Lib.Strings", Assembly.LoadFrom(library));
			CultureInfo german = new CultureInfo("de-DE");
			// tryParents false makes the set come from the de-DE satellite itself, not from a
			// fallback.
			ResourceSet set = manager.GetResourceSet(german, true, false);
			Assert.Equal("Hallo Welt", set.GetString("Hello"));
			// An untranslated string keeps its source text, and the bitmap stays a bitmap.
			Assert.Equal("Good bye", set.GetString("Bye"));
			Assert.IsType<System.Drawing.Bitmap>(set.GetObject("Picture"));
			Assert.Equal(42, new ResourceManager("Lib.Form1", Assembly.LoadFrom(library)).GetResourceSet(german, true, false).GetObject("Size"));
		}

		[Fact]
		public void GenerateTargetWritesResxAndResourcesOfTheSameKindAndScanTargetReadsThemBack()
		{
			string folder = Host.TempFolder();
			string resx = Path.Combine(folder, "Strings.de.resx");
			Parse("GENERATE_TARGET", ResourceFiles.ResX(folder), Host.TempFile("project.txt", "targetfile " + resx + "\n" + Translations));
			ResXResourceReader reader = new ResXResourceReader(resx);
			// With data nodes each value must be resolved explicitly; Widget's value is never
			// resolved, and only its key is checked.
			reader.UseResXDataNodes = true;
			Hashtable values = new Hashtable();
			IDictionaryEnumerator en = reader.GetEnumerator();
			while (en.MoveNext())
				values[en.Key] = en.Key.Equals("Widget") ? "blob" : ((ResXDataNode)en.Value).GetValue((System.ComponentModel.Design.ITypeResolutionService)null);
			// SortedList orders the keys, so the check does not depend on the order the writer
			// used.
			Assert.Equal(new[] { "Bye", "Hello", "Picture", "Widget" }, new SortedList(values).Keys);
			Assert.Equal("Hallo Welt", values["Hello"]);
			string output = Parse("SCAN_TARGET", Path.Combine(folder, "Strings.resx"), Host.TempFile("project.txt", "targetfile " + resx + "\n" + Translations));
			Assert.Contains("resource resx/Strings (language 1031)\n", output);
			Assert.Contains("  token Hello: Hallo Welt\n", output);

			string resources = Path.Combine(folder, "Strings.de.resources");
			Parse("GENERATE_TARGET", ResourceFiles.Resources(folder), Host.TempFile("project.txt", "targetfile " + resources + "\n" + Translations));
			using (ResourceReader written = new ResourceReader(resources))
			{
				string typeName;
				byte[] data;
				written.GetResourceData("Widget", out typeName, out data);
				// Everything from the first comma onward is cut off, so the check ignores which
				// assembly holds Widget.
				Assert.Equal(typeof(Widget).FullName, typeName.Substring(0, typeName.IndexOf(',')));
			}
			Assert.Contains("  token Hello: Hallo Welt\n", Parse("SCAN_TARGET", Path.Combine(folder, "Strings.resources"), Host.TempFile("project.txt", "targetfile " + resources + "\n" + Translations)));
		}

		[Fact]
		public void FileNamesGiveLanguageResourceNameAndType()
		{
			// A de-DE suffix gives 1031 and a neutral de gives 7. No suffix, or a file named just
			// de.resx, gives 0.
			Assert.Equal(1031, Call("GetLangID", "Form1.de-DE.resx"));
			Assert.Equal(7, Call("GetLangID", @"C:\app\Lib.Strings.de.resources"));
			Assert.Equal(0, Call("GetLangID", "Lib.Strings.resources"));
			Assert.Equal(0, Call("GetLangID", "de.resx"));
			// GetResName drops folder, culture and extension. GetResType returns the extension,
			// and a name without one throws ParseException.
			Assert.Equal("Form1", Call("GetResName", "/src/app/Form1.de-DE.resx"));
			Assert.Equal("Lib.Strings", Call("GetResName", @"C:\app\Lib.Strings.resources"));
			Assert.Equal("resx", Call("GetResType", "/src/app/Form1.de-DE.resx"));
			Assert.Equal("ParseException", Call("GetResType", "Makefile"));
		}
	}
}
