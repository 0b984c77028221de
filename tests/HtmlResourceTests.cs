/*
 * Checks the parser's embedded-resource, display and settings paths through the host. Run sets an
 * edition the parser accepts and fails the test on a nonzero exit code. Its data folder is where
 * the settings dialog's choice is kept, so runs that share a folder see that choice.
 */
using System.IO;
using System.Linq;
using QuarovioHost;
using Xunit;

namespace Tests
{
	public class HtmlResourceTests
	{
		const string Page = "<html>\n<head><title>Sample page</title></head>\n<body><p>Line one\n   line two</p></body>\n</html>\n";

		static string Run(HostRunner runner, string data, params string[] args)
		{
			runner.Edition = 2;
			int rc;
			string output = Host.Run(runner, data, out rc, args);
			Assert.Equal(0, rc);
			return output;
		}

		static string Run(params string[] args)
		{
			return Run(HostRunner.Create(), Host.TempFolder(), args);
		}

		static string[] TempFiles()
		{
			// Lists the tmp* files in the system temp folder; comparing the lists before and after
			// shows that the temporary copies were removed.
			return Directory.GetFiles(Path.GetTempPath(), "tmp*").ToArray();
		}

		[Fact]
		public void AnEmbeddedHtmlResourceGivesTokensAndComesBackTranslated()
		{
			string folder = Host.TempFolder();
			string page = Host.TempFile("page.htm", Page);
			string project = Host.TempFile("project.txt", "list 1033 1031\nSample page\tBeispielseite\n");
			string[] before = TempFiles();
			// The resource type is given as 23 here and as the name HTML below, and both are
			// accepted.
			string output = Run("rsc", Host.AddIn("DnHtmlParser"), "23", page, project);
			// The line break and indent inside the paragraph collapse into one space.
			Assert.Contains("RscCheckType: 0x00000000\nRscScan: 0x00000000\nresource 23/page.htm: 2 tokens\n  token 0: Sample page\n  token 1: Line one line two\n", output);
			Assert.Contains("    info type 0, data ", output);
			// The resource data is handed over as a temporary copy the size of the page, one byte
			// per character.
			Assert.Contains("(temporary: " + Page.Length + " bytes)", output);

			string translated = Path.Combine(folder, "translated.htm");
			output = Run("rsc", Host.AddIn("DnHtmlParser"), "HTML", page, project, translated);
			Assert.Contains("  token 0: Sample page\n    -> Beispielseite\n", output);
			// The written page has the whitespace collapsed too, although that text has no
			// translation.
			Assert.Equal(Page.Replace("Sample page", "Beispielseite").Replace("Line one\n   line two", "Line one line two"), File.ReadAllText(translated));
			Assert.Equal(before, TempFiles());
		}

		[Fact]
		public void OtherResourceTypesAndDataThatIsNoMarkupAreRefused()
		{
			// Type 10 is refused, and so is HTML data that does not begin with markup; the command
			// still exits with 0.
			Assert.Contains("RscCheckType: 0x800400A0\nExit: 0", Run("rsc", Host.AddIn("DnHtmlParser"), "10", Host.TempFile("page.htm", Page)));
			Assert.Contains("RscCheckType: 0x800400A0\nExit: 0", Run("rsc", Host.AddIn("DnHtmlParser"), "HTML", Host.TempFile("page.htm", "  text <p>")));
		}

		[Fact]
		public void AScannedFileHasThreeDisplaysThatGiveTheStoredSource()
		{
			string page = Host.TempFile("page.htm", Page);
			string output = Run("parse", Host.AddIn("DnHtmlParser"), "SCAN_SOURCE", page);
			// The displays are listed as 2, 1, 3, and each points at the scanned page's path.
			Assert.Contains("GetResourceDisplays: 0\n"
				+ "  display 2 \"\u7ffb\u8bd1\": type 0x0002 (RDT_CUSTOM_EDITOR), flags 0x0002 (RDF_TRANSLATION_LIST)\n    info type 0, data " + page + "\n"
				+ "  display 1 \"\u6e90\u6587\": type 0x0002 (RDT_CUSTOM_EDITOR), flags 0x0007 (RDF_SOURCE_LIST | RDF_TRANSLATION_LIST | RDF_USE_SOURCE_DATA)\n    info type 0, data " + page + "\n"
				+ "  display 3 \"\u6765\u6e90\u6587\u672c\": type 0x20003 (RDT_CUSTOM_CONTROLS | RDT_CUSTOM_EDITOR | RDT_USE_STANDARD_HTML), flags 0x0006 (RDF_TRANSLATION_LIST | RDF_USE_SOURCE_DATA)\n    info type 0, data " + page + "\n", output);
		}

		[Fact]
		public void TheSettingsDialogKeepsTheWhitespaceChoiceOnOkOnly()
		{
			string data = Host.TempFolder();
			string page = Host.TempFile("page.htm", Page);
			Assert.Contains("  token 1: Line one line two\n", Run(HostRunner.Create(), data, "parse", Host.AddIn("DnHtmlParser"), "SCAN_SOURCE", page));

			HostRunner runner = HostRunner.Create();
			// With Cancel, a scan in the same data folder still collapses whitespace.
			DialogAnswer.Start(runner, "btnCancel", "chkRemoveWhitespace", false);
			Run(runner, data, "setup", Host.AddIn("DnHtmlParser"));
			Assert.Contains("  token 1: Line one line two\n", Run(HostRunner.Create(), data, "parse", Host.AddIn("DnHtmlParser"), "SCAN_SOURCE", page));

			runner = HostRunner.Create();
			// OK stores the cleared checkbox, so the next scan in the same data folder keeps the
			// line break, printed as \n.
			DialogAnswer.Start(runner, "btnOk", "chkRemoveWhitespace", false);
			Run(runner, data, "setup", Host.AddIn("DnHtmlParser"));
			Assert.Contains("  token 1: Line one\\n   line two\n", Run(HostRunner.Create(), data, "parse", Host.AddIn("DnHtmlParser"), "SCAN_SOURCE", page));
		}
	}
}
