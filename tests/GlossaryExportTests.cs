/*
 * Checks the glossary export add-in end to end through the host, then its StringContainer and
 * GlossaryCreator parts on their own. The container merges rows by source text and keeps one
 * column per language in order of first use. The creator writes those rows as tab-separated UTF-16
 * lines under a header of language ids.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using DnGloExport;
using Xunit;

namespace Tests
{
	public class GlossaryExportTests
	{
		static readonly CultureInfo English = CultureInfo.GetCultureInfo(1033);
		static readonly CultureInfo German = CultureInfo.GetCultureInfo(1031);
		static readonly CultureInfo French = CultureInfo.GetCultureInfo(1036);

		[Fact]
		public void ExportWritesOneGlossaryFileForAllListsThroughTheHost()
		{
			string folder = Host.TempFolder();
			string project = Path.Combine(folder, "project.txt");
			string glo = Path.Combine(folder, "out.glo");
			// Language ids may be decimal or hex. The line with an empty source is dropped, and
			// Only French has no German, so three items are exported.
			File.WriteAllText(project, "list 1033 0x0407\nHello\tHallo\n\t\nTab\\there\tZeile\\r\\nzwei\nOnly French\t\n"
				+ "list 1033 1036\nHello\tBonjour\nOnly French\tSeulement\n");
			int rc;
			string output = Host.Run(out rc, "export", Host.AddIn("DnGloExport"), project, glo);
			Assert.Equal(0, rc);
			Assert.Contains("Extension: glo", output);
			Assert.Contains("log PAILOG_INFO: Exported 3 Items to " + glo, output);
			byte[] bytes = File.ReadAllBytes(glo);
			// The file starts with the UTF-16 little-endian byte order mark.
			Assert.Equal(new byte[] { 0xFF, 0xFE }, bytes.Take(2).ToArray());
			// Each header field is the primary and sub language of an id: 1033 is 0x0409, giving 9
			// 1, 1031 gives 7 1 and 1036 gives 12 1. The columns run English, German, French in
			// order of first use.
			Assert.Equal("9 1\t7 1\t12 1\r\nHello\tHallo\tBonjour\r\nTab\\there\tZeile\\r\\nzwei\t\r\nOnly French\t\tSeulement\r\n",
				Encoding.Unicode.GetString(bytes, 2, bytes.Length - 2));
		}

		static string[][] Rows(StringContainer container)
		{
			// Each row is the source text followed by one translation per language.
			return container.Cast<string[]>().ToArray();
		}

		[Fact]
		public void ContainerMergesBySourcePadsColumnsAndKeepsFilledTranslations()
		{
			StringContainer container = new StringContainer(English);
			container.AddString("One", "Eins", German);
			container.AddString("Two", "Deux", French);
			// An empty translation does not replace the filled Eins.
			container.AddString("One", "", German);
			container.AddString("One", "Un", French);
			container.AddString("Two", "Zwei", German);
			container.AddString("Two", "", French);
			Assert.Equal(new[] { English, German, French }, container.GetLanguages());
			string[][] rows = Rows(container);
			Assert.Equal(2, rows.Length);
			Assert.Equal(new[] { "One", "Eins", "Un" }, rows[0]);
			Assert.Equal(new[] { "Two", "Zwei", "Deux" }, rows[1]);
			// Enumerating a second time yields the same rows.
			Assert.Equal(rows, Rows(container));
		}

		[Fact]
		public void ContainerPadsANewLanguageColumnForEarlierRows()
		{
			StringContainer container = new StringContainer(English);
			container.AddString("One", "Eins", German);
			container.AddString("Two", "Deux", French);
			string[][] rows = Rows(container);
			// One was added before French existed and still gets an empty French cell.
			Assert.Equal(new[] { "One", "Eins", "" }, rows[0]);
			Assert.Equal(new[] { "Two", "", "Deux" }, rows[1]);
		}

		[Fact]
		public void CreatorWritesLanguageIdsAndEscapesBreaksAndTabs()
		{
			string file = Path.Combine(Host.TempFolder(), "g.glo");
			// 0x0807 is primary language 7 with sublanguage 2, so its header field is 7 2.
			GlossaryCreator creator = new GlossaryCreator(file, new[] { English, CultureInfo.GetCultureInfo(0x0807) }, Encoding.Unicode);
			creator.WriteItem(new[] { "a\tb\r\nc", null });
			creator.Close();
			// Tab, CR and LF become \t, \r and \n, and the null cell is written empty.
			Assert.Equal("9 1\t7 2\r\na\\tb\\r\\nc\t\r\n", File.ReadAllText(file, Encoding.Unicode));
		}
	}
}
