using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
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
	}
}
