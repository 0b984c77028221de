/*
 * Parses a binary .resources stream into an in-memory table of Resource objects keyed by name, and
 * records what could not be loaded in tables the caller supplies. Init checks the headers, reads
 * the type-name table, the name hashes and the name offsets, then seeks to each entry's data and
 * passes it to one of two LoadResourceValue overloads, chosen by format version. Primitive values
 * are read directly; all others go through Deserialize, which uses a restricted binder and reports
 * unknown types, substituted fonts and image list failures. Entries whose types could not be
 * loaded, and image lists, are re-read as raw bytes into BlobData so a writer can copy them
 * unchanged. The stream must be seekable, because Init jumps between offsets and Deserialize may
 * read a value twice.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing;
using System.Collections;
using System.Collections.Specialized;

namespace ELNEMEX.DotNetSupport.ResourceStreams
{
    public class QUAROVIOResourceReader
    {
        /// <summary>
        /// These point at the tables the caller passed in, so anything added here is visible to the
        /// caller; a null BlobData, MissingFonts or ParseErrors turns off that kind of tracking.
        /// </summary>
        private Hashtable MissingTypes;
        private Hashtable MissingFonts;
        private Hashtable BlobData;
        /// <summary>
        /// Filled by Init; a later entry with the same name replaces the earlier one.
        /// </summary>
        private Hashtable resources;
        private StringCollection ParseErrors;

        #region Enums

        /// <summary>
        /// Format version 2 tags each value with one of these codes; codes from StartOfUserTypes up
        /// index the type-name table after that base is subtracted, as the blob handling in Init
        /// does.
        /// </summary>
        internal enum ResourceTypeCode
        {
            // Built-in types
            Null = 0x00,
            String = 0x01,
            Boolean = 0x02,
            Char = 0x03,
            Byte = 0x04,
            SByte = 0x05,
            Int16 = 0x06,
            UInt16 = 0x07,
            Int32 = 0x08,
            UInt32 = 0x09,
            Int64 = 0x0A,
            UInt64 = 0x0B,
            Single = 0x0C,
            Double = 0x0D,
            Decimal = 0x0E,
            DateTime = 0x0F,
            TimeSpan = 0x10,

            // Types with special formats:
            ByteArray = 0x20,
            Stream = 0x21,

            // Otherwise, a user type.
            StartOfUserTypes = 0x40
        }

        #endregion

        #region Deserializer

        /// <summary>
        /// Binds only the types that resources hold: primitives, enums, strings and the drawing and
        /// forms values listed. Any other type is refused as a missing type, so its entry is kept
        /// as a blob and carried over as it was.
        /// </summary>
        private class ResourceTypeBinder : SerializationBinder
        {
            /// <summary>
            /// Compared against Type.FullName, so nested types are written with '+' as in the
            /// ListViewItem entries.
            /// </summary>
            private static readonly string[] AllowedTypes = {
                "System.Drawing.Bitmap", "System.Drawing.Icon", "System.Drawing.Font", "System.Drawing.Color",
                "System.Drawing.Point", "System.Drawing.PointF", "System.Drawing.Size", "System.Drawing.SizeF",
                "System.Drawing.Rectangle", "System.Drawing.RectangleF", "System.Drawing.Imaging.Metafile",
                "System.Windows.Forms.ImageListStreamer", "System.Windows.Forms.Padding", "System.Windows.Forms.LinkArea",
                "System.Windows.Forms.ListViewItem", "System.Windows.Forms.ListViewItem+ListViewSubItem",
                "System.Windows.Forms.ListViewItem+ListViewSubItem+SubItemStyle", "System.Windows.Forms.ListViewGroup",
                "System.Windows.Forms.TreeNode", "System.Windows.Forms.OwnerDrawPropertyBag" };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Because throwOnError is false, an unresolvable name yields null and is refused
                // below in the same way as a disallowed type.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !(type.IsPrimitive || type.IsEnum || type == typeof(string) || Array.IndexOf(AllowedTypes, type.FullName) >= 0))
                    throw new SerializationException("Unable to load type " + typeName + ", " + assemblyName + " from a resource.");
                return type;
            }
        }

        /// <summary>
        /// Reads one serialized value from the current stream position into resource.Value; on a
        /// caught failure, the exception is stored on the resource instead of being thrown. An
        /// image list value, even when it loads, is also marked in BlobData with a null placeholder
        /// so that Init keeps its raw bytes.
        /// </summary>
        private void Deserialize(Resource resource, Stream stream)
        {
            try
            {
                StreamingContext ctx = new StreamingContext(StreamingContextStates.File | StreamingContextStates.Persistence);
                BinaryFormatter formatter = new BinaryFormatter(null, ctx);
                formatter.Binder = new ResourceTypeBinder();

                // Saved so the Font check can seek back and read the same bytes a second time.
                long Offset = stream.Position;
                resource.Value = formatter.Deserialize(stream);

                // If we have a Font type
                if (MissingFonts != null && resource.Value.GetType().ToString().Equals("System.Drawing.Font"))
                {
                    // The second pass over the same bytes, with FontSurrogate registered for the
                    // Font type, captures the family name stored in the data, which can differ
                    // from the font actually created.
                    SurrogateSelector selector = new SurrogateSelector();
                    FontSurrogate fsg = new FontSurrogate();

                    BinaryFormatter bf = new BinaryFormatter(null, ctx);
                    bf.Binder = formatter.Binder;

                    selector.AddSurrogate(resource.Value.GetType(), ctx, fsg);
                    bf.SurrogateSelector = selector;

                    stream.Seek(Offset, SeekOrigin.Begin);

                    bf.Deserialize(stream);

                    string FontTagValue = resource.Value.ToString();
                    if (fsg.FontName != null)
                    {
                        // If the created font's text does not contain the stored name, the stored
                        // name is recorded as missing, and a corrected display string is built for
                        // the resource.
                        if (FontTagValue.IndexOf(fsg.FontName) < 0)
                        {
                            MissingFonts[fsg.FontName] = null;

                            int EqualsPosition = FontTagValue.IndexOf('=');
                            int CommaPosition = FontTagValue.IndexOf(',');
                            // For a value text of "[Font: Name=A, Size=8]" and a stored name B,
                            // the text up to and including '=' plus the text from the first comma
                            // gives "[Font: Name=B, Size=8]".
                            resource.MissingFont = FontTagValue.Substring(0, EqualsPosition + 1) + fsg.FontName + FontTagValue.Substring(CommaPosition);
                        }
                    }
                }

                // if we have a binary resource, drop it in the HashTable
                if (BlobData != null && resource.Value.GetType().ToString().Equals("System.Windows.Forms.ImageListStreamer"))
                    BlobData[resource.Name] = null;

            }
            catch (FileNotFoundException e)
            {
                resource.ResourceException = e;
            }
            catch (SerializationException e)
            {
                // The binder's message names the refused type, so each distinct type becomes one
                // key. The entry is marked in BlobData so that Init replaces the null placeholder
                // with its raw bytes.
                MissingTypes[e.Message] = null;
                resource.ResourceException = e;

                // if we have a binary resource, drop it in the HashTable
                if (BlobData != null)
                    BlobData[resource.Name] = null;
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                // Exceptions thrown inside a type's own deserialization arrive wrapped; only inner
                // messages that mention Imagelist are added to ParseErrors.
                resource.ResourceException = e;
                if (e.InnerException != null && e.InnerException.Message != null)
                {

                    // Imagelists can sometimes not be deserialized on Windows CE as compression is not
                    // supported. We catch this exception here so it can be reported in the property grid
                    // rather than internally.
                    
                    string msg = e.InnerException.Message;
                    if ( ParseErrors != null && msg.IndexOf("Imagelist") >= 0)
                        ParseErrors.Add(msg);

                }
            }
            catch (ArgumentNullException e)
            {
                resource.ResourceException = e;
            }
        }

        #endregion

        #region load from binary stream

        /// <summary>
        /// Little-endian groups of 7 bits: bytes 0x96 0x01 give (0x96 &amp; 0x7F) = 22, then
        /// continue because the high bit is set, then 1 &lt;&lt; 7 = 128, for a total of 150.
        /// </summary>
        private int Read7BitEncodedInt(BinaryReader reader)
        {
            // Read out an Int32 7 bits at a time.  The high bit
            // of the byte when on means to continue reading more bytes.
            int count = 0;
            int shift = 0;
            byte b;
            do
            {
                // ReadByte handles end of stream cases for us.
                b = reader.ReadByte();
                count |= (b & 0x7F) << shift;
                shift += 7;
            } while ((b & 0x80) != 0);
            return count;
        }

        /// <summary>
        /// Format version 1: the leading number indexes resourceTypeNames directly. A type that
        /// Type.GetType cannot load leaves resourceType null, with the exception stored on the
        /// resource, and falls through to Deserialize at the current position.
        /// </summary>
        private void LoadResourceValue(Resource resource, BinaryReader reader, string[] resourceTypeNames)
        {
            // Look up the type for this resource.
            int Index = Read7BitEncodedInt( reader); // must be read before any broken condition 

            if (Index != -1)
            {
                Type resourceType = null;
                try
                {
                    resourceType = Type.GetType(resourceTypeNames[Index], true);
                }
                catch (TypeLoadException e)
                {
                    resource.ResourceException = e;
                }
                catch (FileNotFoundException e)
                {
                    resource.ResourceException = e;
                }

                // Only the types in this chain are read inline; Boolean, Char and every other type
                // take the BinaryFormatter path.
                if (resourceType == typeof(String)) resource.Value = reader.ReadString();
                else if (resourceType == typeof(Int32)) resource.Value = reader.ReadInt32();
                else if (resourceType == typeof(Byte)) resource.Value = reader.ReadByte();
                else if (resourceType == typeof(SByte)) resource.Value = reader.ReadSByte();
                else if (resourceType == typeof(Int16)) resource.Value = reader.ReadInt16();
                else if (resourceType == typeof(Int64)) resource.Value = reader.ReadInt64();
                else if (resourceType == typeof(UInt16)) resource.Value = reader.ReadUInt16();
                else if (resourceType == typeof(UInt32)) resource.Value = reader.ReadUInt32();
                else if (resourceType == typeof(UInt64)) resource.Value = reader.ReadUInt64();
                else if (resourceType == typeof(Single)) resource.Value = reader.ReadSingle();
                else if (resourceType == typeof(Double)) resource.Value = reader.ReadDouble();
                else if (resourceType == typeof(Decimal)) resource.Value = reader.ReadDecimal();
                else if (resourceType == typeof(DateTime)) resource.Value = new DateTime(reader.ReadInt64());
                else if (resourceType == typeof(TimeSpan)) resource.Value = new TimeSpan(reader.ReadInt64());
                else Deserialize(resource, reader.BaseStream);
            }
        }

        /// <summary>
        /// Format version 2: the leading number is a ResourceTypeCode, so built-in types need no
        /// lookup in the type-name table.
        /// </summary>
        private void LoadResourceValue(Resource resource, BinaryReader reader)
        {
            // Load the type code of this resource value.
            int Index = Read7BitEncodedInt(reader); // must be read before any broken condition 

            switch ((ResourceTypeCode)Index)
            {
                case ResourceTypeCode.Null:
                    resource.Value = null;
                    break;
                case ResourceTypeCode.String:
                    resource.Value = reader.ReadString();
                    break;
                case ResourceTypeCode.Boolean:
                    resource.Value = reader.ReadBoolean();
                    break;
                case ResourceTypeCode.Char:
                    resource.Value = reader.ReadChar();
                    break;
                case ResourceTypeCode.Byte:
                    resource.Value = reader.ReadByte();
                    break;
                case ResourceTypeCode.SByte:
                    resource.Value = reader.ReadSByte();
                    break;
                case ResourceTypeCode.Int16:
                    resource.Value = reader.ReadInt16();
                    break;
                case ResourceTypeCode.UInt16:
                    resource.Value = reader.ReadUInt16();
                    break;
                case ResourceTypeCode.Int32:
                    resource.Value = reader.ReadInt32();
                    break;
                case ResourceTypeCode.UInt32:
                    resource.Value = reader.ReadUInt32();
                    break;
                case ResourceTypeCode.Int64:
                    resource.Value = reader.ReadInt64();
                    break;
                case ResourceTypeCode.UInt64:
                    resource.Value = reader.ReadUInt64();
                    break;
                case ResourceTypeCode.Single:
                    resource.Value = reader.ReadSingle();
                    break;
                case ResourceTypeCode.Double:
                    resource.Value = reader.ReadDouble();
                    break;
                case ResourceTypeCode.Decimal:
                    resource.Value = reader.ReadDecimal();
                    break;
                case ResourceTypeCode.DateTime:
                    // Of the ten hundred possible ways to store Dates and Times, 
                    // I believe this is the most cross-platformer friendly that 
                    // is also still readily accessible from .Net
                    resource.Value = new DateTime(reader.ReadInt64());
                    break;
                case ResourceTypeCode.TimeSpan:
                    resource.Value = new TimeSpan(reader.ReadInt64());
                    break;
                // A 32-bit length comes before the bytes. Stream entries use the same layout and
                // are wrapped in a MemoryStream over the bytes that were read.
                case ResourceTypeCode.ByteArray:
                    Int32 len = reader.ReadInt32();
                    byte[] bytes = reader.ReadBytes(len);
                    resource.Value = bytes;
                    break;
                case ResourceTypeCode.Stream:
                    Int32 len2 = reader.ReadInt32();
                    byte[] bytes2 = reader.ReadBytes(len2);
                    resource.Value = new MemoryStream(bytes2);
                    break;
                // Codes from StartOfUserTypes up, and any code not listed here, are read with
                // BinaryFormatter.
                default:
                    // Something that might not be on the system
                    Deserialize(resource, reader.BaseStream);
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Keys are resource names and values are Resource objects; the order follows the
        /// Hashtable, not the file.
        /// </summary>
        public IDictionaryEnumerator GetEnumerator()
        {
            return (resources.GetEnumerator());
        }

        /// <summary>
        /// The ref parameters are never reassigned; their tables are stored and filled in place.
        /// Every entry is read here, so the stream is not needed after Init returns.
        /// </summary>
        private void Init(Stream stream, ref Hashtable missingtypes, ref Hashtable missingfonts, ref Hashtable blobdata, ref StringCollection parseerror)
        {
            MissingTypes = missingtypes;
            MissingFonts = missingfonts;
            BlobData = blobdata;
            ParseErrors = parseerror;

            BinaryReader reader = new BinaryReader(stream);

            // Read out the ResMgrHeader bits
            if (reader.ReadUInt32() != 0xBEEFCACE)
                throw new InvalidOperationException("Invalid resource file signature.");

            Int32 resMgrHeaderVersion = reader.ReadInt32();
            // The rest of the ResourceManager header is read past using its own byte count.
            Int32 numBytesToSkip = reader.ReadInt32();
            byte[] bytes = reader.ReadBytes(numBytesToSkip);

            // Read RuntimeResourceSet header
            // Do file version check
            Int32 version = reader.ReadInt32();
            // Versions up to 2 are accepted: version 1 tags values by type-table index, and any
            // other accepted version by ResourceTypeCode.
            if (version > 2)
                throw new NotSupportedException(
                    string.Format("Unknown runtime version '{0}'.", version));

            int numResources = reader.ReadInt32();

            // Read type positions into typeNames array for deserialization later
            int numTypes = reader.ReadInt32();
            string[] resourceTypeNames = new string[numTypes];

            // Maps the type name before the first comma of each assembly-qualified entry to the
            // whole entry; it is used below to complete OriginalFramework values.
            Hashtable lookuptable = new Hashtable();

            int index;
            string s;
            int splitIndex;

            for (index = 0; index < resourceTypeNames.Length; index++)
            {
                s = reader.ReadString();
                resourceTypeNames[index] = s;

                splitIndex = s.IndexOf(",");

                // A name with no comma, or one that starts with a comma, gets no lookup entry.
                if (splitIndex > 0)
                {
                    lookuptable[s.Substring(0, splitIndex)] = s;
                }
            }

            // Prepare to read in the array of name hashes
            // Note that the name hashes array is aligned to 8 bytes
            // so we need to read in that padding too.

            if (reader.BaseStream.Position % 8 != 0)
                reader.ReadBytes((int)(8 - reader.BaseStream.Position % 8));

            // After the padding (for example, 3 bytes read at position 13 to reach 16), the hashes
            // start on an 8-byte boundary; they are read only to move past them.
            int[] nameHashes = new int[numResources];
            for (index = 0; index < nameHashes.Length; index++)
                nameHashes[index] = reader.ReadInt32();

            // Read in resource name positions into name for deserialization later
            int[] resPositions = new int[numResources];
            for (index = 0; index < resPositions.Length; index++)
                resPositions[index] = reader.ReadInt32();

            // Read the start position of the resource data section
            Int64 MaxPosition = reader.ReadInt32();
            // Name offsets are relative to this position, which is just after the data-section
            // field.
            Int64 BaseStreamPosition = reader.BaseStream.Position;


            int[] DataPositions = new int[numResources];

            string[] Names = new string[numResources];

            // Read resource name positions
            for (int i = 0; i < Names.Length; i++)
            {
                reader.BaseStream.Position = BaseStreamPosition + resPositions[i];

                // Each name entry is a 7-bit-encoded byte count, then UTF-16 bytes, then the
                // 32-bit offset of its value from MaxPosition.
                int nameLen = Read7BitEncodedInt(reader);
                byte[] ba = reader.ReadBytes(nameLen);
                Names[i] = Encoding.Unicode.GetString(ba, 0, nameLen);

                DataPositions[i] = reader.ReadInt32();
            }

            // Read Resources for deserialization and create ResourceSet to be accessed
            resources = new Hashtable();
            for (int i = 0; i < numResources; i++)
            {
                // Entries are visited in name-table order with a seek for each one, so the order
                // of the data in the stream does not matter.
                reader.BaseStream.Position = MaxPosition + DataPositions[i];

                // Obtain resource name for resource
                Resource resource = new Resource();
                resource.Name = Names[i];
                string s2;

                // Deserialize resource data
                switch (version)
                {
                    case 1:
                        LoadResourceValue(resource, reader, resourceTypeNames);
                        break;
                    default:
                        LoadResourceValue(resource, reader);
                        break;
                }

                // An entry that Deserialize marked as a blob keeps its type name and serialized
                // bytes, which run up to the next entry's data or the end of the stream.
                if (BlobData != null && BlobData.ContainsKey(resource.Name))
                {
                    // Re-reads the entry from its start and skips the type tag, so the blob holds
                    // only the serialized bytes, however far Deserialize got.
                    reader.BaseStream.Position = MaxPosition + DataPositions[i];
                    int typeIndex = Read7BitEncodedInt(reader);
                    // The end is the nearest data offset after the tag, or the stream length for
                    // the last value; for example, with data at offsets 0, 40 and 90 from
                    // MaxPosition, the entry at 40 ends at 90.
                    long end = reader.BaseStream.Length;
                    foreach (int position in DataPositions)
                        if (MaxPosition + position > reader.BaseStream.Position && MaxPosition + position < end)
                            end = MaxPosition + position;
                    ResBlobContainer blob = new ResBlobContainer();
                    // Version 1 tags are type-table indices, while version 2 user-type codes are
                    // offset by StartOfUserTypes, so code 0x41 selects entry 1.
                    blob.TypeName = resourceTypeNames[version == 1 ? typeIndex : typeIndex - (int)ResourceTypeCode.StartOfUserTypes];
                    blob.SerializedData = reader.ReadBytes((int)(end - reader.BaseStream.Position));
                    BlobData[resource.Name] = blob;
                }

                // If OriginalFramework is set and its part before the first comma names a type in
                // this file's table, it is replaced by that table entry's full assembly-qualified
                // name.
                s2 = resource.OriginalFramework;
                if (s2 != null)
                {
                    splitIndex = s2.IndexOf(",");
                    if (splitIndex > 0)
                    {
                        s2 = s2.Substring(0, splitIndex);
                        if (lookuptable.ContainsKey(s2)) resource.OriginalFramework = (string) lookuptable[s2];
                    }
                }

                // Insert resource into appropriate ResourceSet
                resources[resource.Name] = resource;
            }
        }

        // --- constructors ---

        public QUAROVIOResourceReader(Stream stream, ref Hashtable missingtypes, ref Hashtable missingfonts, ref Hashtable blobdata, ref StringCollection parseerrors)
        {
            // The caller's stream is not closed here and is left positioned wherever the last read
            // stopped.
            Init(stream, ref missingtypes, ref missingfonts, ref blobdata, ref parseerrors);
        }

        public QUAROVIOResourceReader(string filename, ref Hashtable missingtypes, ref Hashtable missingfonts, ref Hashtable blobdata, ref StringCollection parseerrors)
        {
            using (FileStream fs = File.OpenRead(filename))
            {
                // The file is closed once Init returns, and all values have been read into memory
                // by then.
                Init(fs, ref missingtypes, ref missingfonts, ref blobdata, ref parseerrors);
            }
        }
    }
}
