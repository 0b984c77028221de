/*
 * Parses the optimized XML and writes each token's new position and size back into the matching
 * resource token. Every token element is matched to a resource token by numeric ID through a
 * linear scan. The match is fetched for update, its X, Y, CY and CX are set, and Update commits
 * them. The parsed document is kept in a static field that each call replaces.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using MelneZo;

namespace DnLayoutEngine
{
	public class LpxResourceModifier
	{
		static XmlDocument m_doc = null;

		/// <summary>
		/// Scans tokens from index 0 and returns the first whose source ID equals number. The ID
		/// property is cast straight to int. When bForUpdate is set, the same index is fetched
		/// again with true. Example: a match at index 3 leaves nIndex at 4, so GetToken(3, true) is
		/// requested.
		/// </summary>
		private static CPAIToken FindToken(CPAIResource resource, int number, bool bForUpdate)
		{
			// zero is the resource..
			int nIndex = 0;
			CPAIToken token = null;

			while((token = resource.GetToken(nIndex++, false)) != null)
			{
				int n = (int)token.GetProperty(enmTokenProperties.ID, PropSelectionType.Source);

				if(number == n)
				{
					if(bForUpdate)
						token = resource.GetToken(nIndex - 1, true);

					return token;
				}
			}

			return null;
		}

		public static void Modify(CPAIResource resource, string lpx)
		{
			m_doc = new XmlDocument();
			// With no resolver, external resources such as DTDs are not fetched while the string
			// is loaded.
			m_doc.XmlResolver = null;
			m_doc.LoadXml(lpx);

			XmlNodeList list = m_doc.SelectNodes("lpx/file/resource/token");

			for (int i= 0; i < list.Count; i++)
			{
				XmlNode node = list[i];
				// int.Parse throws FormatException on a non-numeric id.
				int number = int.Parse(node.Attributes["id"].Value);

				CPAIToken token = FindToken(resource, number, true);

				if(token != null)
				{
					// Generate writes only source and target sections, so this modified child has
					// to come from the optimizer's output.
					XmlNode layout = node.SelectSingleNode("modified/layout");
					string pos = layout.Attributes["position"].Value;
					string size = layout.Attributes["size"].Value;
					string x, y, cx, cy;
					char[] splitter = {','};
					// Example: position "10, 20" splits into "10" and " 20", and Trim strips the
					// space before parsing.
					string[] splitpos = pos.Split(splitter);
					string[] splitsize = size.Split(splitter);

					x = splitpos[0].Trim();
					y = splitpos[1].Trim();
					// Size is written as "width,height".
					cy = splitsize[1].Trim();
					cx = splitsize[0].Trim();

					token.SetProperty(enmTokenProperties.CTL_X, int.Parse(x));
					token.SetProperty(enmTokenProperties.CTL_Y, int.Parse(y));
					token.SetProperty(enmTokenProperties.CTL_CY, int.Parse(cy));
					token.SetProperty(enmTokenProperties.CTL_CX, int.Parse(cx));
					// All four properties are set before the single Update call.
					token.Update(0);
				}
			}
		}
	}
}
