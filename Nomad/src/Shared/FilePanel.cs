/*
 * Shows one folder's contents in a details ListView and keeps track of the folder, its sorted
 * items and the focused row for one side of a TwoPanelTab. Setting CurrentFolder reloads
 * everything in order: it reads the parent, sorts the content, rebuilds the rows (with a ".." row
 * on top when there is a parent), focuses the first row and raises CurrentFolderChanged. Each
 * row's Tag holds the item it shows, and FocusedItem and Selection read it back from there.
 * Activating a row that holds a folder goes back through the same setter, and entering the list
 * makes this panel the tab's current one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using Nomad.FileSystem.Property;
using Nomad.FileSystem.Virtual;

namespace Nomad.Shared
{
    /// <summary>
    /// A panel listing its current folder's items (name, size, date, attributes); the first row,
    /// "..", stands for the parent folder.
    /// </summary>
    public class FilePanel : Panel, IPanel
    {
        /// <summary>
        /// One converter shared by every panel for the Attributes column.
        /// </summary>
        private static readonly TypeConverter AttributesConverter = new AttributesTypeConverter();
        /// <summary>
        /// Owning tab; its CurrentPanel is moved here whenever the list gains focus.
        /// </summary>
        private readonly TwoPanelTab Tab;
        private IVirtualFolder _CurrentFolder;
        private IVirtualFolder _ParentFolder;
        /// <summary>
        /// Sorted content of the current folder without the ".." row; null until CurrentFolder is
        /// first set.
        /// </summary>
        private List<IVirtualItem> _Items;

        public readonly ListView List = new ListView { View = View.Details, Dock = DockStyle.Fill, FullRowSelect = true, HideSelection = false };

        public FilePanel(TwoPanelTab tab)
        {
            Tab = tab;
            List.Columns.Add("Name", 150);
            List.Columns.Add("Size", 80, HorizontalAlignment.Right);
            List.Columns.Add("Date", 120);
            List.Columns.Add("Attributes", 70);
            // ItemActivate fires on double-click and on Enter, so both open folders.
            List.ItemActivate += (sender, e) => OpenFocusedItem();
            // Gaining focus makes this the tab's current panel, which can rename the tab after
            // this panel's folder.
            List.Enter += (sender, e) => Tab.CurrentPanel = this;
            Controls.Add(List);
        }

        public IVirtualFolder CurrentFolder
        {
            get { return _CurrentFolder; }
            set
            {
                // The value must not be null, because its Parent and content are read straight
                // away.
                _CurrentFolder = value;
                _ParentFolder = value.Parent;
                // Sorted once with the default comparer; the rows are added in this order.
                _Items = value.GetContent().OrderBy(item => item, VirtualItemComparer.Default).ToList();
                // Redrawing is suspended while the rows are cleared and rebuilt.
                List.BeginUpdate();
                List.Items.Clear();
                // A folder without a parent gets no ".." row. That row's Tag is the parent folder
                // itself, so OpenFocusedItem can open it like any other folder.
                if (_ParentFolder != null)
                    List.Items.Add(new ListViewItem(new[] { "..", "", "", "" }) { Tag = _ParentFolder });
                foreach (IVirtualItem item in _Items)
                    List.Items.Add(new ListViewItem(new[] { item.Name, PropertyText(item, VirtualProperty.Size, SizeTypeConverter.Default),
                        PropertyText(item, VirtualProperty.LastWriteTime, DateTimeTypeConverter.Default), AttributesConverter.ConvertToString(item.Attributes) }) { Tag = item });
                List.EndUpdate();
                // The focus goes to ".." when it exists, otherwise to the first item; an empty
                // folder without a parent has no rows to focus.
                if (List.Items.Count > 0)
                    List.Items[0].Focused = true;
                CurrentFolderChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private static string PropertyText(IVirtualItem item, int propertyId, TypeConverter converter)
        {
            // Gives empty text when the item does not offer the property.
            return item.IsPropertyAvailable(propertyId) ? converter.ConvertToString(item[propertyId]) : "";
        }

        public event EventHandler CurrentFolderChanged;

        public IVirtualFolder ParentFolder
        {
            get { return _ParentFolder; }
        }

        public IVirtualItem FocusedItem
        {
            // Null when no row is focused.
            get { return List.FocusedItem?.Tag as IVirtualItem; }
        }

        public IEnumerable<IVirtualItem> Items
        {
            get { return _Items; }
        }

        public IEnumerable<IVirtualItem> Selection
        {
            // Leaves out the ".." row by comparing each Tag with the parent folder reference. The
            // result is copied into a list, so a later reload does not change it.
            get { return List.SelectedItems.Cast<ListViewItem>().Where(row => row.Tag != _ParentFolder).Select(row => (IVirtualItem)row.Tag).ToList(); }
        }

        public bool Active
        {
            get { return Tab.CurrentPanel == this; }
        }

        public bool Activate()
        {
            // The panel is made current before it takes focus, so the Enter handler finds it
            // already current and the CurrentPanel setter returns early.
            Tab.CurrentPanel = this;
            List.Focus();
            return true;
        }

        /// <summary>
        /// Opens the focused row when it is a folder or the parent entry; runs on double-click and Enter.
        /// </summary>
        public void OpenFocusedItem()
        {
            // Files are ignored; only folders, including the parent behind "..", replace the
            // current folder.
            IVirtualFolder folder = FocusedItem as IVirtualFolder;
            if (folder != null)
                CurrentFolder = folder;
        }

        public void DockControl(DockStyle style, Control control)
        {
            control.Dock = style;
            Controls.Add(control);
        }

        public IEnumerable<Control> GetDockedControls()
        {
            // Every child except the list itself, which means the controls added through
            // DockControl.
            return Controls.Cast<Control>().Where(control => control != List);
        }
    }
}
