/*
 * Exercises two internal helpers of the controls assembly by reflection: MatrixHelper's generic
 * matrix routines Bubble, Densify and CopyTo, and the generic TypedList that describes item
 * properties to data binding. Call finds a public static method by name and argument count, closes
 * it over int, or over int and string, and invokes it. It returns the argument array, so a matrix
 * handed back through a ref parameter can be read from it.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using Ixtera.GARVEREN.Controls;
using Xunit;

namespace Ixtera.Tests.Controls
{
    /// <summary>
    /// The data grid's column matrix (MatrixHelper) and the item picker's list (TypedList); both internal, reached by
    /// reflection (see <see cref="TimePickerTests"/>).
    /// </summary>
    public class GridHelperTests
    {
        private static readonly Type MatrixHelper = typeof(FilterFavorite).Assembly.GetType("Ixtera.GARVEREN.Controls.Utilities.MatrixHelper");

        [Fact]
        public void BubbleMovesValuesUpOverEmptyCellsAndDensifyDropsEmptyRowsAndColumns()
        {
            var matrix = new[,]
            {
                { 0, 0, 0 },
                { 1, 0, 2 },
                { 0, 0, 0 },
                { 3, 0, 0 },
            };

            // Column 0 holds 0,1,0,3 and moves up to 1,3,0,0; column 2 holds 0,2,0,0 and becomes
            // 2,0,0,0; the all-zero middle column stays where it is.
            matrix = (int[,])Call("Bubble", matrix, true)[0];
            Assert.Equal(new[,] { { 1, 0, 2 }, { 3, 0, 0 }, { 0, 0, 0 }, { 0, 0, 0 } }, matrix);

            // After bubbling, the two bottom rows and the middle column are all zero, so
            // densifying leaves a 2 by 2 matrix.
            matrix = (int[,])Call("Densify", matrix)[0];
            Assert.Equal(new[,] { { 1, 2 }, { 3, 0 } }, matrix);
        }

        [Fact]
        public void CopyToTransformsIntoATargetAtLeastAsLargeAndRefusesASmallerOne()
        {
            var source = new[,] { { 1, 2 }, { 3, 4 } };
            var target = new string[2, 3];
            Func<int, string> transform = value => "c" + value;

            // Each source cell goes through the transform into the same position of the target, so
            // 4 becomes c4 at [1,1]; the target's third column has no source cell and keeps null.
            Call("CopyTo", source, target, transform);

            Assert.Equal("c4", target[1, 1]);
            Assert.Null(target[1, 2]);
            // Reflection wraps the helper's exception, so the InvalidOperationException for a
            // target with one row is found as the inner exception.
            var e = Assert.Throws<TargetInvocationException>(() => Call("CopyTo", source, new string[1, 2], transform));
            Assert.IsType<InvalidOperationException>(e.InnerException);
        }

        [Fact]
        public void TypedListOffersTheItemPropertiesWithoutTheExcludedOnes()
        {
            var excluded = TypeDescriptor.GetProperties(typeof(Row))["Hidden"];
            var listType = typeof(FilterFavorite).Assembly.GetType("Ixtera.GARVEREN.Controls.TypedList`1").MakeGenericType(typeof(Row));
            // The constructor takes the items and the property descriptors to leave out.
            var list = (ITypedList)Activator.CreateInstance(listType, new object[] { new[] { new Row() }, new[] { excluded } });

            var properties = list.GetItemProperties(null);

            Assert.NotNull(properties["Shown"]);
            Assert.Null(properties["Hidden"]);
            // The list name is the item type's simple name.
            Assert.Equal("Row", list.GetListName(null));
        }

        private static object[] Call(string name, params object[] args)
        {
            foreach (var method in MatrixHelper.GetMethods(BindingFlags.Static | BindingFlags.Public))
            {
                if (method.Name == name && method.GetParameters().Length == args.Length)
                {
                    // A method with one type parameter is closed over int; any other is closed
                    // over int and string, matching CopyTo's int source and string target.
                    var generic = method.GetGenericArguments().Length == 1
                                      ? method.MakeGenericMethod(typeof(int))
                                      : method.MakeGenericMethod(typeof(int), typeof(string));
                    generic.Invoke(null, args);
                    // Invoke writes ref and out results back into args, which is why the array
                    // itself is returned.
                    return args;
                }
            }

            // Reached when no public static method has that name and argument count.
            throw new MissingMethodException(name);
        }

        public class Row
        {
            public string Shown { get; set; }

            public string Hidden { get; set; }
        }
    }
}
