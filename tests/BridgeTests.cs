/*
 * Runs the host's init command on an add-in and checks the exact lines that loading, initializing
 * and exiting print.
 */
using Xunit;

namespace Tests
{
	public class BridgeTests
	{
		[Fact]
		public void InitLoadsAndInitializesAnAddInThroughTheBridge()
		{
			int rc;
			string output = Host.Run(out rc, "init", Host.AddIn("DnGloExport"));
			Assert.Equal(0, rc);
			Assert.Contains("LoadAddIn: 0\n", output);
			// Type 0x0003 holds both flag bits, so Names lists both members, joined by a bar.
			Assert.Contains("Initialize: 0\nName: {Name}\nInfoText: {Infotext}\nType: 0x0003 (PAITYPE_EXPORT | PAITYPE_IMPORT)\nReferFile: DnGloExport.dll\nExit: 0\n", output);
		}
	}
}
