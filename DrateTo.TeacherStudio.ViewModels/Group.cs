using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>A keyed group of items, e.g. the students under one initial letter.</summary>
    public class Group<T> : ObservableCollection<T>
    {
        public Group(string key, IEnumerable<T> items) : base(items)
        {
            Key = key;
        }

        public string Key { get; }
    }
}
