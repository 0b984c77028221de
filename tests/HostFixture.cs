using System;
using System.IO;
using QuarovioHost;
using Xunit;

// The host's data folder is named by an environment variable of the process, and dialogs share
// one display: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Runs the host stand-in's commands as its start command does, each in a new "DefaultDomain".
	/// </summary>
	static class Host
	{
		public static readonly string Bin = Path.GetDirectoryName(typeof(HostRunner).Assembly.Location);

		public static string Run(out int rc, params string[] args)
		{
			return Run(HostRunner.Create(), TempFolder(), out rc, args);
		}

		/// <summary>
		/// Runs a command with the given runner and the host's data folder.
		/// </summary>
		public static string Run(HostRunner runner, string dataFolder, out int rc, params string[] args)
		{
			Environment.SetEnvironmentVariable("QUAROVIO_HOST_DATA", dataFolder);
			StringWriter output = new StringWriter();
			rc = runner.Run(output, args);
			return output.ToString().Replace("\r", "");
		}

		public static string AddIn(string name)
		{
			return Path.Combine(Bin, name + ".dll");
		}

		public static string TempFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "hosttests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		public static string TempFile(string name, string text)
		{
			string path = Path.Combine(TempFolder(), name);
			File.WriteAllText(path, text);
			return path;
		}
	}
}
