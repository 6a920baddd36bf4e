namespace Nomad.FileSystem.Property
{
	/// <summary>
	/// Gives read access to the properties of an item by their ids (see <see cref="VirtualProperty"/>).
	/// </summary>
	public interface IGetVirtualProperty
	{
		/// <summary>
		/// Gets the value of the property, or <c>null</c> when the item has none.
		/// </summary>
		object this[int propertyId] { get; }
		/// <summary>
		/// Tells whether the item has a value for the property.
		/// </summary>
		PropertyAvailability GetPropertyAvailability(int propertyId);
	}

	/// <summary>
	/// Marks an item whose properties can be changed.
	/// </summary>
	public interface ISetVirtualProperty
	{
	}

	/// <summary>
	/// Marks a source of extra item properties.
	/// </summary>
	public interface IPropertyProvider
	{
	}
}
