/*
 * A BindingList that sorts by one property and filters by one property equal to a text. Both
 * rebuild the item list through Reload. The filter keeps a copy of all items in _Unfiltered, and
 * RemoveFilter puts that copy back. RestoreSort reapplies the last sort after such a rebuild.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;

namespace SelviNix.EvdaRo.RenumDrawings
{
    /// <summary>
    /// Список для привязки с сортировкой по столбцу и фильтром вида "Свойство = 'значение'".
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>, IBindingListView
    {
        #region Fields

        private PropertyDescriptor _SortProperty;
        private ListSortDirection _SortDirection;
        private bool _IsSorted;
        private string _Filter;
        private List<T> _Unfiltered;

        #endregion Fields

        #region Sort

        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        protected override bool IsSortedCore
        {
            get { return _IsSorted; }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return _SortProperty; }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get { return _SortDirection; }
        }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            _SortProperty = prop;
            _SortDirection = direction;
            _IsSorted = true;
            // Compares raw property values with Comparer<object>.Default, so the values must be
            // comparable with each other. Descending order is the ascending list reversed.
            var sorted = Items.OrderBy(i => prop.GetValue(i), Comparer<object>.Default).ToList();
            if (direction == ListSortDirection.Descending) sorted.Reverse();
            Reload(sorted);
        }

        protected override void RemoveSortCore()
        {
            // Only clears the flag; the items stay in their sorted order.
            _IsSorted = false;
        }

        /// <summary>
        /// Повторяет последнюю сортировку после перезагрузки списка
        /// </summary>
        public void RestoreSort()
        {
            if (_IsSorted) ApplySortCore(_SortProperty, _SortDirection);
        }

        #endregion Sort

        #region Filter

        public string Filter
        {
            get { return _Filter; }
            set
            {
                RemoveFilter();
                if (string.IsNullOrEmpty(value)) return;
                // Accepts the form Name = 'text'. For "Mark = 'B1'", group 1 is Mark and group 2
                // is B1. The name must be a property of T, or an ArgumentException follows after
                // the previous filter has already been removed.
                Match m = Regex.Match(value, @"^\s*(\w+)\s*=\s*'(.*)'\s*$");
                PropertyDescriptor prop = TypeDescriptor.GetProperties(typeof(T))[m.Groups[1].Value];
                if (!m.Success || prop == null) throw new ArgumentException(value);
                _Unfiltered = Items.ToList();
                _Filter = value;
                // Values are compared as strings by exact match, so an int 5 matches '5'.
                Reload(_Unfiltered.Where(i => Convert.ToString(prop.GetValue(i)) == m.Groups[2].Value));
            }
        }

        public void RemoveFilter()
        {
            if (_Filter == null) return;
            _Filter = null;
            Reload(_Unfiltered);
        }

        public bool SupportsFiltering
        {
            get { return true; }
        }

        public bool SupportsAdvancedSorting
        {
            get { return false; }
        }

        public ListSortDescriptionCollection SortDescriptions
        {
            get { return null; }
        }

        public void ApplySort(ListSortDescriptionCollection sorts)
        {
            throw new NotSupportedException();
        }

        #endregion Filter

        private void Reload(IEnumerable<T> items)
        {
            List<T> list = items.ToList();
            // Change events are off while the list is rebuilt item by item. ResetBindings then
            // sends a single reset, so bound grids redraw once.
            RaiseListChangedEvents = false;
            ClearItems();
            foreach (T item in list) Add(item);
            RaiseListChangedEvents = true;
            ResetBindings();
        }
    }
}
