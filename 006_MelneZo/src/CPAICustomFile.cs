using System;
namespace MelneZo
{
	public partial class CPAICustomFile : CPAIWrapperBase
	{
		/// <summary>
		/// Each int id is cast to 16 bits and then used as a char pointer, so an id such as 5
		/// becomes address 5 and never points at real text. These overloads pass it on as a string.
		/// </summary>
		public unsafe CPAIResource HandleResource(int restype, int resname, int langid, int flags)
		{
			return this.HandleResource(new string((char*)(ushort)restype), new string((char*)(ushort)resname), langid, flags);
		}
		public unsafe int HandleInternalResource(int restype, int resname, CPAIResData resdata)
		{
			return this.HandleInternalResource(new string((char*)(ushort)restype), new string((char*)(ushort)resname), resdata, null);
		}
		public unsafe int HandleInternalResource(int restype, int resname, CPAIResData resdata, CPAIResource resource)
		{
			return this.HandleInternalResource(new string((char*)(ushort)restype), new string((char*)(ushort)resname), resdata, resource);
		}
		/// <summary>
		/// Forwards with a null resource.
		/// </summary>
		public int HandleInternalResource(string restype, string resname, CPAIResData resdata)
		{
			return this.HandleInternalResource(restype, resname, resdata, null);
		}
		public CPAIResource HandleResource(string restype, string resname, int langid, int flags)
		{
			return Wrap<CPAIResource>(this.Host<IHostCustomFile>().HandleResource(restype, resname, langid, flags));
		}
		public int HandleInternalResource(string restype, string resname, CPAIResData resdata, CPAIResource resource)
		{
			return this.Host<IHostCustomFile>().HandleInternalResource(restype, resname, resdata == null ? IntPtr.Zero : resdata.GetPtr(), resource == null ? IntPtr.Zero : resource.GetPtr());
		}
	}
}
