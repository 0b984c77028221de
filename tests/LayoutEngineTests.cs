using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Xml;
using QuarovioHost;
using Xunit;

namespace Tests
{
	public class LayoutEngineTests
	{
		// A dialog whose German texts need more room: a check box inside a group box, a label
		// and an edit side by side on one row, a button beside the group, and a label without
		// optimal size.
		const string Dialog = "resource IDD_OPTIONS\n"
			+ "100\tDIALOG\t0\t0\t200\t120\t200\t120\tOptions\tOptionen\n"
			+ "1\tBUTTON\t10\t10\t120\t60\t120\t60\tGroup\tGruppe\n"
			+ "2\tBUTTON\t20\t25\t80\t14\t150\t14\tCheck\tBitte hier ankreuzen\n"
			+ "3\tSTATIC\t10\t80\t50\t12\t70\t12\tName:\tBenutzername:\n"
			+ "4\tEDIT\t65\t80\t100\t12\t100\t12\t\t\n"
			+ "5\tBUTTON\t140\t10\t50\t14\t50\t14\tOK\tOK\n"
			+ "6\tSTATIC\t10\t100\t50\t12\t-\t-\tfree\tfrei\n";

		/// <summary>
		/// The geometry that the host printed after the optimization, by token id.
		/// </summary>
		static Dictionary<int, Rectangle> After(string output)
		{
			var boxes = new Dictionary<int, Rectangle>();
			string after = output.Substring(output.IndexOf("after:"));
			foreach (Match m in Regex.Matches(after, @"  (\d+) \w+ "".*"": (\d+),(\d+) (\d+)x(\d+)"))
			{
				boxes[int.Parse(m.Groups[1].Value)] = new Rectangle(int.Parse(m.Groups[2].Value), int.Parse(m.Groups[3].Value), int.Parse(m.Groups[4].Value), int.Parse(m.Groups[5].Value));
			}
			return boxes;
		}

		[Fact]
		public void OptimizeLayoutGrowsControlsToTheirOptimalSizeWithoutOverlaps()
		{
			int rc;
			string output = Host.Run(out rc, "layout", Host.AddIn("DnLayoutEngine"), Host.TempFile("dialog.txt", Dialog));
			Assert.Equal(0, rc);
			Assert.Contains("TT_OPTIMIZELAYOUT: Optimize Layout...", output);
			var box = After(output);
			Assert.Equal(150, box[2].Width);
			Assert.Equal(70, box[3].Width);
			Assert.True(box[1].Contains(box[2]) && box[1].Width > 120);
			Assert.True(box[4].Left >= box[3].Right + 3);
			Assert.True(box[5].Left >= box[1].Right + 3);
			Assert.True(box[100].Width > 200 && box[100].Width >= box[5].Right);
			Assert.Equal(new Rectangle(10, 100, 50, 12), box[6]);
			Assert.Contains("6 STATIC \"frei\": 10,100 50x12\n", output.Substring(output.IndexOf("after:")));
		}

		[Fact]
		public void SetupKeepsChangedOptionsOnOkOnlyAndTheNextOptimizeUsesThem()
		{
			string data = Host.TempFolder();
			string dialog = Host.TempFile("dialog.txt", Dialog);
			int rc;
			HostRunner runner = HostRunner.Create();
			DialogAnswer.Start(runner, "OK", "Minimal space:", 10, "Stretch common edges", false);
			Host.Run(runner, data, out rc, "setup", Host.AddIn("DnLayoutEngine"));
			Assert.Equal(0, rc);
			// The label and the edit were 5 apart: with a minimal space of 10 they keep those 5.
			Assert.Equal(85, After(Host.Run(HostRunner.Create(), data, out rc, "layout", Host.AddIn("DnLayoutEngine"), dialog))[4].Left);

			runner = HostRunner.Create();
			DialogAnswer.Start(runner, "Cancel", "Minimal space:", 0);
			Host.Run(runner, data, out rc, "setup", Host.AddIn("DnLayoutEngine"));
			Assert.Equal(85, After(Host.Run(HostRunner.Create(), data, out rc, "layout", Host.AddIn("DnLayoutEngine"), dialog))[4].Left);
		}

		static string Lpx(params string[] tokens)
		{
			string xml = "<lpx><file><resource>";
			foreach (string token in tokens)
			{
				string[] f = token.Split(' ');
				xml += "<token id=\"" + f[0] + "\" parentid=\"" + f[1] + "\"><target><layout position=\"" + f[2] + "\" size=\"" + f[3] + "\" optimalsize=\"" + f[4] + "\"/></target></token>";
			}
			return xml + "</resource></file></lpx>";
		}

		static Dictionary<string, string> Optimize(bool allowSmaller, int unusedAreaGrowth, bool stretchOverlapped, bool stretchCommonEdges, int childTolerance, int minimalSpace, string lpx)
		{
			AutoLayoutLib.AutoLayoutLib.AllowSmaller = allowSmaller;
			AutoLayoutLib.AutoLayoutLib.UnusedAreaGrowth = unusedAreaGrowth;
			AutoLayoutLib.AutoLayoutLib.StretchOverlapped = stretchOverlapped;
			AutoLayoutLib.AutoLayoutLib.StretchCommonEdges = stretchCommonEdges;
			AutoLayoutLib.AutoLayoutLib.ChildTolerance = childTolerance;
			AutoLayoutLib.AutoLayoutLib.MinimalSpace = minimalSpace;
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(AutoLayoutLib.AutoLayoutLib.Optimize(lpx));
			var result = new Dictionary<string, string>();
			foreach (XmlElement token in doc.SelectNodes("//token"))
			{
				XmlElement layout = (XmlElement)token.SelectSingleNode("modified/layout");
				result[token.GetAttribute("id")] = layout.GetAttribute("position") + " " + layout.GetAttribute("size");
			}
			return result;
		}

		[Fact]
		public void OptimizerShrinksOnlyWhenAllowedAndKeepsSharedEdgesOnlyWhenAsked()
		{
			string lpx = Lpx("0 -1 0,0 100,100 100,100", "1 0 10,10 60,10 40,10", "2 0 10,30 50,10 65,10");
			Assert.Equal("10,10 60,10", Optimize(false, 30, true, false, 3, 3, lpx)["1"]);
			Assert.Equal("10,10 40,10", Optimize(true, 30, true, false, 3, 3, lpx)["1"]);
			lpx = Lpx("0 -1 0,0 100,100 100,100", "1 0 10,10 60,10 60,10", "2 0 10,30 60,10 70,10");
			Assert.Equal("10,10 60,10", Optimize(false, 30, true, false, 3, 3, lpx)["1"]);
			Assert.Equal("10,10 70,10", Optimize(false, 30, true, true, 3, 3, lpx)["1"]);
		}

		[Fact]
		public void OptimizerStretchesContainersRoundWhatTheyHeldWithinTheTolerance()
		{
			// The second child sticks out of the group by 2: held with a tolerance of 3, not of 1.
			string lpx = Lpx("0 -1 0,0 200,200 200,200", "1 0 10,10 100,50 100,50", "2 1 20,20 60,10 90,10", "3 1 20,40 92,10 92,10");
			var result = Optimize(false, 30, true, true, 3, 3, lpx);
			Assert.Equal("10,10 130,50", result["1"]);
			Assert.Equal("10,10 100,50", Optimize(false, 30, false, true, 3, 3, lpx)["1"]);
			lpx = Lpx("0 -1 0,0 200,200 200,200", "1 0 10,10 100,50 100,50", "3 1 20,40 92,10 96,10");
			Assert.Equal("10,10 104,50", Optimize(false, 30, true, true, 3, 3, lpx)["1"]);
			Assert.Equal("10,10 100,50", Optimize(false, 30, true, true, 1, 3, lpx)["1"]);
		}

		[Fact]
		public void OptimizerPushesNeighboursKeepingMinimalSpaceAndGrowsTheDialogIntoUnusedArea()
		{
			// Two controls 10 apart on one row; the first grows by 20.
			string lpx = Lpx("0 -1 0,0 100,40 100,40", "1 0 10,10 30,10 50,10", "2 0 50,10 30,10 30,10");
			var result = Optimize(false, 50, true, true, 3, 4, lpx);
			Assert.Equal("64,10 30,10", result["2"]);
			// The content's right edge moves from 80 to 94; of the margin of 20 the controls may take
			// half, so the dialog keeps 10 and grows to 104.
			Assert.Equal("0,0 104,40", result["0"]);
			Assert.Equal("0,0 114,40", Optimize(false, 0, true, true, 3, 4, lpx)["0"]);
			Assert.Equal("0,0 100,40", Optimize(false, 100, true, true, 3, 4, lpx)["0"]);
		}
	}
}
