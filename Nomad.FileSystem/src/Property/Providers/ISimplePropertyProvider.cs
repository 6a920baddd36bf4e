/*
 * Extends IPropertyProvider with a Register method that takes a Hashtable of options and returns a
 * bool.
 */
using System.Collections;
using Nomad.FileSystem.Property;

namespace Nomad.FileSystem.Property.Providers
{
    public interface ISimplePropertyProvider : IPropertyProvider
    {
        bool Register(Hashtable options);
    }
}
