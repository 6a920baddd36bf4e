using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace Nomad.Commons.Resources
{
	/// <summary>A display name read through the ResourceManager of a resource class.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public class LocalizedDisplayNameAttribute : DisplayNameAttribute
	{
		private readonly Type ResourceType;
		private readonly string ResourceName;

		/// <summary>Names the resource class and the string resource that holds the display name.</summary>
		public LocalizedDisplayNameAttribute(Type resourceType, string resourceName)
		{
			this.ResourceType = resourceType;
			this.ResourceName = resourceName;
		}

		public override string DisplayName
		{
			get
			{
				PropertyInfo property = this.ResourceType.GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
				return ((ResourceManager)property.GetValue(null, null)).GetString(this.ResourceName);
			}
		}
	}
}
