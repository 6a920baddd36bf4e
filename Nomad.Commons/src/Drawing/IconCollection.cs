/*
 * Abstract base for a collection of images keyed by size; Create returns an IconList typed as
 * IDictionary<Size, Image>, and derived types can pack a Size into one 32-bit key with FromSize
 * and unpack it with ToSize.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Nomad.Commons.Drawing
{
	public abstract class IconCollection : IEnumerable
	{
		public static IDictionary<Size, Image> Create()
		{
			return new IconList();
		}

		/// <summary>
		/// Height goes in the upper 16 bits and Width in the lower 16, so Size(32, 16) becomes
		/// 0x00100020.
		/// </summary>
		protected static UInt32 FromSize(ref Size key)
		{
			return (UInt32)(key.Height << 16 | (UInt16)key.Width);
		}

		/// <summary>
		/// Reverses FromSize; each component comes back in the range 0 to 65535.
		/// </summary>
		protected static Size ToSize(UInt32 key)
		{
			return new Size(
				(UInt16)(key & 0xffff),
				(UInt16)((key >> 16) & 0xffff));
		}

		public void Add(KeyValuePair<Size, Image> item)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public bool Contains(KeyValuePair<Size, Image> item)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void CopyTo(KeyValuePair<Size, Image>[] array, int arrayIndex)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public bool Remove(KeyValuePair<Size, Image> item)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			throw new Exception("The method or operation is not implemented.");
		}
		#endregion
	}
}
