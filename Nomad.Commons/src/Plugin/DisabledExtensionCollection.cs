/*
 * Holds the GUIDs of extension classes that are marked as disabled, as a configuration collection
 * that reads <add>, <remove> and <clear> entries. Each entry is keyed by its ClassGuid, so Remove
 * and the indexer look entries up by that GUID. Add(Guid) wraps the GUID in a new element and
 * hands it to the element overload.
 */
using System;
using System.Configuration;
using System.Runtime.InteropServices;

namespace Nomad.Commons.Plugin
{ 
  /// <include file='docs.xml' path='docs/class[@name="DisabledExtensionCollection"]/*' />
  public class DisabledExtensionCollection : ConfigurationElementCollection
  {    
    /// <include file='docs.xml' path='docs/member[@name="DisabledExtensionCollection.Add"]/*' />
    public void Add(Guid classGuid)
    {
      DisabledExtensionElement disabledExtension 
        = new DisabledExtensionElement();
      disabledExtension.ClassGuid = classGuid;
      // Going through the element overload gives both Add forms the same duplicate handling.
      this.Add(disabledExtension);
    }
    
    /// <include file='docs.xml' path='docs/member[@name="DisabledExtensionCollection.Add2"]/*' />
    public void Add(DisabledExtensionElement disabledExtension)
    {
      // The one-argument BaseAdd throws when an element with the same ClassGuid is already
      // present, because an AddRemoveClearMap collection reports ThrowOnDuplicate as true.
      BaseAdd(disabledExtension);
    }

    /// <include file='docs.xml' path='docs/member[@name="DisabledExtensionCollection.Remove"]/*' />
    public void Remove(Guid classGuid)
    {
      BaseRemove(classGuid);
    }

    /// <include file='docs.xml' path='docs/member[@name="DisabledExtensionCollection.CollectionType"]/*' />
    public override System.Configuration.ConfigurationElementCollectionType 
      CollectionType
    {
      get
      {
        return ConfigurationElementCollectionType.AddRemoveClearMap;
      }
    }

    /// <include file='docs.xml' path='docs/member[@name="DisabledExtensionCollection.CreateNewElement"]/*' />
    protected override ConfigurationElement CreateNewElement()
    {
      return new DisabledExtensionElement();
    }

    /// <include file='docs.xml' path='docs/member[@name="DisabledExtensionCollection.GetElementKey"]/*' />
    protected override object GetElementKey(ConfigurationElement element)
    {
      // The GUID itself is the key, so entries match by value with no case folding, unlike the
      // string-keyed plugin collections.
      return ((DisabledExtensionElement)element).ClassGuid;
    }
    
    /// <include file='docs.xml' path='docs/member[@name="DisabledExtensionCollection.this_[]"]/*' />
    public DisabledExtensionElement this[Guid key]
    {
      get
      {
        // BaseGet yields null for an unknown GUID, and the cast passes that null through instead
        // of failing.
        return (DisabledExtensionElement)
          BaseGet(key);
      }
    }
  }
}
