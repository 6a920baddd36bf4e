using System.Diagnostics;

namespace Nomad.Commons.IO
{
	/// <summary>Contains helper methods for paths and links.</summary>
	public static class PathHelper
	{
		/// <summary>Opens <paramref name="uri"/> in the default browser.</summary>
		public static void StartUri(string uri)
		{
			Process.Start(uri);
		}
	}
}
