/*
 * A list of choices shown in a set number of columns, one by default. AddItem wraps each object in
 * a ChooserItem. Setting SelectedItem clears the old item's IsSelected flag and sets the new
 * one's. Dispose clears the selection and then empties the list.
 */
using System.Collections.Generic;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;

namespace Brarovo.Front.Model
{
    public class ChooserModel<T> : IChooserModel<T>
    {
        private readonly List<IChooserItem<T>> items = new List<IChooserItem<T>>();
        private IChooserItem<T> selectedItem;

        public string Title { get; set; }

        public int ColumnsCount { get; set; } = 1;

        public IReadOnlyList<IChooserItem<T>> Items
        {
            get { return items; }
        }

        public IChooserItem<T> SelectedItem
        {
            get { return selectedItem; }
            set
            {
                // Only ChooserItem instances carry the flag; an item of another IChooserItem type
                // is stored as selected but is not flagged.
                if (selectedItem is ChooserItem<T> old)
                {
                    old.IsSelected = false;
                }
                selectedItem = value;
                if (value is ChooserItem<T> selected)
                {
                    selected.IsSelected = true;
                }
            }
        }

        public void AddItem(T obj, object image, bool enabled, string text)
        {
            items.Add(new ChooserItem<T>(obj, image, enabled, text));
        }

        public void Dispose()
        {
            // Going through the setter unflags the selected item before the list is emptied.
            SelectedItem = null;
            items.Clear();
        }
    }

    public class ChooserItem<T> : IChooserItem<T>
    {
        public ChooserItem(T obj, object image, bool enabled, string text)
        {
            Object = obj;
            Image = image;
            Enabled = enabled;
            Text = text;
        }

        public T Object { get; }

        public object Image { get; }

        public bool Enabled { get; }

        public string Text { get; }

        /// <summary>
        /// Set by the chooser before it is shown, so the view reads it once.
        /// </summary>
        public bool IsSelected { get; set; }
    }
}
