/*
 * Stand-in for the Blend SDK's System.Windows.Interactivity (not served by any registry here).
 * Only what the parts call: Behavior<T> with AssociatedObject, OnAttached and OnDetaching, a
 * BehaviorCollection that attaches each behavior it holds, and Interaction.GetBehaviors.
 * It stands on WindowsBase alone, so the behaviors' types load under Mono too.
 */
using System.Collections.ObjectModel;

namespace System.Windows.Interactivity
{
    /// <summary>Base of all behaviors: it attaches to one dependency object.</summary>
    public abstract class Behavior : DependencyObject
    {
        private readonly Type associatedType;

        protected Behavior(Type associatedType)
        {
            this.associatedType = associatedType;
        }

        /// <summary>The object this behavior is attached to.</summary>
        protected DependencyObject AssociatedObject { get; private set; }

        public void Attach(DependencyObject dependencyObject)
        {
            if (dependencyObject == this.AssociatedObject)
                return;
            if (this.AssociatedObject != null)
                throw new InvalidOperationException("The behavior is attached already.");
            if (dependencyObject != null && !this.associatedType.IsInstanceOfType(dependencyObject))
                throw new InvalidOperationException("The behavior can't be attached to " + dependencyObject.GetType().Name + ".");
            this.AssociatedObject = dependencyObject;
            if (dependencyObject != null)
                this.OnAttached();
        }

        public void Detach()
        {
            if (this.AssociatedObject == null)
                return;
            this.OnDetaching();
            this.AssociatedObject = null;
        }

        protected virtual void OnAttached() { }

        protected virtual void OnDetaching() { }
    }

    /// <summary>A behavior for objects of type T.</summary>
    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        protected Behavior() : base(typeof(T)) { }

        protected new T AssociatedObject => (T)base.AssociatedObject;
    }

    /// <summary>The behaviors of one object; adding attaches, removing detaches.</summary>
    public sealed class BehaviorCollection : ObservableCollection<Behavior>
    {
        internal DependencyObject Owner { get; set; }

        protected override void InsertItem(int index, Behavior item)
        {
            base.InsertItem(index, item);
            item.Attach(this.Owner);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Detach();
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (var behavior in this)
                behavior.Detach();
            base.ClearItems();
        }
    }

    /// <summary>Holds the behaviors attached to an object.</summary>
    public static class Interaction
    {
        private static readonly DependencyProperty BehaviorsProperty = DependencyProperty.RegisterAttached(
            "ShadowBehaviors", typeof(BehaviorCollection), typeof(Interaction), new PropertyMetadata(null));

        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            if (obj == null)
                throw new ArgumentNullException(nameof(obj));
            var behaviors = (BehaviorCollection)obj.GetValue(BehaviorsProperty);
            if (behaviors == null)
            {
                behaviors = new BehaviorCollection { Owner = obj };
                obj.SetValue(BehaviorsProperty, behaviors);
            }
            return behaviors;
        }
    }
}
