using System;
using System.IO;
using System.Resources;
using System.Collections;
using System.Collections.Specialized;

namespace ELNEMEX.DotNetSupport.ResourceStreams
{
	/// <summary>
	/// A .resources stream for reading and, when a target is given, for writing. It reads with the
	/// framework's ResourceReader or, when asked, with QUAROVIOResourceReader, which tolerates
	/// missing types and fonts; it writes with the framework's ResourceWriter. Entries that can't
	/// be rebuilt are kept in BlobData, with their type name and serialized bytes, so that
	/// CopyUnknownBlobData carries them over.
	/// </summary>
	public class ResourceStream : BaseResourceStream
	{
		private Hashtable Resources;
		private ResourceWriter ResWriter;

		public ResourceStream(Stream source, Stream target, bool useQUAROVIOReader)
		{
			InitData();
			InitSource(source, useQUAROVIOReader);
			InitTarget(target);
		}

		protected override void InitData()
		{
			MissingTypes = new Hashtable();
			MissingFonts = new Hashtable();
			BlobData = new Hashtable();
			ParseErrors = new StringCollection();
			WriteStream = null;
			_BytesWritten = 0;
		}

		/// <summary>
		/// Reads every entry up front as a Resource, keyed by name.
		/// </summary>
		protected override void InitSource(Stream source, bool useQUAROVIOReader)
		{
			if (source == null)
				return;
			Resources = new Hashtable();
			if (useQUAROVIOReader)
			{
				IDictionaryEnumerator en = new QUAROVIOResourceReader(source, ref MissingTypes, ref MissingFonts, ref BlobData, ref ParseErrors).GetEnumerator();
				while (en.MoveNext())
					Resources[en.Key] = en.Value;
				return;
			}
			ResourceReader reader = new ResourceReader(source);
			IDictionaryEnumerator ide = reader.GetEnumerator();
			while (ide.MoveNext())
			{
				Resource resource = new Resource();
				resource.Name = (string)ide.Key;
				try
				{
					resource.Value = ide.Value;
				}
				catch (Exception e)
				{
					// The framework's reader can't rebuild this entry: keep its bytes as a blob.
					resource.ResourceException = e;
					MissingTypes[e.Message] = null;
					ResBlobContainer blob = new ResBlobContainer();
					reader.GetResourceData(resource.Name, out blob.TypeName, out blob.SerializedData);
					BlobData[resource.Name] = blob;
				}
				Resources[resource.Name] = resource;
			}
			reader.Close();
		}

		protected override void InitTarget(Stream target)
		{
			WriteStream = target;
			if (target != null)
				ResWriter = new ResourceWriter(target);
		}

		/// <summary>
		/// Each entry's value, keyed by name; null where the entry could not be loaded.
		/// </summary>
		public override IDictionaryEnumerator GetEnumerator()
		{
			if (Resources == null)
				return null;
			Hashtable values = new Hashtable();
			foreach (DictionaryEntry entry in Resources)
				values[entry.Key] = ((Resource)entry.Value).Value;
			return values.GetEnumerator();
		}

		public override IDictionaryEnumerator GetResourceEnumerator()
		{
			if (Resources == null)
				return null;
			return Resources.GetEnumerator();
		}

		public override void AddResource(object key, string data)
		{
			if (ResWriter != null)
				ResWriter.AddResource(key.ToString(), data);
		}

		/// <summary>
		/// With WriteDifference set, an entry equal to its original is skipped.
		/// </summary>
		public override void AddResource(object key, string data, string original)
		{
			if (_WriteDifference && string.Equals(data, original))
				return;
			AddResource(key, data);
		}

		public override void AddResource(object key, object data)
		{
			if (ResWriter != null)
				ResWriter.AddResource(key.ToString(), data);
		}

		public override void AddResource(object key, object data, object original)
		{
			if (_WriteDifference && object.Equals(data, original))
				return;
			AddResource(key, data);
		}

		public override void AddBlobResource(object key, string typestring, byte[] serializeddata)
		{
			if (ResWriter != null)
				ResWriter.AddResourceData(key.ToString(), typestring, serializeddata);
		}

		public override void Close()
		{
			if (ResWriter != null)
			{
				ResWriter.Generate();
				_BytesWritten = (int)WriteStream.Length;
				ResWriter.Close();
				ResWriter = null;
			}
		}

		public override void GetErrors(ref Hashtable missingtypes, ref Hashtable missingfonts, ref string imagelisterror)
		{
			missingtypes = MissingTypes;
			missingfonts = MissingFonts;
			GetErrors(ref imagelisterror);
		}
	}
}
