/*
 * Collects settings tabs per launch type and install type and turns them into the settings page.
 * SettingsPageBuilder keeps a two-level map from launch type to install type to
 * ChildSettingsPageBuilder, filled on demand by its indexers and AddTab.
 * CombinedSettingsPageBuilder adds one TabBuilder to several children at once. At build time each
 * child turns its tabs into SettingsTabViewModel objects, falling back to a single default tab,
 * and the page binds its tab control to the map from install type to tab lists. Tabs must be added
 * before Build, which only reads the map.
 */
using System.Collections.Generic;
using Ixtera.SAINT.Bootstrapper.Ui.Builders.Tab;
using Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Settings;
using Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Welcome;
using Ixtera.SAINT.Bootstrapper.Ui.Views;

namespace Ixtera.SAINT.Bootstrapper.Ui.Builders
{
    /// <summary>
    /// Fans one tab out to each child it was given. The TabBuilder's parent is this combined
    /// builder, and every child stores and builds from that same instance.
    /// </summary>
    internal class CombinedSettingsPageBuilder : ISettingsPageBuilder
    {
        private readonly IList<ChildSettingsPageBuilder> settingsPageBuilders;

        public CombinedSettingsPageBuilder(IList<ChildSettingsPageBuilder> settingsPageBuilders)
        {
            this.settingsPageBuilders = settingsPageBuilders;
        }

        public TabBuilder AddTab(string tabName)
        {
            var builder = new TabBuilder(this, tabName);
            foreach (var settingsPageBuilder in settingsPageBuilders)
                settingsPageBuilder.AddTab(builder);
            return builder;
        }
    }

    internal class ChildSettingsPageBuilder : ISettingsPageBuilder
    {
        private readonly IList<TabBuilder> tabBuilders;
        /// <summary>
        /// Set once any tab is added; Build uses it to choose between the added tabs and a default
        /// tab.
        /// </summary>
        private bool hasTabs;

        public ChildSettingsPageBuilder()
        {
            tabBuilders = new List<TabBuilder>();
            hasTabs = false;
        }

        public TabBuilder AddTab(string tabName)
        {
            hasTabs = true;
            var builder = new TabBuilder(this, tabName);
            tabBuilders.Add(builder);
            return builder;
        }

        /// <summary>
        /// Stores a TabBuilder created elsewhere, which CombinedSettingsPageBuilder and
        /// SettingsPageBuilder.AddTab share across several children.
        /// </summary>
        internal TabBuilder AddTab(TabBuilder tabBuilder)
        {
            hasTabs = true;
            tabBuilders.Add(tabBuilder);
            return tabBuilder;
        }

        internal IList<SettingsTabViewModel> Build(Wizard.Wizard wizard, IBootstrapperInternal bootstrapper)
        {
            var settingsTabs = new List<SettingsTabViewModel>();

            // A child with no tabs still yields one tab named "SETTINGS". Merely registering a
            // child, even by reading an indexer, makes such a tab appear for that install type.
            if (!hasTabs)
            {
                var tabBuilder = new TabBuilder(this, "SETTINGS");
                settingsTabs.Add(tabBuilder.Build(wizard, bootstrapper));
            }
            else
            {
                foreach (var pBuilder in tabBuilders)
                {
                    settingsTabs.Add(pBuilder.Build(wizard, bootstrapper));
                }
            }

            return settingsTabs;
        }
    }

    public class SettingsPageBuilder : ISettingsPageBuilder
    {
        /// <summary>
        /// Filled only through GetSettingsPageBuilder, never emptied.
        /// </summary>
        private readonly IDictionary<LaunchType, IDictionary<InstallType, ChildSettingsPageBuilder>> childBuilders;
        /// <summary>
        /// Caches combined builders so repeated this[launchType] reads return the same instance.
        /// </summary>
        private readonly IDictionary<LaunchType, CombinedSettingsPageBuilder> combinedSettingsPageBuilders;

        private SettingsPageBuilder(bool isChild)
        {
            combinedSettingsPageBuilders = new Dictionary<LaunchType, CombinedSettingsPageBuilder>();
            childBuilders = new Dictionary<LaunchType, IDictionary<InstallType, ChildSettingsPageBuilder>>();
        }

        internal SettingsPageBuilder() : this(false)
        {
        }

        /// <summary>
        /// Adds the tab only under the Install launch type, for Client, ClientServer and Server,
        /// all sharing one TabBuilder; Upgrade and Uninstall pages don't get it.
        /// </summary>
        public TabBuilder AddTab(string tabName)
        {
            var settingsTab = new TabBuilder(this, tabName);

            GetSettingsPageBuilder(InstallType.Client, LaunchType.Install).AddTab(settingsTab);
            GetSettingsPageBuilder(InstallType.ClientServer, LaunchType.Install).AddTab(settingsTab);
            GetSettingsPageBuilder(InstallType.Server, LaunchType.Install).AddTab(settingsTab);

            return settingsTab;
        }

        /// <summary>
        /// Returns null when no child exists for launchType, or when installType is given and no
        /// child matches it. For example, Uninstall with installType Server while only Client is
        /// registered leaves tabs empty and yields null.
        /// </summary>
        internal SettingsPage Build(Wizard.Wizard wizard, IBootstrapperInternal bootstrapper, LaunchType launchType, InstallType? installType = null)
        {
            if (childBuilders.ContainsKey(launchType))
            {
                var tabs = new Dictionary<InstallType, IList<SettingsTabViewModel>>();
                var page = new SettingsPage();
                foreach (var childBuilder in childBuilders[launchType])
                {
                    if (installType.HasValue && installType.Value != childBuilder.Key)
                        continue;
                    tabs.Add(childBuilder.Key, childBuilder.Value.Build(wizard, bootstrapper));
                }
                if (tabs.Count > 0)
                {
                    // Items are install-type and tab-list pairs, and index 0 selects the first of
                    // them.
                    page.TabControl.ItemsSource = tabs;
                    page.TabControl.SelectedIndex = 0;
                    var viewModel = new SettingsPageViewModel(wizard, bootstrapper, tabs,
                        page.TabControl, launchType);
                    page.DataContext = viewModel;
                    return page;
                }
            }
            return null;
        }

        /// <summary>
        /// Creates missing levels on demand, so every lookup also registers an empty child that
        /// Build later turns into a default tab.
        /// </summary>
        private ChildSettingsPageBuilder GetSettingsPageBuilder(InstallType installType, LaunchType launchType)
        {
            if (!childBuilders.ContainsKey(launchType))
            {
                var newBuilders = new Dictionary<InstallType, ChildSettingsPageBuilder>();
                childBuilders.Add(launchType, newBuilders);
                newBuilders.Add(installType, new ChildSettingsPageBuilder());
            }
            else if (!childBuilders[launchType].ContainsKey(installType))
            {
                childBuilders[launchType].Add(installType, new ChildSettingsPageBuilder());
            }

            return childBuilders[launchType][installType];
        }

        public ISettingsPageBuilder this[LaunchType launchType]
        {
            get
            {
                // First access for a launch type registers children for all three install types
                // under it.
                if (!combinedSettingsPageBuilders.ContainsKey(launchType))
                {
                    var builders = new List<ChildSettingsPageBuilder>
                    {
                        GetSettingsPageBuilder(InstallType.Client, launchType),
                        GetSettingsPageBuilder(InstallType.Server, launchType),
                        GetSettingsPageBuilder(InstallType.ClientServer, launchType)
                    };
                    combinedSettingsPageBuilders.Add(launchType, new CombinedSettingsPageBuilder(builders));
                }

                return combinedSettingsPageBuilders[launchType];
            }
        }

        public ISettingsPageBuilder this[InstallType installType]
        {
            // Shorthand for the Install launch type.
            get { return GetSettingsPageBuilder(installType, LaunchType.Install); }
        }

        public ISettingsPageBuilder this[InstallType installType, LaunchType launchType]
        {
            get { return GetSettingsPageBuilder(installType, launchType); }
        }
    }
}
