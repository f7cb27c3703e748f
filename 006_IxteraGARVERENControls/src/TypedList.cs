using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// Custom type safe, mutable list that supports filtering only. It proxies all relevant PropertyDescriptor calls from the items in the list
    /// </summary>
    /// <typeparam name="T">Type of items in the list</typeparam>
    internal class TypedList<T> : ObservableCollection<T>, ITypedList
    {
        private readonly PropertyDescriptor[] excludedDescriptors;
        private readonly T templateItem;

        public TypedList(IEnumerable<T> enumerable) : base(enumerable)
        {
        }

        public TypedList(IEnumerable<T> enumerable, params PropertyDescriptor[] excludedDescriptors)
            : base(enumerable)
        {
            this.excludedDescriptors = excludedDescriptors;
        }

        internal TypedList(IEnumerable<T> enumerable, T templateItem, params PropertyDescriptor[] excludedDescriptors)
            : base(enumerable)
        {
            this.excludedDescriptors = excludedDescriptors;
            this.templateItem = templateItem;
        }

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            PropertyDescriptorCollection coll = null;

            if (Count > 0)
            {
                // use actual items to check available properties
                var custom = this[0] as ICustomTypeDescriptor;

                if (custom != null)
                {
                    coll = custom.GetProperties();
                }
            }
            else if (templateItem != null)
            {
                // use template if empty
                var custom = templateItem as ICustomTypeDescriptor;

                if (custom != null)
                {
                    coll = custom.GetProperties();
                }
            }

            if (coll == null)
            {
                // fall back to type properties
                coll = TypeDescriptor.GetProperties(typeof(T));
            }

            if (excludedDescriptors != null)
            {
                return new PropertyDescriptorCollection(coll.Cast<PropertyDescriptor>()
                    .Except(excludedDescriptors).ToArray());
            }

            return coll;
        }

        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return typeof(T).Name;
        }
    }
}
