/*
 * Saves and restores a filter control's state as a dictionary of named entries. Store writes
 * either the selected favorite or, when none is selected, the current filter states, plus the
 * favorites list and the collapsed flag, turning complex values into byte arrays with
 * BinarySerializer. Restore reads the same keys back, applying favorites before the selected
 * favorite and reading filter states only when no selected-favorite key exists. With no associated
 * control, Store returns an empty dictionary and Restore ignores its input.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using Ixtera.GARVEREN.Behaviors;
using Ixtera.GARVEREN.Serialization;

namespace Ixtera.GARVEREN.Controls.Behaviors
{
    /// <summary>
    /// Provides a behavior for the settings of a filter control
    /// </summary>
    public class FilterControlSettingBehavior : SettingBehavior<FilterControl>
    {
        #region Constants

        /// <summary>
        /// Keys shared by Store and Restore; renaming one means settings saved under the old key
        /// are no longer found.
        /// </summary>
        private const string FilterControlFilterStates = "FilterControlFilterStates";
        private const string FilterControlIsCollapsed = "FilterControlIsCollapsed";
        private const string FilterControlFavorites = "FilterControlFavorites";
        private const string FilterControlSelectedFavorite = "FilterControlSelectedFavorite";

        #endregion

        #region Setting methods

        /// <summary>
        /// Restores the settings
        /// </summary>
        /// <param name="value">The value to restore</param>
        public override void Restore(object value)
        {
            // Any value that is not a Dictionary<string,object> becomes null, so the whole restore
            // is skipped.
            var settings = value as Dictionary<string,object>;
            if (AssociatedObject != null && settings != null)
            {
                if (settings.ContainsKey(FilterControlFavorites))
                {
                    var favorites = DeserializeData<ObservableCollection<FilterFavorite>>(settings[FilterControlFavorites] as byte[]);
                    if (favorites != null)
                    {
                        AssociatedObject.SetFavorites(favorites);
                    }
                }

                // Mirrors Store, which writes only one of these two keys. If the selected-favorite
                // key exists but its data does not deserialize, nothing is applied and the filter
                // states are not tried.
                if (settings.ContainsKey(FilterControlSelectedFavorite))
                {
                    var selectedFavorite = DeserializeData<FilterFavorite>(settings[FilterControlSelectedFavorite] as byte[]);
                    if (selectedFavorite != null)
                    {
                        AssociatedObject.SelectedFavorite = selectedFavorite;
                    }
                }
                else if (settings.ContainsKey(FilterControlFilterStates))
                {
                    // States can be null here when the entry is missing data or holds another
                    // type; the null is passed on unchanged.
                    var states = DeserializeData<IEnumerable<FilterState>>(settings[FilterControlFilterStates] as byte[]);
                    AssociatedObject.SetFilterStates(states);
                }

                if (settings.ContainsKey(FilterControlIsCollapsed))
                {
                    // Store saves a bool, but it is parsed from its string form, so "True" or
                    // "false" strings also work; any other value leaves IsCollapsed unchanged.
                    RestoreIsCollapedValue(settings[FilterControlIsCollapsed]);
                }
            }
        }

        /// <summary>
        /// Stores the settings
        /// </summary>
        /// <returns>The associated setting</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", MessageId = "#Store()",Justification = "Review FW"), STAThread]
        public override object Store()
        {
            var storeDictionary = new Dictionary<string, object>();
            if (AssociatedObject != null)
            {
                if (AssociatedObject.SelectedFavorite != null)
                {
                    storeDictionary.Add(FilterControlSelectedFavorite, SerializeData(AssociatedObject.SelectedFavorite));
                }
                else
                {
                    storeDictionary.Add(FilterControlFilterStates, SerializeData(AssociatedObject.GetFilterStates()));
                }

                // Favorites are written even when null, giving a null entry that Restore reads
                // back as null and skips.
                storeDictionary.Add(FilterControlFavorites, SerializeData(AssociatedObject.Favorites));
                // Stored as a plain bool, not serialized.
                storeDictionary.Add(FilterControlIsCollapsed, AssociatedObject.IsCollapsed);
            }

            return storeDictionary;
        }

        #endregion

        #region Private methods

        private T DeserializeData<T>(byte[] data) where T : class
        {
            if (data != null)
            {
                var result = BinarySerializer.DeSerializeObject(ref data);
                // A result of another type comes back as null rather than throwing.
                return result as T;
            }

            return null;
        }

        private void RestoreIsCollapedValue(object value)
        {
            bool isCollapsed;
            if (value != null && Boolean.TryParse(value.ToString(), out isCollapsed))
            {
                AssociatedObject.IsCollapsed = isCollapsed;
            }
        }

        /// <summary>
        /// Serializes the data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns>The serialized data, or null if there is no data.</returns>
        private byte[] SerializeData(object data)
        {
            // Null input yields a null entry value instead of omitting the key.
            if (data != null)
            {
                return BinarySerializer.SerializeObject(data);
            }

            return null;
        }

        #endregion
    }
}
