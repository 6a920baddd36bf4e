using System;
using System.ComponentModel;
using System.IO;
using Nomad.FileSystem.Property;

namespace Nomad.FileSystem.Virtual
{
	/// <summary>
	/// Represents an event received within <see cref="IFileSystemService.ItemCreated"/>, <see cref="IFileSystemService.ItemDeleted"/> or <see cref="IFileSystemService.ItemChanged"/> events.
	/// </summary>
	/// <seealso cref="IFileSystemService"/>
	public
	class VirtualItemEventArgs : EventArgs
	{
		private IVirtualItem _Item;

		/// <summary>
		/// Initializes a new instance with the specified <see cref="Item"/>.
		/// </summary>
		public
		VirtualItemEventArgs(IVirtualItem item)
		{
			_Item = item;
		}

		/// <summary>
		/// Gets the <see cref="IVirtualItem"/> to which the action applied.
		/// </summary>
		public
		IVirtualItem Item
		{
			get { return _Item; }
		}
	}

	/// <summary>
	/// Represents an event received within <see cref="IFileSystemService.ItemChanged"/> event.
	/// </summary>
	/// <seealso cref="IFileSystemService"/>
	public
	class VirtualItemChangedEventArgs : VirtualItemEventArgs
	{
		public readonly WatcherChangeTypes ChangeType;
		public readonly VirtualPropertySet PropertySet;

		public
		VirtualItemChangedEventArgs(WatcherChangeTypes changeType, IVirtualItem item)
			: base(item)
		{
			ChangeType = changeType;
			// A change given only by type counts as touching every property.
			PropertySet = VirtualProperty.All;
		}

		public
		VirtualItemChangedEventArgs(IVirtualItem item, VirtualPropertySet propertySet)
			: base(item)
		{
			// A change given by a property set is always reported as Changed.
			ChangeType = WatcherChangeTypes.Changed;
			PropertySet = propertySet;
		}
	}

	/// <summary>
	/// Represents an event received within <see cref="IFileSystemService.ItemCreating"/> or <see cref="IFileSystemService.ItemDeleting"/> events.
	/// </summary>
	/// <seealso cref="IFileSystemService"/>
	public
	class CancelVirtualItemEventArgs : CancelEventArgs
	{
		private IVirtualItem _Item;

		/// <summary>
		/// Initializes a new instance with the specified <see cref="Item"/>.
		/// </summary>
		public
		CancelVirtualItemEventArgs(IVirtualItem item)
		{
			_Item = item;
		}

		/// <summary>
		/// Gets the <see cref="IVirtualItem"/> to which the action applies.
		/// </summary>
		public
		IVirtualItem Item
		{
			get { return _Item; }
		}
	}

	/// <summary>
	/// Represents an event received within <see cref="IFileSystemService.InvokingVerb"/> or <see cref="IFileSystemService.ExecutingVerb"/> events.
	/// </summary>
	/// <seealso cref="IFileSystemService"/>
	public
	class HandleVirtualItemEventArgs : HandledEventArgs
	{
		private IVirtualItem _Item;

		/// <summary>
		/// Initializes a new instance with the specified <see cref="Item"/>.
		/// </summary>
		public
		HandleVirtualItemEventArgs(IVirtualItem item)
		{
			_Item = item;
		}

		/// <summary>
		/// Gets the <see cref="IVirtualItem"/> to which the action applies.
		/// </summary>
		public
		IVirtualItem Item
		{
			get { return _Item; }
		}
	}

	/// <summary>
	/// Represents an event received within <see cref="IFileSystemService.ExecutingVerb"/> event.
	/// </summary>
	/// <seealso cref="IFileSystemService"/>
	public
	class ExecuteVirtualItemVerbEventArgs : HandleVirtualItemEventArgs
	{
		private String _Verb;

		/// <summary>
		/// Initializes a new instance with the specified <see cref="Item"/> and <see cref="Verb"/>.
		/// </summary>
		/// <param name="item">The <see cref="IVirtualItem"/> to which the action applies.</param>
		/// <param name="verb">The verb to execute within the item.</param>
		public
		ExecuteVirtualItemVerbEventArgs(IVirtualItem item, String verb)
			: base(item)
		{
			_Verb = verb;
		}

		/// <summary>
		/// Gets the verb to execute within the item.
		/// </summary>
		public
		String Verb
		{
			get { return _Verb; }
		}
	}

	/// <summary>
	/// Represents an event received within <see cref="IFileSystemService.Executing"/> event.
	/// </summary>
	/// <seealso cref="IFileSystemService"/>
	public
	class ExecuteVerbEventArgs : HandledEventArgs
	{
		private String _Verb;

		/// <summary>
		/// Initializes a new instance with the specified <see cref="Verb"/>.
		/// </summary>
		/// <param name="verb">The verb to execute within the item.</param>
		public
		ExecuteVerbEventArgs(String verb)
		{
			_Verb = verb;
		}

		/// <summary>
		/// Gets the verb to execute within the item.
		/// </summary>
		public
		String Verb
		{
			get { return _Verb; }
		}
	}
}
