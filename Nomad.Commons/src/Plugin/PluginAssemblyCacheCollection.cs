/*
 * Keeps cached plugin assembly entries in a configuration collection keyed by each AssemblyPath,
 * folded to upper case with the invariant culture. Add, Remove and the indexer all use that folded
 * key, so paths that differ only in letter case, such as c:\Plugins\a.dll and C:\PLUGINS\A.DLL,
 * name one entry.
 */
using System;
using System.Configuration;

namespace Nomad.Commons.Plugin
{ 
  /// <include file='docs.xml' path='docs/class[@name="PluginCacheCollection"]/*' />
  public class PluginAssemblyCacheCollection 
    : ConfigurationElementCollection
  {            
    /// <include file='docs.xml' path='docs/member[@name="PluginCacheCollection.Add"]/*' />
    public void Add(PluginAssemblyCacheElement pluginAssembly)
    {
      // Passing false lets an entry whose folded path already exists replace the old one instead
      // of throwing.
      BaseAdd(pluginAssembly, false);
    }

    /// <include file='docs.xml' path='docs/member[@name="PluginCacheCollection.Remove"]/*' />
    public void Remove(String key)
    {
      // The key must be folded the same way as in GetElementKey, or no entry matches; a null key
      // throws here.
      BaseRemove(key.ToUpperInvariant());
    }

    /// <include file='docs.xml' path='docs/member[@name="PluginCacheCollection.CollectionType"]/*' />
    public override ConfigurationElementCollectionType 
      CollectionType
    {
      get
      {
        return ConfigurationElementCollectionType.AddRemoveClearMap;
      }
    }

    /// <include file='docs.xml' path='docs/member[@name="PluginCacheCollection.CreateNewElement"]/*' />
    protected override ConfigurationElement CreateNewElement()
    {
      return new PluginAssemblyCacheElement();
    }

    /// <include file='docs.xml' path='docs/member[@name="PluginCacheCollection.GetElementKey"]/*' />
    protected override object GetElementKey(ConfigurationElement element)
    {
      return ((PluginAssemblyCacheElement)element)
        .AssemblyPath.ToUpperInvariant();
    }

    /// <include file='docs.xml' path='docs/member[@name="PluginCacheCollection.this_[]"]/*' />
    public PluginAssemblyCacheElement this[String key]
    {
      get
      {
        // Returns null when no entry has that path.
        return (PluginAssemblyCacheElement)
          BaseGet(key.ToUpperInvariant());
      }
    }
  }
}
