/*
 * A markup extension that yields a dynamic object whose members are read from a string-keyed
 * dictionary, so XAML can create simple data items for bindings. MemberName and MemberValue add
 * one more entry to Members when ProvideValue runs. The returned Item holds the same Members
 * dictionary, not a copy.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Windows.Markup;

namespace Ixtera.GARVEREN.Behaviors
{
    public class DynamicObjectExtension : MarkupExtension
    {
        #region construction and destruction
        public DynamicObjectExtension()
        {
            Members = new Dictionary<string, object>();
        }
        #endregion

        #region properties
        public string MemberName { get; set; }
        public Dictionary<string, object> Members { get; set; }
        public object MemberValue { get; set; }
        #endregion

        #region methods
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Add custom member to members dict
            if (!string.IsNullOrEmpty(MemberName) && !Members.ContainsKey(MemberName))
            {
                Members.Add(MemberName, MemberValue);
            }

            return new Item(Members);
        }
        #endregion

        #region private nested types
        private class Item : DynamicObject
        {
            #region construction and destruction
            public Item()
            {
            }

            public Item(Dictionary<string, object> memberValues)
            {
                this.memberValues = memberValues;
            }
            #endregion

            #region methods
            public override string ToString()
            {
                // With exactly one member, the item displays as that member's value (empty for
                // null). Otherwise it shows the base text, the type name.
                if (memberValues != null && memberValues.Count == 1)
                {
                    var innerObject = memberValues.Values.First();

                    if (innerObject == null)
                        return string.Empty;

                    return innerObject.ToString();
                }

                return base.ToString();
            }

            public override bool TryGetMember(GetMemberBinder binder, out object result)
            {
                // Unknown names return false, which makes a binding to that member fail.
                if (memberValues != null && memberValues.ContainsKey(binder.Name))
                {
                    result = memberValues[binder.Name];
                    return true;
                }

                result = null;
                return false;
            }
            #endregion

            #region private fields
            private readonly Dictionary<string, object> memberValues;
            #endregion
        }
        #endregion
    }
}
