using System.Collections;
using System.Collections.Generic;

namespace Nomad.FileSystem.Property.Providers
{
    /// <summary>Describes a factory of <see cref="IPropertyProvider"/>s.</summary>
    public interface IPropertyProviderFactory : IEnumerable<string>
    {
        /// <summary>Creates new instance of <see cref="IPropertyProvider"/> implementor.</summary>
        IPropertyProvider CreateProvider(string providerKey);
        /// <summary>Gets friendly display name for the registered provider.</summary>
        string GetDisplayName(string providerKey);
    }
}
