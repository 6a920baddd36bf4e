/*
 * Adds a shorthand that treats any availability other than None as available.
 */
namespace Nomad.FileSystem.Property
{
	public static class GetVirtualPropertyExtender
	{
		public static bool IsPropertyAvailable(this IGetVirtualProperty source, int propertyId)
		{
			return source.GetPropertyAvailability(propertyId) != PropertyAvailability.None;
		}
	}
}
