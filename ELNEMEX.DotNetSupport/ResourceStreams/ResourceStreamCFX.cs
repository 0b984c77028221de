/*
 * Reads a compact-framework resx source through one reader and, when a target exists, writes
 * entries through one writer. Either constructor builds both. GetEnumerator and
 * GetResourceEnumerator read from the reader, and AddResource calls pass straight to the writer.
 * Close generates the output and releases both, after which the enumerators return null and adds
 * are dropped.
 */
using System;
using System.IO;
using System.Resources;
using System.Windows.Forms.Design;
using System.Collections;

namespace ELNEMEX.DotNetSupport.ResourceStreams
{
	/// <summary>
	/// Wraps a compact-framework resx file for reading and, when a target is given, for writing.
	/// </summary>
	public class ResourceStreamCFX : BaseResourceStream
	{
		#region Fields

		private CFResXResourceReader ResReader;
		private CFResXResourceWriter ResWriter;
		/// <summary>
		/// The data the reader parses: an in-memory copy of the source file, or the caller's own
		/// stream, which is not copied.
		/// </summary>
		protected Stream StreamData;

		#endregion

		#region Properties

		#region IsResX

		public override bool IsResX
		{
			get
			{
				return true;
			}
		}

		#endregion

		#endregion


		/// <summary>
		/// The source file is read into memory and closed at once; a null targetfile gives a
		/// read-only stream that ignores every AddResource call.
		/// </summary>
		public ResourceStreamCFX(string sourcefile, string targetfile)
		{
			ResReader = null;
			ResWriter = null;
			WriteStream = null;
			_BytesWritten = 0;

			StreamData = new MemoryStream(File.ReadAllBytes(sourcefile));

			CFResXResourceReader rr = new CFResXResourceReader(StreamData);
			CFResXResourceWriter rw = null;
			System.Collections.IDictionaryEnumerator ide = rr.GetEnumerator();
			ide.MoveNext();

			if (targetfile != null)
				rw = new CFResXResourceWriter(targetfile);
			else
				rw = null;
			ResReader = rr;
			ResWriter = rw;
		}

		public ResourceStreamCFX(Stream source, Stream target)
		{
			ResReader = null;
			ResWriter = null;
			WriteStream = null;
			_BytesWritten = 0;

			CFResXResourceReader rr = new CFResXResourceReader(source);
			CFResXResourceWriter rw = null;
			StreamData = source;
			// Kept so Close can record the target's length in BytesWritten; the file-path
			// constructor leaves it null, so BytesWritten stays 0 there.
			WriteStream = target;
			System.Collections.IDictionaryEnumerator ide = rr.GetEnumerator();
			ide.MoveNext();

			if (target!=null)
				rw = new CFResXResourceWriter(target);
			else
				rw = null;

			ResReader = rr;
			ResWriter = rw;
		}

		#region GetEnumerator

		public override IDictionaryEnumerator GetEnumerator()
		{
			if (ResReader == null)
				return null;
			else
				return ResReader.GetEnumerator();
		}

		public override IDictionaryEnumerator GetResourceEnumerator()
		{
			if (ResReader == null)
				return null;
			else
			{
				Hashtable hash = new Hashtable();

				IDictionaryEnumerator im = ResReader.GetEnumerator();
				// Keyed by name, so a duplicate key keeps only the last entry; a non-string key
				// makes the cast below throw.
				Hashtable list = new Hashtable();
				while (im.MoveNext())
				{
					Resource re = new Resource();
					re.Value = im.Value;
					re.Name = (string)im.Key;
					if (hash[re.Name]!=null)
						re.OriginalFramework = (string)hash[re.Name];
					list[re.Name] = re;
				}
				return list.GetEnumerator();
			}
		}


		#endregion

		#region AddResource

		public override void AddResource(object key, string data)
		{
			if (ResWriter!=null)
				ResWriter.AddResource(key.ToString(), data);
		}

		public override void AddResource(object key, string data, string original)
		{
			// With _WriteDifference set, only changed values are written: data "OK" against
			// original "OK" is skipped, while "OK" against "Ok" is written because string.Equals
			// compares case-sensitively.
			if (_WriteDifference)
				if (string.Equals(data, original) ||
					(data==null && original==null))
					return;

			if (ResWriter!=null)
				ResWriter.AddResource(key.ToString(), data);
		}

		public override void AddResource(object key, object data)
		{
			if (ResWriter!=null)
				ResWriter.AddResource(key.ToString(), data);
		}

		public override void AddResource(object key, object data, object original)
		{
			// object.Equals uses the value's own Equals, so two boxed ints of 5 count as unchanged
			// and are skipped.
			if (_WriteDifference)
				if (object.Equals(data, original) ||
					(data==null && original==null))
					return;
			if (ResWriter!=null)
				ResWriter.AddResource(key.ToString(), data);
		}

		#endregion
		public override void Close()
		{
			if (ResReader != null)
			{
				ResReader.Close();
				ResReader = null;
			}
			if (ResWriter != null)
			{
				// Generate must run first so the target holds the output before its length is
				// taken; nulling both fields makes a second Close a no-op.
				ResWriter.Generate();
				if (WriteStream!=null)
					_BytesWritten = (int)WriteStream.Length;
				ResWriter.Close();
				ResWriter = null;
			}


		}

		#region BytesWritten
		// only set when a target stream was given and the writer is closed
		public override int BytesWritten
		{
			get
			{
				return _BytesWritten;
			}
		}
		#endregion

	}
}
