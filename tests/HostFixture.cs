using System;
using System.IO;
using QuarovioHost;

namespace Tests
{
	/// <summary>
	/// Runs the host stand-in's commands as its start command does, each in a new "DefaultDomain".
	/// </summary>
	static class Host
	{
		public static readonly string Bin = Path.GetDirectoryName(typeof(HostRunner).Assembly.Location);

		static Host()
		{
			Environment.SetEnvironmentVariable("QUAROVIO_HOST_DATA", TempFolder());
		}

		public static string Run(out int rc, params string[] args)
		{
			StringWriter output = new StringWriter();
			rc = HostRunner.Create().Run(output, args);
			return output.ToString();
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
	}
}
