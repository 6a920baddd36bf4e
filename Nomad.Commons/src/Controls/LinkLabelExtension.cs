using System.Collections.Generic;
using System.Windows.Forms;

namespace Nomad.Commons.Controls
{
	/// <summary>Contains extension methods for link labels.</summary>
	public static class LinkLabelExtension
	{
		/// <summary>Turns each <c>&lt;a&gt;text&lt;/a&gt;</c> of the label's text into a link on that text and drops the tags; a text without tags keeps its links.</summary>
		public static void ParseLinks(this LinkLabel label)
		{
			string text = label.Text;
			List<LinkArea> areas = new List<LinkArea>();
			int start = text.IndexOf("<a>"), end;
			while ((start >= 0) && ((end = text.IndexOf("</a>", start)) >= 0))
			{
				text = text.Remove(end, 4).Remove(start, 3);
				areas.Add(new LinkArea(start, end - start - 3));
				start = text.IndexOf("<a>", end - 3);
			}
			if (areas.Count == 0) return;
			label.Text = text;
			label.Links.Clear();
			foreach (LinkArea area in areas) label.Links.Add(area.Start, area.Length);
		}
	}
}
