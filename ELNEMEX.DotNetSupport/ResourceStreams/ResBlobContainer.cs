/*
 * Holds an entry's type name and serialized bytes so they can be copied unchanged.
 */
namespace ELNEMEX.DotNetSupport.ResourceStreams
{
    #region Binary Resource Container

    public class ResBlobContainer
    {
        public string TypeName;
        public byte[] SerializedData;
    }

    #endregion

}
