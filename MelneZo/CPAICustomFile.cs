using System;
namespace MelneZo
{
	public partial class CPAICustomFile : CPAIWrapperBase
	{
		/// <summary>
		/// Each int id is passed on as a string in the form that names an integer resource id,
		/// "#" and its decimal value: 23 becomes "#23".
		/// </summary>
		public unsafe CPAIResource HandleResource(int restype, int resname, int langid, int flags)
		{
			return this.HandleResource("#" + (ushort)restype, "#" + (ushort)resname, langid, flags);
		}
		public unsafe int HandleInternalResource(int restype, int resname, CPAIResData resdata)
		{
			return this.HandleInternalResource("#" + (ushort)restype, "#" + (ushort)resname, resdata, null);
		}
		public unsafe int HandleInternalResource(int restype, int resname, CPAIResData resdata, CPAIResource resource)
		{
			return this.HandleInternalResource("#" + (ushort)restype, "#" + (ushort)resname, resdata, resource);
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
		public object GetProperty(enmCFProperties prop)
		{
			return this.Host<IHostCustomFile>().GetProperty((int)prop);
		}
		/// <summary>
		/// The list info of the file's list; notFile tells whether it is a translation list.
		/// </summary>
		public CPAIListInfo GetListInfo(ref bool notFile)
		{
			return Wrap<CPAIListInfo>(this.Host<IHostCustomFile>().GetListInfo(out notFile));
		}
		/// <summary>
		/// Stores a file with the project under a name; CPAIStringList.GetResFile gives it back.
		/// </summary>
		public int StoreResFile(string name, string path)
		{
			return this.Host<IHostCustomFile>().StoreResFile(name, path);
		}
		/// <summary>
		/// The host keeps its own copy of the first length bytes of data.
		/// </summary>
		public CPAIResData CreateResData(byte[] data, int length, bool copy)
		{
			byte[] bytes = new byte[length];
			Array.Copy(data, bytes, length);
			return Wrap<CPAIResData>(this.Host<IHostCustomFile>().CreateResData(bytes));
		}
		public int DestroyResData(CPAIResData resdata)
		{
			return this.Host<IHostCustomFile>().DestroyResData(resdata.GetPtr());
		}
		public int HandleInternalResource(string restype, string resname, CPAIResData resdata, CPAIResource resource)
		{
			return this.Host<IHostCustomFile>().HandleInternalResource(restype, resname, resdata == null ? IntPtr.Zero : resdata.GetPtr(), resource == null ? IntPtr.Zero : resource.GetPtr());
		}
	}
}
