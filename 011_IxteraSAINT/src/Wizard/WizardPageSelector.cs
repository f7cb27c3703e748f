/*
 * Keeps one WizardPage at a time selected among the items of a WPF Selector, and steps forward or
 * back over pages whose Visibility is Visible while skipping hidden ones. Whenever the item list
 * or the items source changes, it moves its IsVisibleChanged handlers onto the current pages and
 * resets the selection to the first visible page. On initialization, and when a page's visibility
 * changes while nothing is selected, it also selects the first visible page. Each selection change
 * sets the read-only IsSelected property to false on the page that left and to true on the page
 * that arrived.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Ixtera.SAINT.Wizard
{
	public class WizardPageSelector : Selector
	{
        public WizardPageSelector()
		{
			SelectionChanged += OnSelectionChanged;
		}

        public void Back()
		{
            if (Items != null && Items.Count > 0)
            {
                int indexOfCurrentPage = Items.IndexOf(SelectedItem);
                int indexOfPreviosItem = GetIndexOfPreviousVisibleItem(indexOfCurrentPage);

                // If the selected item is not in Items, IndexOf gives -1 and nothing changes. On
                // the first visible page the backward search also gives -1, so Back does nothing
                // there.
                if (indexOfCurrentPage >= 0 && indexOfPreviosItem >= 0)
                {
                    SelectedItem = Items[indexOfPreviosItem];
                }
            }
        }

        public void Next()
		{
            if (Items != null && Items.Count > 0)
            {
                // With nothing selected, the search starts from -1, so index 0 is the first
                // candidate.
                if (SelectedItem == null)
                {
                    //Select first page
                    int indexOfFirstItem = GetIndexOfNextVisibleItem(-1);
                    if (indexOfFirstItem >= 0)
                    {
                        SelectedItem = Items[indexOfFirstItem];
                    }
                }
                else
                {
                    int indexOfCurrentPage = Items.IndexOf(SelectedItem);
                    int indexOfNextItem = GetIndexOfNextVisibleItem(indexOfCurrentPage);

                    // A result of -1 means no later visible page exists, so on the last visible
                    // page Next leaves the selection as it is.
                    if (indexOfCurrentPage >= 0 && indexOfNextItem < Items.Count && indexOfNextItem >= 0)
                    {
                        SelectedItem = Items[indexOfNextItem];
                    }
                }
            }
        }

        protected override void OnInitialized(EventArgs e)
		{
            base.OnInitialized(e);
			if (Items != null && Items.Count > 0 && SelectedItem == null)
			{
				SelectFirstPage();
			}
		}

		protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
		{
			base.OnItemsChanged(e);

			// For a Move, OldItems and NewItems hold the same pages. Detaching before attaching
			// leaves each page with exactly one handler.
			if (e.OldItems != null)
			{
				DetachFromWizardPagesIsVisibleChangedEvent(e.OldItems);
			}

			if (e.NewItems != null)
			{
				AttachToWizardPagesIsVisibleChangedEvent(e.NewItems);
			}

			// Any change to the items, even adding one page, resets the selection to the first
			// visible page.
			SelectFirstPage();
		}

		protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
		{
			base.OnItemsSourceChanged(oldValue, newValue);

			if (oldValue != null)
			{
				DetachFromWizardPagesIsVisibleChangedEvent(oldValue);
			}

			if (newValue != null)
			{
				AttachToWizardPagesIsVisibleChangedEvent(newValue);
			}

			SelectFirstPage();
		}

		internal WizardPage FirstItem
		{
			get
			{
                // Every item must be a WizardPage, because Cast throws on any other item. The
                // result is null when no page is visible, and that clears the selection in
                // SelectFirstPage.
                return Items.Cast<WizardPage>().FirstOrDefault(page => page.Visibility == Visibility.Visible);
            }
		}

		internal WizardPage LastItem
		{
			get
			{
				return Items.Cast<WizardPage>().LastOrDefault(page => page.Visibility == Visibility.Visible);
			}
		}

		private void AttachToWizardPagesIsVisibleChangedEvent(IEnumerable wizardPages)
		{
			foreach (var wizardPage in wizardPages.Cast<WizardPage>())
			{
				wizardPage.IsVisibleChanged += OnWizardPageIsVisibleChanged;
            }
		}

		private void DetachFromWizardPagesIsVisibleChangedEvent(IEnumerable wizardPages)
		{
			foreach (var wizardPage in wizardPages.Cast<WizardPage>())
			{
				wizardPage.IsVisibleChanged -= OnWizardPageIsVisibleChanged;
			}
        }

		private int GetIndexOfNextVisibleItem(int currentIndex)
		{
			// Example: with 3 items and currentIndex 2 there is no later index, so the result is
			// -1.
			if (currentIndex < Items.Count - 1)
			{
				for (int index = currentIndex + 1; index < Items.Count; index++)
				{
                    var page = Items[index] as WizardPage;

                    if (page != null)
                    {
                        if (page.Visibility == Visibility.Visible)
                        {
                            return index;
                        }
                    }
                }
            }
            
            return -1;
		}

		private int GetIndexOfPreviousVisibleItem(int currentIndex)
		{
			// Index 0, or -1 for an item that was not found, has nothing before it, so the method
			// returns -1.
			if (currentIndex > 0)
			{
				for (int index = currentIndex - 1; index >= 0; index--)
				{
                    var page = Items[index] as WizardPage;

                    if (page != null)
                    {
                        if (page.Visibility == Visibility.Visible)
                        {
                            return index;
                        }
                    }
                }
			}

			return -1;
		}

		private void OnSelectionChanged(object sender, SelectionChangedEventArgs eventArgs)
		{
			// Only the first WizardPage on each side is used, which fits a single selection.
			WizardPage removedItem = eventArgs.RemovedItems.OfType<WizardPage>().FirstOrDefault();
			if (removedItem != null)
			{
				// The key form of SetValue is what writes a read-only dependency property.
				removedItem.SetValue(WizardPage.IsSelectedPropertyKey, false);
			}

			WizardPage addedItem = eventArgs.AddedItems.OfType<WizardPage>().FirstOrDefault();
			if (addedItem != null)
			{
				addedItem.SetValue(WizardPage.IsSelectedPropertyKey, true);
			}
        }

		private void OnWizardPageIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
		{
			// This reacts only when nothing is selected, for example when every page was hidden at
			// the last reset and one later becomes visible. Hiding the selected page does not move
			// the selection.
			if (Items != null && Items.Count > 0 && SelectedItem == null)
			{
				SelectFirstPage();
			}
        }

		private void SelectFirstPage()
		{
			SelectedItem = FirstItem;
		}
    }
}
