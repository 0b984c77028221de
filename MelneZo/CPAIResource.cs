using System;
namespace MelneZo
{
	public partial class CPAIResource : CPAIWrapperBase
	{
		/// <summary>
		/// Returns null instead of calling through when no block is attached.
		/// </summary>
		public object GetProperty(enmDefaultResourceProperties prop)
		{
			if (!this.Attached)
			{
				return null;
			}
			return this.GetProperty((int)prop);
		}
		public object GetProperty(int prop)
		{
			return this.Host<IHostResource>().GetProperty(prop);
		}
		/// <summary>
		/// Null past the last token, unless create asks the host to add it.
		/// </summary>
		public CPAIToken GetToken(int index, bool create)
		{
			return Wrap<CPAIToken>(this.Host<IHostResource>().GetToken(index, create));
		}
		public CPAIToken GetToken(int index)
		{
			return this.GetToken(index, false);
		}
		public object GetProperty(string name)
		{
			return this.Host<IHostResource>().GetProperty(name);
		}
		public int SetProperty(enmResourceProperties prop, int value)
		{
			return this.Host<IHostResource>().SetProperty((int)prop, value);
		}
		public int SetProperty(string name, object value)
		{
			return this.Host<IHostResource>().SetProperty(name, value);
		}
		/// <summary>
		/// Hands the token last taken with GetToken to the host, which files it in the resource
		/// (and, when it writes a target, puts the translation into it).
		/// </summary>
		public int HandleToken()
		{
			return this.Host<IHostResource>().HandleToken();
		}
		/// <summary>
		/// Attaches info (made when null) to the resource's list info; notFile tells whether the
		/// list is a translation list rather than a file's.
		/// </summary>
		public int GetListInfo(ref bool notFile, ref CPAIListInfo info)
		{
			IntPtr block = this.Host<IHostResource>().GetListInfo(out notFile);
			if (info == null)
			{
				info = new CPAIListInfo();
			}
			info.Attach(block);
			return 0;
		}
		public CPAIStringList GetStringList()
		{
			return Wrap<CPAIStringList>(this.Host<IHostResource>().GetStringList());
		}
		public void Log(ATLogType type, string text)
		{
			this.Host<IHostResource>().Log(type, text);
		}
	}
}
