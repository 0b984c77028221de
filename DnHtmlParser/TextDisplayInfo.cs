/*
 * Answers a host's resource-info calls for one resource and add-in pair, both kept from
 * construction. GetData decides how to hand back the content as a file: when the file-parser
 * property matches a fixed parser name, it returns a stored source-list file; when only the
 * resource-parser property matches, it copies the HTMLPage bytes into a new temporary file. The
 * explicit interface members forward to the public ones, and the remaining members return 0
 * without doing any work.
 */
using MelneZo;
using System.Windows.Forms;
using System.IO;

namespace DnHtmlParser
{
	public class TextDisplayInfo : IPAINetStandardResourceInfo
	{
		private CPAIAddIn _addin = null;
		private CPAIResource _resource = null;

		public TextDisplayInfo(CPAIResource resource, CPAIAddIn addin)
		{
			_resource = resource;
			_addin = addin;
		}

		public int Destroy()
		{
			return 0;
		}

		public int GetData(ref string filepath, ref bool bTemporary)
		{
			string resourceParser = _resource.GetProperty(enmDefaultResourceProperties.RESOURCE_PARSER).ToString();
			string fileParser = _resource.GetProperty(enmDefaultResourceProperties.FILE_PARSER).ToString();
			
			// The file parser is checked first, so it wins when both properties match; when
			// neither matches, filepath and bTemporary keep their incoming values and 0 is still
			// returned.
			if(fileParser == "AddIn:HTML 解析器")
			{
				CPAIStringList list = _resource.GetStringList();
				filepath = list.GetResFile(_addin, enmResFileStoreType.SOURCELIST,"file");
				bTemporary = false;
			}
			else if(resourceParser == "AddIn:HTML 解析器")
			{
				// GetTempFileName creates an empty file, so OpenOrCreate opens that file and the
				// write starts at offset 0.
				filepath = Path.GetTempFileName();

				byte[] buffer = _resource.GetProperty ("HTMLPage") as byte[];

				FileStream f = new FileStream(filepath, FileMode.OpenOrCreate);
				f.Write(buffer, 0, buffer.Length);
				f.Flush();
				f.Close();

				bTemporary = true;
			}

			return 0;
		}

		public int GetTokenTextPosition(CPAIToken token, ref int line, ref int col, ref int len)
		{
			return 0;
		}

		public int GetType()
		{
			return 0;
		}

		int IPAINetStandardResourceInfo.GetData(ref string filepath, ref bool bTemporary)
		{
			return GetData(ref filepath, ref bTemporary);
		}

		int IPAINetStandardResourceInfo.GetTokenTextPosition(CPAIToken token, ref int line, ref int col, ref int len)
		{
			return GetTokenTextPosition(token, ref line, ref col, ref len);
		}

		int IPAINetStandardResourceInfo.Destroy()
		{
			return Destroy();
		}
	}
}
