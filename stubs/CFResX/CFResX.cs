// Stand-in for the compact framework's resx reader and writer (CFResXResourceReader,
// CFResXResourceWriter), outside code that can't be had: only the members that
// ResourceStreamCFX calls, handing on to the framework's ResXResourceReader and ResXResourceWriter.
using System.Collections;
using System.IO;
using System.Resources;

namespace System.Windows.Forms.Design
{
	public class CFResXResourceReader
	{
		readonly ResXResourceReader m_reader;

		public CFResXResourceReader(Stream stream)
		{
			m_reader = new ResXResourceReader(stream);
			m_reader.UseResXDataNodes = true;
		}

		/// <summary>
		/// Each entry's value by name. An entry of a type that this machine can't load (a
		/// compact-framework type, say) comes as its ResXDataNode, which the writer takes back
		/// as it was.
		/// </summary>
		public IDictionaryEnumerator GetEnumerator()
		{
			Hashtable values = new Hashtable();
			IDictionaryEnumerator nodes = m_reader.GetEnumerator();
			while (nodes.MoveNext())
			{
				ResXDataNode node = (ResXDataNode)nodes.Value;
				try
				{
					values[nodes.Key] = node.GetValue((global::System.ComponentModel.Design.ITypeResolutionService)null);
				}
				catch (Exception)
				{
					values[nodes.Key] = node;
				}
			}
			return values.GetEnumerator();
		}

		public void Close()
		{
			m_reader.Close();
		}
	}

	public class CFResXResourceWriter
	{
		readonly ResXResourceWriter m_writer;

		public CFResXResourceWriter(Stream stream)
		{
			m_writer = new ResXResourceWriter(stream);
		}

		public CFResXResourceWriter(string fileName)
		{
			m_writer = new ResXResourceWriter(fileName);
		}

		public void AddResource(string name, string value)
		{
			m_writer.AddResource(name, value);
		}

		/// <summary>
		/// A ResXDataNode from the reader is written back as it was read.
		/// </summary>
		public void AddResource(string name, object value)
		{
			if (value is ResXDataNode)
			{
				m_writer.AddResource((ResXDataNode)value);
			}
			else
			{
				m_writer.AddResource(name, value);
			}
		}

		public void Generate()
		{
			m_writer.Generate();
		}

		public void Close()
		{
			m_writer.Close();
		}
	}
}
