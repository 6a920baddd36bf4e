/*
 * Lists plugin folders read from configuration as a map of <add>, <remove> and <clear> entries,
 * keyed by each folder path in invariant upper case. The indexer folds its argument the same way,
 * so lookups ignore letter case. Entries come only from configuration, because no Add or Remove is
 * exposed here.
 */
using System;
using System.Configuration;

namespace Nomad.Commons.Plugin
{ 
  /// <include file='docs.xml' path='docs/class[@name="PluginFolderCollection"]/*' />
  public class PluginFolderCollection : ConfigurationElementCollection
  {    
    /// <include file='docs.xml' path='docs/member[@name="PluginFolderCollection.CollectionType"]/*' />
    public override System.Configuration.ConfigurationElementCollectionType 
      CollectionType
    {
      get
      {
        return ConfigurationElementCollectionType.AddRemoveClearMap;
      }
    }

    /// <include file='docs.xml' path='docs/member[@name="PluginFolderCollection.CreateNewElement"]/*' />
    protected override ConfigurationElement CreateNewElement()
    {
      return new PluginFolderElement();
    }

    /// <include file='docs.xml' path='docs/member[@name="PluginFolderCollection.GetElementKey"]/*' />
    protected override object GetElementKey(ConfigurationElement element)
    {
      // Every element needs a non-null Folder, or computing its key throws.
      return ((PluginFolderElement)element).Folder.ToUpperInvariant();
    }
    
    /// <include file='docs.xml' path='docs/member[@name="PluginFolderCollection.this_[]"]/*' />
    public PluginFolderElement this[string key]
    {
      get
      {
        return (PluginFolderElement)
          BaseGet(key.ToUpperInvariant());
      }
    }
  }
}
