/*
 * Defines the base type for resource readers and writers. Every reading, writing and enumeration
 * member here is a virtual no-op or returns null, for subclasses to override. Shared state covers
 * the write target, tables of missing types and fonts, parse errors, and BlobData, which holds
 * entries kept as raw serialized bytes. CopyUnknownBlobData replays those entries through
 * AddBlobResource, so a subclass's writer must be set up, with WriteStream assigned, before it is
 * called. The boolean properties only store flags for subclasses to act on.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using ELNEMEX.DotNetSupport;
using System.Collections;
using System.Collections.Specialized;


namespace ELNEMEX.DotNetSupport.ResourceStreams
{
	/// <summary>
	/// Classes for Reading and Writing Resources from/to .resx (ResXResourceReader/Writer) and from/to .resources(ResourceReader/Writer).
	/// </summary>

	#region base class

	public class BaseResourceStream
	{
		protected System.Collections.IDictionaryEnumerator EN;
		protected System.Collections.IDictionaryEnumerator ResEN;

		protected System.Collections.Hashtable MissingTypes;
		protected System.Collections.Hashtable MissingFonts;
		/// <summary>
		/// Keyed by resource name; CopyUnknownBlobData expects every value to be a ResBlobContainer
		/// by the time it runs.
		/// </summary>
		protected System.Collections.Hashtable BlobData;
		protected StringCollection  ParseErrors;

		protected System.IO.Stream WriteStream;

		protected int   _BytesWritten;

		protected bool  _WriteDifference;
		protected bool  _DoHandleBinaries;
		protected bool  _DoHandleBitmap;
		protected bool  _DoHandleIconAndCursor;

		protected virtual void InitData () {}

		protected virtual void InitSource (System.IO.Stream source, bool useQUAROVIOReader) {}

		protected virtual void InitTarget (System.IO.Stream target) {}

		public System.Collections.Hashtable GetBlobData()
		{
			return this.BlobData;
		}

		public BaseResourceStream()
		{
		}

		public virtual IDictionaryEnumerator GetEnumerator()
		{
			return null;
		}

		public virtual IDictionaryEnumerator GetResourceEnumerator()
		{
			return null;
		}

		public virtual void AddResource( Object key, String data)
		{
		}

		public virtual void AddResource( Object key, String data, String original)
		{
		}

		public virtual void AddResource( Object key, Object data)
		{
		}

		public virtual void AddResource( Object key, Object data, Object original)
		{
		}

		public virtual void AddBlobResource( Object key, string typestring, byte[] serializeddata)
		{
		}

		public virtual void Close()
		{
		}

		public void CopyUnknownBlobData()
		{
			// Returns without writing when there is no target stream or no blob entries.
			if (this.WriteStream != null && this.BlobData != null && this.BlobData.Count > 0)
			{
				System.Collections.IDictionaryEnumerator en = this.BlobData.GetEnumerator();

				while (en.MoveNext())
				{
					this.AddBlobResource((string)en.Key, ((ResBlobContainer)en.Value).TypeName, ((ResBlobContainer)en.Value).SerializedData);
				}
			}
		}

		public bool DoHandleBinaries 
		{
			get {return this._DoHandleBinaries;}
			set {this._DoHandleBinaries = value;}
		}

		public bool DoHandleBitmap 
		{
			get {return this._DoHandleBitmap;}
			set {this._DoHandleBitmap = value;}
		}

		public bool DoHandleIconAndCursor 
		{
			get {return this._DoHandleIconAndCursor;}
			set {this._DoHandleIconAndCursor = value;}
		}

		public bool WriteDifference 
		{
			get {return this._WriteDifference;}
			set {this._WriteDifference = value;}
		}

		public virtual bool IsResX 
		{
			get {return false;}
		}

		public virtual int BytesWritten 
		{
			get {return this._BytesWritten;}
		}

		/// <summary>
		/// Subclasses override this to hand out their error tables; the base version leaves all
		/// three arguments unchanged.
		/// </summary>
		public virtual void GetErrors(ref Hashtable missingtypes, ref Hashtable missingfonts, ref string imagelisterror) {}

		/// <summary>
		/// Leaves imagelisterror unchanged when no parse error was recorded.
		/// </summary>
		public void GetErrors(ref string imagelisterror) 
		{
			// just copy first only element in this case
			if (this.ParseErrors != null && this.ParseErrors.Count> 0)
			{
				imagelisterror = this.ParseErrors[0];
			}
		}
	}
	#endregion
}
