/*
 * Exercises the resource-stream classes and the CSharpTools helpers against .resources and .resx
 * data built by ResourceFiles. The stream tests follow one path. They read every entry through
 * GetResourceEnumerator and check what failed to load. Then they write back through AddResource,
 * CopyUnknownBlobData and Close, and read the result with the framework's own readers. Other tests
 * check which values WriteDifference drops, which assemblies count as satellites and how framework
 * versions are named.
 */
using System.Collections;
using System.IO;
using System.Resources;
using ELNEMEX.DotNetSupport.ResourceStreams;
using ELNEMEX.DotNetSupport.Tools;
using Xunit;

namespace Tests
{
	public class DotNetSupportTests
	{
		/// <summary>
		/// Collects the stream's entries keyed by name; a repeated key would keep the last
		/// Resource.
		/// </summary>
		static Hashtable Entries(BaseResourceStream stream)
		{
			Hashtable entries = new Hashtable();
			IDictionaryEnumerator en = stream.GetResourceEnumerator();
			while (en.MoveNext())
			{
				entries[en.Key] = (Resource)en.Value;
			}
			return entries;
		}

		/// <summary>
		/// Writes every entry back with Hello translated, then carries the blobs over.
		/// </summary>
		static void Translate(BaseResourceStream stream, Hashtable entries)
		{
			// With WriteDifference on, a string whose new value equals its old one is left out, so
			// of the strings only Hello reaches the target.
			stream.WriteDifference = true;
			foreach (Resource resource in entries.Values)
			{
				if (resource.Value is string)
				{
					stream.AddResource(resource.Name, resource.Name == "Hello" ? "Hallo Welt" : (string)resource.Value, (string)resource.Value);
				}
				else if (resource.Value != null)
				{
					stream.AddResource(resource.Name, resource.Value, null);
				}
			}
			stream.CopyUnknownBlobData();
			stream.Close();
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void ResourceStreamReadsEveryEntryAndWritesTheChangesAndTheBlobs(bool useQUAROVIOReader)
		{
			MemoryStream target = new MemoryStream();
			ResourceStream stream;
			// The source file is closed as soon as the constructor returns, so the stream must
			// have read what it needs by then.
			using (FileStream source = File.OpenRead(ResourceFiles.Resources(Host.TempFolder())))
			{
				stream = new ResourceStream(source, target, useQUAROVIOReader);
			}
			Hashtable entries = Entries(stream);
			Assert.Equal(new[] { "Bye", "Hello", "Picture", "Widget" }, new SortedList(entries).Keys);
			Assert.Equal("Hello world", ((Resource)entries["Hello"]).Value);
			// Widget's value failed to load; the exception is kept on its Resource instead of
			// being thrown.
			Assert.NotNull(((Resource)entries["Widget"]).ResourceException);
			Hashtable missingTypes = null, missingFonts = null;
			string imageListError = null;
			// GetErrors fills the ref arguments, and the unloadable Widget shows up as the single
			// missing type.
			stream.GetErrors(ref missingTypes, ref missingFonts, ref imageListError);
			Assert.Single(missingTypes);
			Assert.Equal(new[] { "Widget" }, new SortedList(stream.GetBlobData()).Keys);

			Translate(stream, entries);
			// BytesWritten must equal what Close left in the target stream.
			Assert.Equal((int)target.ToArray().Length, stream.BytesWritten);
			ResourceReader written = new ResourceReader(new MemoryStream(target.ToArray()));
			string typeName, expectedType;
			byte[] data;
			written.GetResourceData("Widget", out typeName, out data);
			// Widget's raw bytes and type name arrive unchanged, as ResourceFiles.Unloadable
			// reports them.
			Assert.Equal(ResourceFiles.Unloadable(out expectedType), data);
			Assert.Equal(expectedType, typeName);
			Hashtable values = new Hashtable();
			IDictionaryEnumerator en = written.GetEnumerator();
			while (en.MoveNext())
			{
				// The ternary keeps en.Value from being read for Widget, whose value could not be
				// loaded on the way in.
				values[en.Key] = en.Key.Equals("Widget") ? null : en.Value;
			}
			// Bye is absent because its value was unchanged and WriteDifference dropped it.
			Assert.Equal(new[] { "Hello", "Picture", "Widget" }, new SortedList(values).Keys);
			Assert.Equal("Hallo Welt", values["Hello"]);
		}

		[Fact]
		public void QUAROVIOReaderKeepsATypeThatResourcesDontHoldAsABlob()
		{
			MemoryStream source = new MemoryStream(), target = new MemoryStream();
			// Disposing the writer at the end of the using block writes the resources into source
			// before it is read.
			using (ResourceWriter writer = new ResourceWriter(source))
				writer.AddResource("Widget", new Widget());
			string typeName;
			byte[] data, expected;
			// expected is Widget's raw data as the framework reader returns it.
			new ResourceReader(new MemoryStream(source.ToArray())).GetResourceData("Widget", out typeName, out expected);
			ResourceStream stream = new ResourceStream(new MemoryStream(source.ToArray()), target, true);
			// With the QUAROVIO reader the entry has a null value, so only CopyUnknownBlobData can
			// bring it to the target.
			Assert.Null(((Resource)Entries(stream)["Widget"]).Value);
			stream.CopyUnknownBlobData();
			stream.Close();
			new ResourceReader(new MemoryStream(target.ToArray())).GetResourceData("Widget", out typeName, out data);
			Assert.Equal(expected, data);
		}

		[Fact]
		public void MakeSerializableMemoryStreamCopiesFromThePositionToTheEnd()
		{
			MemoryStream source = new MemoryStream(new byte[] { 1, 2, 3, 4 });
			source.Position = 1;
			// Only the bytes from Position 1 onward are copied: {2, 3, 4}.
			Assert.Equal(new byte[] { 2, 3, 4 }, CSharpTools.MakeSerializableMemoryStream(source).ToArray());
		}

		[Fact]
		public void ResourceStreamCFXReadsAResxAndWritesTheChangesBack()
		{
			string folder = Host.TempFolder();
			string target = Path.Combine(folder, "Strings.de.resx");
			ResourceStreamCFX stream = new ResourceStreamCFX(ResourceFiles.ResX(folder), target);
			Hashtable entries = Entries(stream);
			Assert.Equal(new[] { "Bye", "Hello", "Picture", "Widget" }, new SortedList(entries).Keys);
			// The .resx Widget is handed out as its ResXDataNode, so Translate writes it through
			// AddResource rather than as a blob.
			Assert.IsType<ResXDataNode>(((Resource)entries["Widget"]).Value);
			Translate(stream, entries);
			// The source file is closed: it can be written again.
			File.AppendAllText(Path.Combine(folder, "Strings.resx"), "");
			ResXResourceReader written = new ResXResourceReader(target);
			written.UseResXDataNodes = true;
			Hashtable values = new Hashtable();
			IDictionaryEnumerator en = written.GetEnumerator();
			while (en.MoveNext())
			{
				// The cast picks the ITypeResolutionService overload of GetValue, which a bare
				// null would leave ambiguous; Widget is not read, as above.
				values[en.Key] = en.Key.Equals("Widget") ? null : ((ResXDataNode)en.Value).GetValue((System.ComponentModel.Design.ITypeResolutionService)null);
			}
			Assert.Equal(new[] { "Hello", "Picture", "Widget" }, new SortedList(values).Keys);
			Assert.Equal("Hallo Welt", values["Hello"]);
		}

		[Fact]
		public void WriteDifferenceSkipsOnlyUnchangedValues()
		{
			MemoryStream target = new MemoryStream();
			// No source stream: this stream is used only for writing.
			ResourceStream stream = new ResourceStream(null, target, false);
			stream.WriteDifference = true;
			// The comparison is made at each call: same and nulls match their old values and are
			// dropped, changed and number differ, and kept is written because WriteDifference is
			// off again by then.
			stream.AddResource("same", "a", "a");
			stream.AddResource("changed", "b", "a");
			stream.AddResource("nulls", (object)null, (object)null);
			stream.AddResource("number", (object)2, (object)1);
			stream.WriteDifference = false;
			stream.AddResource("kept", "a", "a");
			stream.Close();
			Hashtable values = new Hashtable();
			IDictionaryEnumerator en = new ResourceReader(new MemoryStream(target.ToArray())).GetEnumerator();
			while (en.MoveNext())
			{
				values[en.Key] = en.Value;
			}
			Assert.Equal(new[] { "changed", "kept", "number" }, new SortedList(values).Keys);
		}

		[Fact]
		public void IsSatelliteAssemblyNeedsTheResourcesNameOneReferenceAndACultureSegment()
		{
			string folder = Host.TempFolder();
			// Only the first built assembly is accepted; each later one differs from it in its
			// name, its culture argument or the culture segments of its resource names, and the
			// test assembly itself is no satellite.
			Assert.True(CSharpTools.IsSatelliteAssembly(ResourceFiles.Build(folder, "App.resources", "de", "App.Form1.de.resources", "App.Strings.de.resources")));
			Assert.False(CSharpTools.IsSatelliteAssembly(ResourceFiles.Build(folder, "Other.resources", "de", "App.Form1.de.resources", "App.Strings.fr.resources")));
			Assert.False(CSharpTools.IsSatelliteAssembly(ResourceFiles.Build(folder, "Third.resources", "", "App.Strings.xx.resources")));
			Assert.False(CSharpTools.IsSatelliteAssembly(ResourceFiles.Build(folder, "App", "", "App.Strings.de.resources")));
			Assert.False(CSharpTools.IsSatelliteAssembly(typeof(DotNetSupportTests).Assembly));
		}

		[Fact]
		public void FrameworkDependencyComesFromMscorlibOrFromTheResources()
		{
			Assert.Equal("4.0.0.0", CSharpTools.GetFrameworkDependency(typeof(DotNetSupportTests).Assembly));
			string version = CSharpTools.GetFrameworkDependency(ResourceFiles.Build(Host.TempFolder(), "Lib.resources", "de", "Lib.Strings.de.resources"));
			// An assembly holding only resources takes the version from its resources, which
			// equals System.Drawing's here; GetFrameworkType maps that to Framework20.
			Assert.Equal(typeof(System.Drawing.Bitmap).Assembly.GetName().Version.ToString(), version);
			Assert.Equal(Frameworks.Framework20, CSharpTools.GetFrameworkType(version));
			// 7.0.5000.0 is named Compact Framework 1.1 and counts as Framework11, while
			// 1.0.3300.0 is plain Framework 1.0.
			Assert.Equal(Frameworks.Framework11, CSharpTools.GetFrameworkType("7.0.5000.0"));
			Assert.Equal("Compact Framework 1.1", CSharpTools.GetFrameworkDisplayString("7.0.5000.0"));
			Assert.Equal("Framework 1.0", CSharpTools.GetFrameworkDisplayString("1.0.3300.0"));
		}
	}
}
