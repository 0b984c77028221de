using System;

namespace MelneZo
{
	// One managed interface for each of the host's objects (the IPAI* blocks of NativeTypes.cs),
	// with exactly the calls that the CPAI* wrappers make. The host puts a GCHandle of its object
	// into the block's first 32-bit field; a wrapper reads it back through CPAIWrapperBase.Host.
	// Where the host hands out another of its blocks, the call returns that block's address.

	public interface IHostApplicationTools
	{
		void WriteLog(string text, ATLogType type);
		object GetProperty(ATProperties prop);
		uint SendTranslation(int cookie, string trnstr, string srcstr, int matchrate, string info);
		uint SendConcordance(int cookie, string srcstr, int from, int len, string trnstr, int matchrate, string info);
	}

	public interface IHostAddIn
	{
		string GetDataFolder();
		object GetProperty(string name);
		int SetProperty(string name, object value);
	}

	public interface IHostStringList
	{
		IntPtr GetListInfo();
		int GetTokenCount();
		IntPtr GetToken(int index, bool create);
		string GetDescription(int index);
		IntPtr GetFileOptions();
		string GetResFile(enmResFileStoreType type, string name);
	}

	public interface IHostToken
	{
		object GetProperty(int prop, PropSelectionType select);
		int SetProperty(int prop, object value);
		string GetDescription(int index);
		int Update(int flags);
	}

	public interface IHostResource
	{
		object GetProperty(int prop);
		object GetProperty(string name);
		int SetProperty(int prop, object value);
		int SetProperty(string name, object value);
		IntPtr GetToken(int index, bool create);
		int HandleToken();
		IntPtr GetListInfo(out bool notFile);
		IntPtr GetStringList();
		void Log(ATLogType type, string text);
	}

	public interface IHostCustomFile
	{
		IntPtr HandleResource(string restype, string resname, int langid, int flags);
		int HandleInternalResource(string restype, string resname, IntPtr resdata, IntPtr resource);
		object GetProperty(int prop);
		IntPtr GetListInfo(out bool notFile);
		int StoreResFile(string name, string path);
		IntPtr CreateResData(byte[] data);
		int DestroyResData(IntPtr resdata);
	}

	public interface IHostResData
	{
		byte[] GetMem();
		int SetMem(byte[] data);
	}

	public interface IHostResourceEditor
	{
		PropSelectionType GetCurrentDisplay();
		int SetChild(System.Windows.Forms.Control child, bool fill);
		IntPtr GetStringList();
		int Select(int index, bool select);
	}

	public interface IHostTokenSelection
	{
		int GetCount();
		IntPtr GetToken(int index, out int tokenIndex);
	}

	public interface IHostFileOptions
	{
		object GetProperty(int prop);
	}
}
