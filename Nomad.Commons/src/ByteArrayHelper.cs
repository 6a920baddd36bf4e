using System.Text;

namespace Nomad.Commons
{
	/// <summary>Contains helper methods for byte arrays.</summary>
	public static class ByteArrayHelper
	{
		/// <summary>Returns the bytes as lowercase hex text, two digits a byte.</summary>
		public static string ToString(byte[] value)
		{
			StringBuilder sb = new StringBuilder(value.Length * 2);
			foreach (byte b in value)
				sb.Append(b.ToString("x2"));
			return sb.ToString();
		}
	}
}
