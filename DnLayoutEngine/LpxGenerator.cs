/*
 * Writes a resource and its tokens as an XML string in memory, in the form lpx/file/resource with
 * one token element per token that has an optimal size. Each token element holds a source section
 * and a target section, and each section has a layout element (position, size, optimal size) and,
 * when the token has text, a string element. Generate closes the writer at the end, so each
 * instance produces one document.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using MelneZo;

namespace DnLayoutEngine
{
	public class LpxGenerator
	{
		private CPAIResource m_Resource;
		private XmlTextWriter m_Writer;
		private MemoryStream m_Stream;
		private CPAIOptimizeLayout m_Options;
		
		public LpxGenerator(CPAIResource resource, CPAIOptimizeLayout options)
		{
			m_Resource = resource;
			m_Stream = new MemoryStream();
			m_Writer = new XmlTextWriter(m_Stream, Encoding.UTF8);
			m_Options = options;
		}

		public string Generate()
		{
			object obj;
			int i;
			CPAIToken token;
			// Stays empty until the first token supplies the resource's ID.
			string parentid = "";
			string tokenid;

			obj = m_Resource.GetProperty(enmDefaultResourceProperties.RESNAME);
			m_Resource.GetProperty(enmDefaultResourceProperties.RESTYPE);

			m_Writer.WriteStartDocument();
			m_Writer.WriteStartElement("lpx");
			m_Writer.WriteAttributeString("version", "1.0");
			m_Writer.WriteStartElement("file");
			m_Writer.WriteAttributeString("datatype", "unknown");
			m_Writer.WriteAttributeString("id", "1");
			m_Writer.WriteAttributeString("name", "temp");
			m_Writer.WriteStartElement("resource");
			// When the resource has no name, the fallback is "temp".
			if(obj != null)
				m_Writer.WriteAttributeString("name", obj.ToString());
			else
				m_Writer.WriteAttributeString("name", "temp");
			m_Writer.WriteAttributeString("id", "0");
			m_Writer.WriteAttributeString("type", "dialog");

			i = 0;

			// Because i is post-incremented, i is 1 inside the loop for token 0, the resource
			// itself. Example: token 0 gets parent "-1" and sets parentid to its own ID. Tokens 1,
			// 2 and so on all get that ID as their parent, so the controls form one flat level
			// under the resource.
			while((token = m_Resource.GetToken(i++, false)) != null)
			{
				if(i == 1) // resource
				{
					tokenid = "-1";
					parentid = token.GetProperty(
						enmTokenProperties.ID, 
						PropSelectionType.Source).ToString();
				}
				else
				{
					tokenid = parentid;
				}

				WriteToken(token, tokenid);
			}

			// The three closing tags close resource, file and lpx in that order.
			// WriteFullEndElement writes an explicit closing tag even when an element is empty.
			m_Writer.WriteFullEndElement();
			m_Writer.WriteFullEndElement();
			m_Writer.WriteFullEndElement();
			// Flush pushes the writer's buffered output into the stream before the buffer is read.
			m_Writer.Flush();
			
			// Skips the three bytes of the UTF-8 preamble. GetBuffer may be longer than Length,
			// so Length bounds the read.
			int preamble = Encoding.UTF8.GetPreamble().Length;
			string s = Encoding.UTF8.GetString(m_Stream.GetBuffer(), preamble, (int)m_Stream.Length - preamble);
			// Closing the writer also closes the memory stream, so the string must be decoded
			// before this call.
			m_Writer.Close();

			return s;
		}

		private void WriteToken(CPAIToken token, string parentid)
		{
			object cx, cy, tokentype, id;

			// do not optimize flag args, etc.
			cy = token.GetProperty(enmTokenProperties.CTL_OPTIMAL_CY, 
				PropSelectionType.Target);
			cx = token.GetProperty(enmTokenProperties.CTL_OPTIMAL_CX, 
				PropSelectionType.Target);

			// A token that lacks either optimal dimension on the target side gets no token element
			// at all.
			if(cx == null || cy == null)
				return;

			tokentype = token.GetProperty(enmTokenProperties.CLASS, 
				PropSelectionType.Source);
			token.GetProperty(enmTokenProperties.VARIABLE_ID, 
				PropSelectionType.Source);
			id = token.GetProperty(enmTokenProperties.ID, 
				PropSelectionType.Source);

			m_Writer.WriteStartElement("token");
			m_Writer.WriteAttributeString("name", tokentype.ToString());
			m_Writer.WriteAttributeString("id", id.ToString());
			m_Writer.WriteAttributeString("parentid", parentid);

			// 1. Write out source properties
			WriteInnerTokenData(token, cx, cy, PropSelectionType.Source, "source");
			
			// 2. Write out target properties
			PropSelectionType select;
			// Starting from the source makes the target section repeat the source geometry and
			// strings.
			if((m_Options.Flags & OptimizeLayoutFlags.OLF_STARTFROMSOURCE) != 0)
				select = PropSelectionType.Source;
			else
				select = PropSelectionType.Target;

			// The source section always reads Source properties. Only this target section follows
			// the start-from-source flag.
			WriteInnerTokenData(token, cx, cy, select, "target");

			m_Writer.WriteEndElement();
		}

		/// <summary>
		/// The optimal size passed in is the target-side value and is written unchanged into both
		/// sections.
		/// </summary>
		private void WriteInnerTokenData(CPAIToken token, 
			object cxOpt, object cyOpt, PropSelectionType select, string part)
		{
			object left, top, cx, cy, obj;

			m_Writer.WriteStartElement(part);

			left = token.GetProperty(enmTokenProperties.CTL_X, select);
			top = token.GetProperty(enmTokenProperties.CTL_Y, select);
			// The size attribute below is written as "width,height".
			cy = token.GetProperty(enmTokenProperties.CTL_CY, select);
			cx = token.GetProperty(enmTokenProperties.CTL_CX, select);

			// Only a present X coordinate triggers the layout element, and top, cx and cy are then
			// converted with ToString as well. Example: X 10, Y 20, CX 50, CY 14 gives position
			// "10,20" and size "50,14".
			if(left != null)
			{
				m_Writer.WriteStartElement("layout");
				m_Writer.WriteAttributeString("position", left.ToString() + "," + top.ToString());
				m_Writer.WriteAttributeString("size", cx.ToString() + "," + cy.ToString());
				
				// 3. Write the optimal size as an extra.
				m_Writer.WriteAttributeString("optimalsize", cxOpt.ToString() + "," + cyOpt.ToString());

				m_Writer.WriteEndElement();
			}

			// WriteString escapes XML special characters in the text.
			obj = token.GetProperty(enmTokenProperties.TEXT, select);

			if(obj != null)
			{
				m_Writer.WriteStartElement("string");
				m_Writer.WriteString(obj.ToString());
				m_Writer.WriteEndElement();
			}

			m_Writer.WriteEndElement();
		}
	}
}
