// Stand-in for the Bindable.Linq library, which no registry here serves: only AsBindable and the
// Where and Concat that BugTrackerDragDrop calls on it, each giving a live collection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace Bindable.Linq
{
    public static class BindableQuery
    {
        public static BindableCollection<T> AsBindable<T>(this IEnumerable<T> source)
        {
            return new BindableCollection<T>(source, source);
        }
    }

    /// <summary>
    /// A query evaluated from its sources whenever it is enumerated. It raises CollectionChanged
    /// (Reset) when a source collection changes and, after Where, when an item of the source raises
    /// PropertyChanged and so enters or leaves the result. Where and Concat are instance methods,
    /// so they win over System.Linq's.
    /// </summary>
    public class BindableCollection<T> : IEnumerable<T>, INotifyCollectionChanged
    {
        private readonly IEnumerable<T> query;
        private readonly List<INotifyPropertyChanged> watchedItems = new List<INotifyPropertyChanged>();
        private IEnumerable<T> watchedSource;
        private List<T> lastResult;

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        internal BindableCollection(IEnumerable<T> query, params IEnumerable[] sources)
        {
            this.query = query;
            foreach (var source in sources.OfType<INotifyCollectionChanged>())
            {
                source.CollectionChanged += OnSourceChanged;
            }
        }

        public BindableCollection<T> Where(Func<T, bool> predicate)
        {
            var result = new BindableCollection<T>(Enumerable.Where(this, predicate), this);
            result.watchedSource = this;
            result.WatchItems();
            return result;
        }

        public BindableCollection<T> Concat(IEnumerable<T> second)
        {
            return new BindableCollection<T>(Enumerable.Concat(this, second), this, second);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return query.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private void WatchItems()
        {
            foreach (var item in watchedItems)
            {
                item.PropertyChanged -= OnItemChanged;
            }

            watchedItems.Clear();
            if (watchedSource != null)
            {
                watchedItems.AddRange(watchedSource.OfType<INotifyPropertyChanged>());
                foreach (var item in watchedItems)
                {
                    item.PropertyChanged += OnItemChanged;
                }

                lastResult = query.ToList();
            }
        }

        private void OnSourceChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            WatchItems();
            RaiseReset();
        }

        private void OnItemChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!query.SequenceEqual(lastResult))
            {
                lastResult = query.ToList();
                RaiseReset();
            }
        }

        private void RaiseReset()
        {
            var handler = CollectionChanged;
            if (handler != null)
            {
                handler(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }
    }
}
