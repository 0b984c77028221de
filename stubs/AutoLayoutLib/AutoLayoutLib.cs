// Stand-in for the auto-layout optimizer (AutoLayoutLib), outside code that can't be had: only
// the members that the layout engine calls. It does the work for real from its LPX input: every
// token gets a modified/layout position and size, computed from its target layout and optimal
// size under the six settings below.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace AutoLayoutLib
{
	public static class AutoLayoutLib
	{
		/// <summary>Controls wider or taller than their optimal size shrink to it.</summary>
		public static bool AllowSmaller;
		/// <summary>How much of the dialog's unused margin (percent) the controls may grow into
		/// before the dialog grows.</summary>
		public static int UnusedAreaGrowth;
		/// <summary>Containers stretch round the controls they held.</summary>
		public static bool StretchOverlapped;
		/// <summary>Right and bottom edges that were shared stay shared.</summary>
		public static bool StretchCommonEdges;
		/// <summary>Slack in pixels for a control to count as held by a container.</summary>
		public static int ChildTolerance;
		/// <summary>Space kept between neighbours that a growing control pushes away.</summary>
		public static int MinimalSpace;

		class Box
		{
			public XmlElement Token;
			public int X, Y, W, H;
			public int[] Orig;
			public List<Box> Held = new List<Box>();
			public int Right { get { return X + W; } }
			public int Bottom { get { return Y + H; } }
			public int OrigRight { get { return Orig[0] + Orig[2]; } }
			public int OrigBottom { get { return Orig[1] + Orig[3]; } }
		}

		static int[] Pair(XmlElement layout, string name)
		{
			string[] parts = layout.GetAttribute(name).Split(',');
			return new[] { (int)Math.Round(double.Parse(parts[0], CultureInfo.InvariantCulture)), (int)Math.Round(double.Parse(parts[1], CultureInfo.InvariantCulture)) };
		}

		public static string Optimize(string lpx)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(lpx);
			Box dialog = null;
			List<Box> controls = new List<Box>();
			foreach (XmlElement token in doc.SelectNodes("lpx/file/resource/token"))
			{
				XmlElement layout = (XmlElement)token.SelectSingleNode("target/layout");
				if (layout == null)
				{
					continue;
				}
				int[] pos = Pair(layout, "position");
				int[] size = Pair(layout, "size");
				Box box = new Box { Token = token, X = pos[0], Y = pos[1], W = size[0], H = size[1] };
				box.Orig = new[] { box.X, box.Y, box.W, box.H };
				if (token.GetAttribute("parentid") == "-1")
				{
					dialog = box;
					continue;
				}
				int[] optimal = Pair(layout, "optimalsize");
				if (optimal[0] > box.W || AllowSmaller)
				{
					box.W = optimal[0];
				}
				if (optimal[1] > box.H || AllowSmaller)
				{
					box.H = optimal[1];
				}
				controls.Add(box);
			}
			foreach (Box container in controls)
			{
				foreach (Box child in controls)
				{
					if (child != container && child.Orig[0] >= container.Orig[0] - ChildTolerance && child.Orig[1] >= container.Orig[1] - ChildTolerance
						&& child.OrigRight <= container.OrigRight + ChildTolerance && child.OrigBottom <= container.OrigBottom + ChildTolerance)
					{
						container.Held.Add(child);
					}
				}
			}
			// Pushing, stretching and edge sharing feed each other: repeat until nothing changes.
			for (int pass = 0; pass <= 4 * controls.Count && Arrange(controls); pass++)
			{
			}
			if (dialog != null)
			{
				GrowDialog(dialog, controls);
			}
			foreach (Box box in controls)
			{
				Write(doc, box);
			}
			if (dialog != null)
			{
				Write(doc, dialog);
			}
			return doc.OuterXml;
		}

		static bool Arrange(List<Box> controls)
		{
			bool changed = false;
			foreach (Box a in controls)
			{
				foreach (Box b in controls)
				{
					if (a == b)
					{
						continue;
					}
					if (StretchCommonEdges && a.OrigRight == b.OrigRight && a.Right > b.Right)
					{
						b.W = a.Right - b.X;
						changed = true;
					}
					if (StretchCommonEdges && a.OrigBottom == b.OrigBottom && a.Bottom > b.Bottom)
					{
						b.H = a.Bottom - b.Y;
						changed = true;
					}
					if (a.Held.Contains(b))
					{
						// A container keeps its margins round the controls it held.
						if (StretchOverlapped && b.Right + a.OrigRight - b.OrigRight > a.Right)
						{
							a.W = b.Right + a.OrigRight - b.OrigRight - a.X;
							changed = true;
						}
						if (StretchOverlapped && b.Bottom + a.OrigBottom - b.OrigBottom > a.Bottom)
						{
							a.H = b.Bottom + a.OrigBottom - b.OrigBottom - a.Y;
							changed = true;
						}
						continue;
					}
					if (b.Held.Contains(a))
					{
						continue;
					}
					// A neighbour to the right (or below) keeps the space it had, MinimalSpace at most.
					bool sameRow = a.Orig[1] < b.OrigBottom && b.Orig[1] < a.OrigBottom;
					bool sameColumn = a.Orig[0] < b.OrigRight && b.Orig[0] < a.OrigRight;
					if (sameRow && b.Orig[0] >= a.OrigRight)
					{
						changed |= Move(b, a.Right + Math.Min(MinimalSpace, b.Orig[0] - a.OrigRight) - b.X, 0);
					}
					else if (sameColumn && b.Orig[1] >= a.OrigBottom)
					{
						changed |= Move(b, 0, a.Bottom + Math.Min(MinimalSpace, b.Orig[1] - a.OrigBottom) - b.Y);
					}
				}
			}
			return changed;
		}

		static bool Move(Box box, int dx, int dy)
		{
			if (dx <= 0 && dy <= 0)
			{
				return false;
			}
			box.X += Math.Max(dx, 0);
			box.Y += Math.Max(dy, 0);
			foreach (Box child in box.Held)
			{
				child.X += Math.Max(dx, 0);
				child.Y += Math.Max(dy, 0);
			}
			return true;
		}

		/// <summary>
		/// The dialog grows to enclose every control. Of its unused margin (right of and below the
		/// controls) the controls may take UnusedAreaGrowth percent, and never the last MinimalSpace.
		/// </summary>
		static void GrowDialog(Box dialog, List<Box> controls)
		{
			int right = 0, bottom = 0, origRight = 0, origBottom = 0;
			foreach (Box box in controls)
			{
				right = Math.Max(right, box.Right);
				bottom = Math.Max(bottom, box.Bottom);
				origRight = Math.Max(origRight, box.OrigRight);
				origBottom = Math.Max(origBottom, box.OrigBottom);
			}
			dialog.W = Math.Max(dialog.W, right + Keep(dialog.W - origRight));
			dialog.H = Math.Max(dialog.H, bottom + Keep(dialog.H - origBottom));
		}

		static int Keep(int margin)
		{
			return Math.Max(Math.Min(margin, MinimalSpace), margin - margin * UnusedAreaGrowth / 100);
		}

		static void Write(XmlDocument doc, Box box)
		{
			XmlElement layout = doc.CreateElement("layout");
			layout.SetAttribute("position", box.X + "," + box.Y);
			layout.SetAttribute("size", box.W + "," + box.H);
			box.Token.AppendChild(doc.CreateElement("modified")).AppendChild(layout);
		}
	}
}
