using System;
using System.IO;

namespace Nomad.Commons
{
	/// <summary>Matches attributes that hold every <see cref="Include"/> flag and no <see cref="Exclude"/> flag.</summary>
	[Serializable]
	public class AttributeFilter
	{
		public FileAttributes Include;
		public FileAttributes Exclude;

		public AttributeFilter() { }
		public AttributeFilter(FileAttributes Include) : this(Include, 0) { }

		public AttributeFilter(FileAttributes Include, FileAttributes Exclude)
		{
			this.Include = Include;
			this.Exclude = Exclude;
		}

		/// <summary>True when <paramref name="obj"/> is an attribute filter with the same masks.</summary>
		public bool EqualTo(object obj)
		{
			AttributeFilter other = obj as AttributeFilter;
			return other != null && other.Include == Include && other.Exclude == Exclude;
		}

		protected bool MatchAttributes(FileAttributes attributes)
		{
			return (attributes & Include) == Include && (attributes & Exclude) == 0;
		}
	}
}
