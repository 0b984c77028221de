/*
 * Serialization surrogate that, during deserialization, records the serialized font's Name field
 * and full type name and returns null instead of building a Font; only the reading direction is
 * used.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace ELNEMEX.DotNetSupport.ResourceStreams
{
    #region Font Surrogate

    internal class FontSurrogate : ISerializationSurrogate
    {
        public string FontName;
        public string FullTypeName;

        public void GetObjectData(Object obj, SerializationInfo info, StreamingContext context)
        {
            // nothing to do - this routines obviously never would be called from outside
        }

        public Object SetObjectData(Object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
        {
            this.FontName = info.GetString("Name");
            this.FullTypeName = info.FullTypeName;
            return null;
        }
    }

    #endregion

}
