using System;
using System.ComponentModel;
using System.Linq;
using Nomad.Commons.Collections;
using Nomad.FileSystem.Property;
using Nomad.FileSystem.Virtual;
using Nomad.FileSystem.Virtual.Filter;

// Lists a folder through Nomad's local file system: ListFolder.exe FOLDER [NAME-PATTERN]
// Items whose name matches the pattern (default *) are sorted folders first, names naturally,
// and printed with size, last write time and attributes.
class Program
{
	static int Main(string[] args)
	{
		if (args.Length < 1)
		{
			Console.Error.WriteLine("usage: ListFolder FOLDER [NAME-PATTERN]");
			return 2;
		}
		IVirtualFolder folder = (IVirtualFolder)new FileSystemManager().FromFullName(args[0], VirtualItemType.Folder);
		VirtualItemNameFilter filter = new VirtualItemNameFilter(args.Length > 1 ? args[1] : "*");

		var items = folder.GetContent().WhereParallel(filter.IsMatch).ToList();
		items.SortParallel(new VirtualItemComparer(VirtualProperty.Name, ListSortDirection.Ascending, NameComparison.Natural | NameComparison.FoldersFirst));

		TypeConverter attributes = new AttributesTypeConverter();
		foreach (IVirtualItem item in items)
		{
			object size = item[VirtualProperty.Size];
			Console.WriteLine("{0,12}  {1}  {2}  {3}",
				size != null ? SizeTypeConverter.Default.ConvertToString(size) : "<DIR>",
				DateTimeTypeConverter.Default.ConvertToString(item[VirtualProperty.LastWriteTime]),
				attributes.ConvertToString(item[VirtualProperty.Attributes]),
				item.Name);
		}
		return 0;
	}
}
