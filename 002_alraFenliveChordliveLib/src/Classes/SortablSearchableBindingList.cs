using System;
using System.ComponentModel;
using System.Reflection;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace alraFen.liveChord.liveLib.Classes
{
    /// <summary>
    /// This class supports data bindings that facilitate sorting and searching of lists. Useful with grid data binding.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SortablSearchableBindingList<T> : BindingList<T>
    {
        /// <summary>
        /// Looks up a property of T by name, ignoring case because of the true argument. Returns
        /// null when no such property exists.
        /// </summary>
        public PropertyDescriptor GetPropertyDescriptor(string property)
        {
            PropertyDescriptorCollection col = TypeDescriptor.GetProperties(typeof(T));
            PropertyDescriptor prop = col.Find(property, true);
            return prop;
        }

        #region Search Methods

        /// <summary>
        /// Set bool for Search Support
        /// </summary>
        protected override bool SupportsSearchingCore
        {
            get { return true; }
        }

        /// <summary>
        /// Searches the BindingList for the inputted keyword. Returns the index position of the first item containing the keyword. 
        /// If the keyword is not found, returns -1.
        /// Override of the FindCore method.
        /// </summary>
        /// <param name="prop">The property being searched.</param>
        /// <param name="key">The search word.</param>
        /// <returns>The index position of the first search result.</returns>
        protected override int FindCore(PropertyDescriptor prop, object key)
        {
            PropertyInfo propInfo = typeof(T).GetProperty(prop.Name);
            if (key != null)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    T item = this.Items[i];
                    object propValue = propInfo.GetValue(item, null);
                    if (object.Equals(propValue, key))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Searches the BindingList for the inputted keyword. Returns the 
        /// index position of the first item whose value starts with the keyword. If the keyword is not 
        /// found, returns -1.
        /// </summary>
        /// <param name="prop">The property being searched.</param>
        /// <param name="key">The search word.</param>
        /// <returns>The index position of the first search result.</returns>
        protected int FindCoreFirst(PropertyDescriptor prop, object key)
        {
            PropertyInfo propInfo = typeof(T).GetProperty(prop.Name);

            if (key != null)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    T item = this.Items[i];
                    object propValue = propInfo.GetValue(item, null);
                    string strPropValue = propValue as string;
                    string strKey = key as string;

                    if (strPropValue != null && strPropValue.StartsWith(strKey))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Finds the first item that matches the supplied search term. Not applicable to sorted lists.
        /// Like the FindCore override. Just broken apart. Search uses this method.
        /// </summary>
        /// <param name="property">The property for which to search.</param>
        /// <param name="key">The search term.</param>
        /// <returns>Index row of first match. -1 is returned of no match is found.</returns>
        public int Find(string property, object key)
        {
            PropertyDescriptorCollection col = TypeDescriptor.GetProperties(typeof(T));
            PropertyDescriptor prop = col.Find(property, true);

            // An unknown property name returns -1 instead of throwing.
            if (prop == null) { return -1; }

            return FindCore(prop, key);
        }

        /// <summary>
        /// Finds the first item that matches the supplied search term. Not applicable to sorted lists.
        /// </summary>
        /// <param name="property">The property for which to search.</param>
        /// <param name="key">The search term.</param>
        /// <returns>Index row of first match. -1 is returned of no match is found.</returns>
        public int FindFirst(string property, object key)
        {
            PropertyDescriptorCollection col = TypeDescriptor.GetProperties(typeof(T));
            PropertyDescriptor prop = col.Find(property, true);

            if (prop == null) { return -1; }

            return FindCoreFirst(prop, key);
        }

        #endregion

        #region Sorting Methods
        private ListSortDirection sortDirectionValue;
        private PropertyDescriptor sortPropertyValue;
        private bool isSortedValue;
        private ArrayList sortedList;
        private ArrayList unsortedItems;

        /// <summary>
        /// Set default bools for sorting
        /// </summary>
        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        protected override bool IsSortedCore
        {
            get { return isSortedValue; }
        }

        /// <summary>
        /// This sorts the list using quick sort (from ArrayList.Sort() ). 
        /// The result is placed into a sublist (without wiping out the original list).
        /// Then it iterates the contents of the sublist matching the property
        /// to its original item. It then swaps from there.
        /// </summary>
        /// <param name="prop">The property to sort by.</param>
        /// <param name="direction">The sort direction.</param>
        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            sortedList = new ArrayList();
            Type interfaceType = prop.PropertyType.GetInterface("IComparable");

            if (interfaceType != null)
            {
                sortPropertyValue = prop;
                sortDirectionValue = direction;

                unsortedItems = new ArrayList(this.Count);
                foreach (T item in Items)
                {
                    object obj = item;
                    sortedList.Add(prop.GetValue(obj));
                    unsortedItems.Add(obj);
                }

                sortedList.Sort();

                if (direction == ListSortDirection.Descending)
                {
                    sortedList.Reverse();
                }

                // Each sorted value is located from slot i onward and swapped into slot i. Example: values
                // [C, A, B] sort to [A, B, C]. At i=0, A is found at 1 and swapped, giving [A, C,
                // B]. At i=1, B is found at 2 and swapped, giving [A, B, C].
                for (int i = 0; i < this.Count; i++)
                {
                    int position = i;
                    while (!object.Equals(prop.GetValue(base[position]), sortedList[i]))
                    {
                        position++;
                    }
                    if (position != i)
                    {
                        T temp = base[i];
                        base[i] = base[position];
                        base[position] = temp;
                    }
                }

                isSortedValue = true;
                // A Reset notification makes bound grids reload every row, not just the swapped
                // ones.
                OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
            }
            else
            {
                throw new NotSupportedException("Cannot sort by " + prop.Name + ". This" +
                    prop.PropertyType.ToString() + " does not implement IComparable");
            }
        }

        protected override void RemoveSortCore()
        {
            // This does nothing unless a sort has been applied, because unsortedItems is only
            // filled by ApplySortCore.
            if (unsortedItems != null)
            {
                int position;
                object temp;

                int i = 0;
                while (i < unsortedItems.Count)
                {
                    position = IndexOf((T)unsortedItems[i]);

                    if (position > 0 && position != i)
                    { //Some items have moved
                        temp = base[i];
                        base[i] = base[position];
                        base[position] = ((T)temp);
                        i++;
                    }
                    else if (position == i)
                    { // No remaining items have moved
                        i++;
                    }
                    else
                    { // No remaining items found - must have been deleted
                        unsortedItems.RemoveAt(i);
                    }
                }

                isSortedValue = false;
                OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
            }
        }

        public void RemoveSort()
        {
            RemoveSortCore();
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return sortPropertyValue; }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get { return sortDirectionValue; }
        }
        #endregion

        #region Line up if in sort mode.
        /// <summary>
        /// This methods ensures that if a new item is added to a sorted list that the new line is shifted up into
        /// its proper place.
        /// </summary>
        /// <param name="itemIndex"></param>
        public override void EndNew(int itemIndex)
        {
            if (sortPropertyValue != null)
            {
                if (itemIndex == this.Count - 1) //Item is last new item
                {
                    ApplySortCore(sortPropertyValue, sortDirectionValue); //ensure sort is applied
                }
            }
            base.EndNew(itemIndex);
        }
        #endregion
    }
}
