/*
 * Keeps images in a dictionary keyed by a uint that FromSize makes from a Size, and turns the keys
 * back with ToSize when they are listed or enumerated. Every IDictionary member shown forwards to
 * that inner dictionary, so its rules for missing and duplicate keys hold here too.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Nomad.Commons.Drawing
{
	/// <summary>A dictionary of images keyed by their size.</summary>
	public class IconList : IconCollection, IDictionary<Size, Image>
	{
		private readonly Dictionary<uint, Image> Images = new Dictionary<uint, Image>();

		public Image this[Size key]
		{
			get { return Images[FromSize(ref key)]; }
			set { Images[FromSize(ref key)] = value; }
		}

		public ICollection<Size> Keys
		{
			// Builds a new list on each read, so changing it leaves the stored images untouched.
			get { return Images.Keys.Select(ToSize).ToList(); }
		}

		public ICollection<Image> Values
		{
			get { return Images.Values; }
		}

		public int Count
		{
			get { return Images.Count; }
		}

		public void Add(Size key, Image value)
		{
			Images.Add(FromSize(ref key), value);
		}

		public bool ContainsKey(Size key)
		{
			return Images.ContainsKey(FromSize(ref key));
		}

		public bool Remove(Size key)
		{
			return Images.Remove(FromSize(ref key));
		}

		public bool TryGetValue(Size key, out Image value)
		{
			return Images.TryGetValue(FromSize(ref key), out value);
		}

		public void Clear()
		{
			Images.Clear();
		}

		public IEnumerator<KeyValuePair<Size, Image>> GetEnumerator()
		{
			// Keys are converted one by one as the enumeration advances.
			return Images.Select(pair => new KeyValuePair<Size, Image>(ToSize(pair.Key), pair.Value)).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
