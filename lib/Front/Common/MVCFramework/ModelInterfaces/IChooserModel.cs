using System;
using System.Collections.Generic;

namespace Brarovo.Front.Common.MVCFramework.ModelInterfaces
{
    /// <summary>
    /// A choice of one item among buttons; disposing it drops the items.
    /// </summary>
    public interface IChooserModel<T> : IDisposable
    {
        string Title { get; set; }

        int ColumnsCount { get; set; }

        IReadOnlyList<IChooserItem<T>> Items { get; }

        IChooserItem<T> SelectedItem { get; set; }

        void AddItem(T obj, object image, bool enabled, string text);
    }

    public interface IChooserItem<T>
    {
        T Object { get; }

        object Image { get; }

        bool Enabled { get; }

        string Text { get; }

        bool IsSelected { get; }
    }
}
