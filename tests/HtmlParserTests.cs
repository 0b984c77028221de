/*
 * Runs the DnHtmlParser add-in through the host's parse, tag, untag and commontags commands, and
 * calls its Tagging, Parsing and EntityConverter helpers directly. Page packs the cases the parser
 * must handle: a meta charset, a content-language meta, a script containing a less-than sign, an
 * entity and a pre block. Most tests check the host's printed log, which records each call's
 * return code and the tokens of each resource.
 */
using System.IO;
using System.Linq;
using System.Text;
using DnHtmlParser;
using MelneZo;
using QuarovioHost;
using Xunit;

namespace Tests
{
	public class HtmlParserTests
	{
		/// <summary>
		/// The lang attribute and the content-language meta both say en, and only the meta is
		/// expected to change in the generated target.
		/// </summary>
		const string Page = "<html lang=\"en\">\n<head>\n"
			+ "<meta http-equiv=\"Content-Type\" content=\"text/html; charset=windows-1252\">\n"
			+ "<meta http-equiv=\"content-language\" content=\"en\">\n"
			+ "<title>Sample page</title>\n"
			+ "<script type=\"text/javascript\">\nif (a < b) { go(); }\n</script>\n"
			+ "</head>\n<body>\n<h1>Welcome to <b>our</b> site</h1>\n"
			+ "<p>Caf&eacute; and <i>fresh</i> coffee.</p>\n"
			+ "<pre>  keep   this</pre>\n<p>Omega</p>\n</body>\n</html>\n";

		/// <summary>
		/// Omega's translation starts with a Greek capital omega, which code page 1252 cannot
		/// encode.
		/// </summary>
		const string Project = "sourcecodepage 1252\ntargetcodepage 1252\nlist 1033 1031\n"
			+ "Welcome to <b>our</b> site\tWillkommen auf <b>unserer</b> Seite\nSample page\tBeispielseite\nOmega\t\u03a9mega\n";

		/// <summary>
		/// Runs a host command with an edition that the parser accepts, as a test's own call.
		/// </summary>
		static string Run(out int rc, params string[] args)
		{
			HostRunner runner = HostRunner.Create();
			runner.Edition = 2;
			return Host.Run(runner, Host.TempFolder(), out rc, args);
		}

		static string Parse(string action, string file, string project = null)
		{
			int rc;
			// The project argument is passed only when one is given.
			string output = project == null ? Run(out rc, "parse", Host.AddIn("DnHtmlParser"), action, file)
				: Run(out rc, "parse", Host.AddIn("DnHtmlParser"), action, file, project);
			Assert.Equal(0, rc);
			return output;
		}

		[Fact]
		public void InitializeRefusesTheSponsoredEdition()
		{
			int rc;
			// Host.Run leaves the edition at its default, which Initialize refuses; ParseFile is
			// then never called and the command fails.
			string output = Host.Run(out rc, "parse", Host.AddIn("DnHtmlParser"), "CHECK_FILE", Host.TempFile("page.htm", Page));
			Assert.Contains("Initialize: -2147221384\n", output);
			Assert.DoesNotContain("ParseFile", output);
			Assert.NotEqual(0, rc);
		}

		[Fact]
		public void CheckFileGoesByTheExtension()
		{
			// The extension decides, in upper case too: a .HTML file without markup and a .txt
			// file with markup get different results.
			Assert.Contains("ParseFile CHECK_FILE: 0x800400AA", Parse("CHECK_FILE", Host.TempFile("page.HTML", "no markup")));
			Assert.Contains("ParseFile CHECK_FILE: 0x800400AC", Parse("CHECK_FILE", Host.TempFile("page.txt", Page)));
		}

		[Fact]
		public void ListContentRegistersTheDocument()
		{
			string output = Parse("LIST_CONTENT", Host.TempFile("page.htm", Page));
			// Listing registers the document resource with the source language but gives it no
			// tokens.
			Assert.Contains("resource Html.Document/doc (language 1033)\nParseFile LIST_CONTENT: 0x00000000\nresource Html.Document/doc: 0 tokens\n", output);
		}

		[Fact]
		public void ScanSourceHandsOneTokenPerTextSegmentAndTheScriptsApart()
		{
			string file = Host.TempFile("page.htm", Page);
			string output = Parse("SCAN_SOURCE", file);
			Assert.Contains("stored file file: " + file, output);
			// The script body goes into its own internal resource rather than into tokens.
			Assert.Contains("internal resource JavaScript/Script.1: \nif (a < b) { go(); }\n\nParseFile", output);
			// The title is token 0 and the tokens run 0, 2, 3, 4, 5. Inline tags stay inside a
			// token as markers, &eacute; becomes é and the pre text keeps its spaces.
			Assert.Contains("resource Html.Document/doc: 5 tokens\n"
				+ "  token 0: Sample page\n"
				+ "  token 2: Welcome to \\x02s0100cb>\\x04x:=<b\\x04x:=>\\x03our\\x02e0000n<b\\x04x:=</b\\x04x:=>\\x03 site\n"
				+ "  token 3: Caf\u00e9 and \\x02s0100ci>\\x04x:=<i\\x04x:=>\\x03fresh\\x02e0000n<i\\x04x:=</i\\x04x:=>\\x03 coffee.\n"
				+ "  token 4:   keep   this\n  token 5: Omega\n", output);
			// Scanning leaves no extra files beside the page.
			Assert.Equal(new[] { "page.htm" }, Directory.GetFiles(Path.GetDirectoryName(file)).Select(Path.GetFileName));

			output = Parse("SCAN_SOURCE", Path.Combine(Path.GetDirectoryName(file), "missing.htm"));
			Assert.Contains("ParseFile SCAN_SOURCE: 0x8004012D\nGetErrorText: 0\n  The source file could not be found at the given location.\n", output);
		}

		[Fact]
		public void ScanSourceTakesTheMetaCharsetOrElseTheDefault()
		{
			string file = Path.Combine(Host.TempFolder(), "utf8.htm");
			// Both the byte order mark and the unquoted meta name UTF-8; &#128512; becomes
			// U+1F600, while the bare &#; stays.
			File.WriteAllText(file, "<html>\n<head><meta http-equiv=Content-Type content=text/html;charset=utf-8></head>\n<body><p>Gr\u00fc\u00dfe &#; &#128512;</p></body></html>", new UTF8Encoding(true));
			Assert.Contains("  token 0: Gr\u00fc\u00dfe &#; \U0001F600\n", Parse("SCAN_SOURCE", file));
			// TempFile writes UTF-8, and an unknown charset falls back to a default that reads
			// byte by byte, so ü's two bytes show as Ã and ¼, as Windows-1252 decodes them.
			file = Host.TempFile("unknown.htm", "<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=no-such-set\"></head><body><p>Gr\u00fc\u00dfe</p></body></html>");
			Assert.Contains("  token 0: Gr\u00c3\u00bc\u00c3\u0178e\n", Parse("SCAN_SOURCE", file));
			// hz-gb-2312 leads to the same fallback as an unknown name.
			file = Host.TempFile("nodata.htm", "<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=hz-gb-2312\"></head><body><p>Gr\u00fc\u00dfe</p></body></html>");
			Assert.Contains("  token 0: Gr\u00c3\u00bc\u00c3\u0178e\n", Parse("SCAN_SOURCE", file));
		}

		[Fact]
		public void GenerateTargetWritesTheTranslatedPage()
		{
			string folder = Host.TempFolder();
			string target = Path.Combine(folder, "out.htm");
			string project = Host.TempFile("project.txt", Project + "targetfile " + target + "\n");
			string output = Parse("GENERATE_TARGET", Host.TempFile("page.htm", Page), project);
			Assert.Contains("    -> Willkommen auf <b>unserer</b> Seite\n", output);
			// Besides the translations, the charset name is rewritten as Windows-1252 and
			// content-language becomes de. Ω, missing from 1252, is written as &#937; (0x3A9), and
			// é, which 1252 has, replaces &eacute;.
			Assert.Equal(Page.Replace("charset=windows-1252", "charset=Windows-1252").Replace("content=\"en\"", "content=\"de\"")
				.Replace("Sample page", "Beispielseite").Replace("Welcome to <b>our</b> site", "Willkommen auf <b>unserer</b> Seite")
				.Replace("<p>Omega", "<p>&#937;mega").Replace("&eacute;", "\u00e9"), File.ReadAllText(target, Encoding.GetEncoding(1252)));

			// Scanning the target turns &#937; back into Ω.
			output = Parse("SCAN_TARGET", target);
			Assert.Contains("  token 0: Beispielseite\n", output);
			Assert.Contains("  token 5: \u03a9mega\n", output);
			// A target folder that does not exist makes GENERATE_TARGET return a nonzero code,
			// while the command itself still exits with 0.
			Assert.Contains("ParseFile GENERATE_TARGET: 0x00000001\n", Parse("GENERATE_TARGET", Host.TempFile("page.htm", Page),
				Host.TempFile("project.txt", Project + "targetfile " + Path.Combine(folder, "missing", "out.htm") + "\n")));
		}

		[Fact]
		public void TagStringAndUntagStringRoundTripThroughTheHost()
		{
			const string text = "a > b <!-- c --> & d <input type=\"checkbox\" checked> <a href=\"x.htm\" title=\"y\">link</a>;&nbsp;c < e";
			int rc;
			string tagged = Run(out rc, "tag", Host.AddIn("DnHtmlParser"), "Edit", text);
			Assert.Contains("TagString: 0\n", tagged);
			// The result follows "result: ", eight characters long, and ends at the next line
			// break.
			tagged = tagged.Substring(tagged.IndexOf("result: ") + 8);
			tagged = tagged.Substring(0, tagged.IndexOf('\n'));
			// Text up to and including the comment passes through unmarked; the input tag is the
			// first element turned into a marker.
			Assert.StartsWith("a > b <!-- c --> & d \\x02s0100cinput>", tagged);
			string untagged = Run(out rc, "untag", Host.AddIn("DnHtmlParser"), "Edit", tagged);
			// Untagging restores the original text exactly.
			Assert.Contains("result: " + text + "\n", untagged);
		}

		[Fact]
		public void CommonTagsAreTheFiveKnownOnes()
		{
			int rc;
			string output = Run(out rc, "commontags", Host.AddIn("DnHtmlParser"));
			Assert.Contains("GetCommonTag 0: 0\n  \\x02p0000cI>\\x04x:<I>\\x03\n", output);
			// Indices 0 to 4 return 0 with a tag and index 5 returns 1, so there are five.
			Assert.Contains("GetCommonTag 4: 0\n  \\x02p0000cnbsp\\x04x:&nbsp;\\x03\nGetCommonTag 5: 1\n", output);
		}

		[Fact]
		public void TaggingKeepsAttributesAndPairsTagsForStatistics()
		{
			string tagged = Tagging.CreateTaggedString("<p><img src=\"x.png\" alt=\"Pic\" border> &lt;b&gt; &copy;</p>", enmTagReasons.Statistics);
			// For statistics, the alt text is split out as its own part inside the img marker,
			// &lt;b&gt; become plain angle brackets and the p tags are paired.
			Assert.Equal("\u0002x0000c\u0004x:\u0003\u0002s0101cp>\u0004x:=<p>\u0003\u0002p0200c<img>\u0004x:=<img src=\"x.png\" alt=\"\u0004e:=Pic\u0004x:=\" border>\u0003"
				+ " <b> \u0002p0300ccopy\u0004x:=&copy;\u0003\u0002e0001n<p\u0004x:=</p>\u0003", tagged);
			// Untagging for statistics leaves those brackets unescaped, while TransformTag escapes
			// them.
			Assert.Equal("<p><img src=\"x.png\" alt=\"Pic\" border> <b> &copy;</p>", Tagging.CreateUntaggedString(tagged, enmTagReasons.Statistics));
			Assert.Equal("&lt;b&gt; x", Tagging.CreateUntaggedString("<b> x", enmTagReasons.TransformTag));
			// An unquoted attribute value gains quotes.
			Assert.Contains("<td colspan=\"2\">", Tagging.CreateTaggedString("<td colspan=2>", enmTagReasons.Statistics));
		}

		[Fact]
		public void EntitiesBecomeCharactersAndCharactersTheTargetLacksBecomeEntities()
		{
			string text = "&eacute;&#65;&#x42;&#128512;&#;&#1114112;&nbsp;&#160;&euro;&#60; a & b";
			Parsing.EntitiesToString(ref text);
			// Named, decimal and hex references become characters, but &#; and &#1114112;
			// (0x110000, past U+10FFFF) stay. &nbsp; and &#160; both end up as &nbsp;, &euro;
			// stays and &#60; becomes &lt;.
			Assert.Equal("\u00e9AB\U0001F600&#;&#1114112;&nbsp;&nbsp;&euro;&lt; a & b", text);
			text = "\u00e9 \u03a9 \U0001F600 \u00a0?";
			new EntityConverter(Encoding.GetEncoding(1252)).ConvertText(ref text);
			// With 1252, é and U+00A0 are kept, while Ω and the emoji become decimal references,
			// the emoji as one reference for its surrogate pair.
			Assert.Equal("\u00e9 &#937; &#128512; \u00a0?", text);
			text = "\U0001F600 \u4e2d";
			new EntityConverter(Encoding.GetEncoding(54936)).ConvertText(ref text);
			// Code page 54936 can encode both characters, so nothing changes.
			Assert.Equal("\U0001F600 \u4e2d", text);
			text = "a\r\n   b \n c";
			Parsing.ClearWhitespace(ref text);
			// Each run of whitespace, line breaks included, becomes one space.
			Assert.Equal("a b c", text);
			text = "a \nb\nc";
			Parsing.ClearWhitespace(ref text);
			Assert.Equal("a b c", text);
		}
	}
}
