/*
 * Walks WPF element trees. It searches upward through the visual tree, falling back to the logical
 * tree for elements that are not visuals. It searches downward depth first for the first or all
 * descendants of a type. It copies an element by writing it to XAML and loading it back. The
 * downward searches only descend through Visual and Visual3D nodes via VisualTreeHelper.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace Ixtera.GARVEREN.Extensions.Wpf
{
	/// <summary>
	/// Provides extension methods for <see cref="System.Windows.DependencyObject"/>.
	/// </summary>
	public static class DependencyObjectExtensions
	{
		/// <summary>
		/// Finds the ancestors in the visual tree based on a <typeparamref name="T"/>.
		/// </summary>
		/// <typeparam name="T">The type of the ancestor to search for.</typeparam>
		/// <param name="dependencyObject">The dependency object which start to search from.</param>
		/// <returns>The ancestor of type <typeparamref name="T"/>.</returns>
		public static T FindAncestor<T>(this DependencyObject dependencyObject)
			where T : class
		{
			DependencyObject target = dependencyObject;
			// VisualTreeHelper.GetParent accepts only Visual or Visual3D. A non-visual start
			// therefore climbs the logical tree to the nearest Visual first, and if that Visual is
			// already a T it is returned at once.
			if (!(target is Visual) && !(target is Visual3D))
			{
				target = target.FindLogicalAncestor<Visual>();
				if (target is T)
				{
					return target as T;
				}
			}
			if (target != null)
			{
				// The element the visual search starts from is never returned itself. The search
				// begins with its visual parent and yields null at the root.
				do
				{
					target = VisualTreeHelper.GetParent(target);
				}
				while (target != null && !(target is T));
				return target as T;
			}
			return null;
		}

		/// <summary>
		/// Finds the first children of type <typeparamref name="T"/>.
		/// </summary>
		/// <typeparam name="T">The type of the first child to find.</typeparam>
		/// <param name="parent">The parent to start from.</param>
		/// <returns>The first child element.</returns>
		public static T FindFirstChildByType<T>(this DependencyObject parent)
			where T : DependencyObject
		{
			T result = null;

			// Depth first in child order: each child is tested and then its whole subtree before
			// the next sibling. The result is the first match in tree order, not necessarily the
			// shallowest one.
			if (parent is Visual || parent is Visual3D)
			{
				var count = VisualTreeHelper.GetChildrenCount(parent);
				for (var i = 0; i < count; i++)
				{
					var child = VisualTreeHelper.GetChild(parent, i);
					result = child as T;
					if (result != null)
					{
						break;
					}
					result = FindFirstChildByType<T>(child);
					if (result != null)
					{
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Finds the ancestor in the logical tree object for a specified type <typeparamref name="T"/>.
		/// </summary>
		/// <typeparam name="T">The type of the ancestor to find.</typeparam>
		/// <param name="dependencyObject">The dependency object.</param>
		/// <returns>The ancestor of the given type <typeparamref name="T"/>.</returns>
		public static T FindLogicalAncestor<T>(this DependencyObject dependencyObject)
			where T : class
		{
			DependencyObject target = dependencyObject;

			do
			{
				// The start element itself is skipped; the loop stops at the first T or at null.
				target = LogicalTreeHelper.GetParent(target);
			}
			while (target != null && !(target is T));

			return target as T;
		}

		/// <summary>
		/// Gets children in the visual tree of a <typeparamref name="T"/> type.
		/// </summary>
		/// <typeparam name="T">The type of the child elements to find.</typeparam>
		/// <param name="parent">The parent of element to start from.</param>
		/// <param name="emptyList">A list instance that will finally contain all child element of the visual tree.</param>
		/// <returns>A list containing all list of certain type in the visual tree.</returns>
		public static List<T> GetChildsByType<T>(this DependencyObject parent, List<T> emptyList)
			where T : DependencyObject
		{
			// Fills and returns the list passed in, so callers pass an empty list to get a fresh
			// result. Parents are added before their descendants, and non-visual nodes end the
			// descent.
			if (parent is Visual || parent is Visual3D)
			{
				var count = VisualTreeHelper.GetChildrenCount(parent);
				for (var i = 0; i < count; i++)
				{
					var child = VisualTreeHelper.GetChild(parent, i);
					var childByType = child as T;
					if (childByType != null)
					{
						emptyList.Add(childByType);
					}
					emptyList = GetChildsByType<T>(child, emptyList);
				}
			}

			return emptyList;
		}

		/// <summary>
		/// Clones a <see cref="DependencyObject"/> by serializing it to XAML and reading it back.
		/// </summary>
		/// <typeparam name="T">The type of the object to clone.</typeparam>
		/// <param name="original">The DependencyObject to clone.</param>
		/// <returns>
		/// A cloned <see cref="DependencyObject"/>.
		/// </returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "The cloned object could be 0 and this should not result in an exception.")]
		public static T XamlClone<T>(this T original)
			where T : DependencyObject
		{
			if (original == null)
			{
				return null;
			}

			object dependencyClone;
			using (var memoryStream = new MemoryStream())
			{
				XamlWriter.Save(original, memoryStream);
				// Rewinding is needed because Save leaves the stream at its end; otherwise Load
				// would find nothing to read.
				memoryStream.Seek(0, SeekOrigin.Begin);
				dependencyClone = XamlReader.Load(memoryStream);
			}

			// The cast uses as, so the result is null if the loaded root is not a T.
			return dependencyClone as T;
		}
	}
}
