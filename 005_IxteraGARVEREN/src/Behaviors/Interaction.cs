/*
 * An attached property that gives any element a PipeCollection. The collection is created on first
 * read, so markup can add pipes without declaring it. On each change the collection is told its
 * owner element through AssociatedObjectProperty.
 */
using System.Windows;
using Ixtera.GARVEREN.Pipes;

namespace Ixtera.GARVEREN.Behaviors
{
    public class Interaction
    {
        public static readonly DependencyProperty PipesProperty = DependencyProperty.RegisterAttached(
            "PipesInternal",
            typeof(PipeCollection),
            typeof(Interaction),
            new UIPropertyMetadata(null,
                                   PipePropertyChangedCallback));

        public static PipeCollection GetPipes(DependencyObject o)
        {
            var value = o.GetValue(PipesProperty) as PipeCollection;

            if (value == null)
            {
                value = new PipeCollection();
                // Storing the new collection through SetPipes fires the change callback, which
                // links the collection to the element.
                SetPipes(o, value);
            }

            return value;
        }

        public static void SetPipes(DependencyObject o,
                                    PipeCollection value)
        {
            o.SetValue(PipesProperty,
                       value);
        }

        private static void PipePropertyChangedCallback(DependencyObject dependencyObject,
                                                        DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            if (dependencyObject != null)
            {
                // Reads the current value rather than the event arguments. When the new value is
                // null, no link is set.
                var pipeCollection = dependencyObject.GetValue(PipesProperty) as PipeCollection;

                if (pipeCollection != null)
                {
                    pipeCollection.SetValue(PipeCollection.AssociatedObjectProperty, dependencyObject);
                }
            }
        }
    }
}
