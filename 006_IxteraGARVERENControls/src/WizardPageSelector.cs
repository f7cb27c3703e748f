/*
 * Steps through a list of WizardPage items as a single-selection Selector, skipping pages whose
 * Visibility is not Visible. Back and Next move the selection to the nearest visible page. Item,
 * items-source and page-visibility changes reselect the first visible page when the selection is
 * missing. Selection, item-collection and visibility changes recompute the read-only CurrentStep
 * and MaxSteps counters, and selection changes also set the pages' IsSelected flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Ixtera.GARVEREN.Controls
{
	public class WizardPageSelector : Selector
	{
		/// <summary>
		/// Both counters are -1 until UpdateStepCounter first runs. After that, CurrentStep is
		/// 1-based among visible pages, or 0 when nothing is selected.
		/// </summary>
		private static readonly DependencyPropertyKey CurrentStepPropertyKey = DependencyProperty.RegisterReadOnly("CurrentStep", typeof(int), typeof(WizardPageSelector), new FrameworkPropertyMetadata(-1));
        public static readonly DependencyProperty CurrentStepProperty = CurrentStepPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey MaxStepsPropertyKey = DependencyProperty.RegisterReadOnly("MaxSteps", typeof(int), typeof(WizardPageSelector), new FrameworkPropertyMetadata(-1));
        public static readonly DependencyProperty MaxStepsProperty = MaxStepsPropertyKey.DependencyProperty;


        public WizardPageSelector()
		{
			SelectionChanged += OnSelectionChanged;
		}

        public int CurrentStep
		{
			get
			{
                return (int) GetValue(CurrentStepProperty);
            }
			
            private set
			{
                SetValue(CurrentStepPropertyKey, value);
            }
        }

        public int MaxSteps
        {
            get
            {
                return (int)GetValue(MaxStepsProperty);
            }

            private set
            {
                SetValue(MaxStepsPropertyKey, value);
            }
        }

        public void Back()
		{
            if (Items != null && Items.Count > 0)
            {
                // IndexOf yields -1 when nothing is selected; the previous-item search then
                // returns -1 and nothing changes. On the first visible page the search also
                // returns -1, so Back stops there.
                int indexOfCurrentPage = Items.IndexOf(SelectedItem);
                int indexOfPreviosItem = GetIndexOfPreviousVisibleItem(indexOfCurrentPage);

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

                    // At the last visible page the search returns -1, so Next leaves the selection
                    // unchanged rather than wrapping.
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

			if (e.OldItems != null)
			{
				DetachFromWizardPagesIsVisibleChangedEvent(e.OldItems);
			}

			if (e.NewItems != null)
			{
				AttachToWizardPagesIsVisibleChangedEvent(e.NewItems);
			}

			// Reselects only when the selected page was removed or nothing is selected; otherwise
			// the current page stays after inserts.
			if (SelectedItem == null || !Items.Contains(SelectedItem))
			{
				SelectFirstPage();
			}
			UpdateStepCounter();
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

			// Unlike OnItemsChanged, a new items source always restarts on the first visible page.
			SelectFirstPage();
		}

		internal WizardPage FirstItem
		{
			get
			{
                // Cast throws if any item is not a WizardPage, so the items are expected to be
                // pages only; the result is null when no page is visible.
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

		/// <summary>
		/// Any page's visibility change can alter the step numbers or make a first page available,
		/// so each added page is watched and each removed page is released.
		/// </summary>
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
			// Scanning starts just after currentIndex, so -1 scans from the first item. Items that
			// are not WizardPage are skipped rather than failing.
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
			// A start index of 0 or -1 has nothing before it and returns -1.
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
			// Only the first removed and the first added page are used, which covers single
			// selection; the pages' IsSelected value is set through
			// WizardPage.IsSelectedPropertyKey.
			WizardPage removedItem = eventArgs.RemovedItems.OfType<WizardPage>().FirstOrDefault();
			if (removedItem != null)
			{
				removedItem.SetValue(WizardPage.IsSelectedPropertyKey, false);
			}

			WizardPage addedItem = eventArgs.AddedItems.OfType<WizardPage>().FirstOrDefault();
			if (addedItem != null)
			{
				addedItem.SetValue(WizardPage.IsSelectedPropertyKey, true);
			}
            UpdateStepCounter();
        }

		private void OnWizardPageIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
		{
			// A page becoming visible while nothing is selected gets selected here, for example
			// when all pages started hidden.
			if (Items != null && Items.Count > 0 && SelectedItem == null)
			{
				SelectFirstPage();
			}
            UpdateStepCounter();
        }

		private void SelectFirstPage()
		{
			SelectedItem = FirstItem;
		}

        private void UpdateStepCounter()
        {
            if (SelectedItem != null)
            {
                // Counts the visible pages before the selected one. Example: pages A, B
                // (collapsed), C, D with C selected: TakeWhile yields A and B, one of them is
                // visible, so CurrentStep is 2 and MaxSteps is 3.
                var indexOfCurrentPage = Items.Cast<WizardPage>()
                                              .TakeWhile(page => !Equals(page, SelectedItem))
                                              .Count(page => page.Visibility == Visibility.Visible);

                SetValue(CurrentStepPropertyKey, indexOfCurrentPage + 1);
            }
            else
            {
                SetValue(CurrentStepPropertyKey, 0);
            }

            SetValue(MaxStepsPropertyKey, Items.Cast<WizardPage>().Count(page => page.Visibility == Visibility.Visible));
        }
    }
}
