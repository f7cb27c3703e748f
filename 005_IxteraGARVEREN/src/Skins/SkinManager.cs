namespace Ixtera.GARVEREN.Skins
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition.Hosting;
    using System.Linq;
    using System.Windows;

    /// <summary>
    /// Finds the skins (the ISkinColor and ISkinLayout exports of the skin assemblies beside the
    /// program) and merges the chosen skin's dictionaries, named by their entry points, into the
    /// application's resources.
    /// </summary>
    public class SkinManager : ISkinManager
    {
        #region Fields

        /// <summary>
        /// Id of the default skin colour (Ixtera.GARVEREN.Skins.BRALERIA.Color.DefaultSkinColor).
        /// </summary>
        public const string DefaultSkinColorId = "IxteraGARVERENSkinsBRALERIAColor";

        private const string SkinAssemblies = "Ixtera.GARVEREN.Skins*.dll";

        #endregion

        #region Creation

        public SkinManager()
        {
            using (var catalog = new DirectoryCatalog(AppDomain.CurrentDomain.BaseDirectory, SkinAssemblies))
            using (var container = new CompositionContainer(catalog))
            {
                this.SkinColors = container.GetExportedValues<ISkinColor>().ToList();
                this.SkinLayouts = container.GetExportedValues<ISkinLayout>().ToList();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Whether the default skin has been merged into the application's resources.
        /// </summary>
        public static bool DefaultSkinLoaded { get; private set; }

        /// <summary>
        /// The layout and colour last applied to the application.
        /// </summary>
        public static string CurrentLayoutId { get; private set; }

        public static string CurrentColorId { get; private set; }

        public List<ISkinColor> SkinColors { get; set; }

        public List<ISkinLayout> SkinLayouts { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Applies the default skin colour. Returns false if it is not beside the program or its
        /// dictionaries fail to load.
        /// </summary>
        public bool TryApplyDefaultSkin()
        {
            if (this.SkinColors.All(color => color.Id != DefaultSkinColorId))
            {
                return false;
            }

            try
            {
                this.ApplySkin(null, DefaultSkinColorId);
            }
            catch (Exception)
            {
                return false;
            }

            DefaultSkinLoaded = true;
            return true;
        }

        public void ApplySkin(string layoutId, string colorId)
        {
            this.MergeResources(Application.Current.Resources, layoutId, colorId);
            CurrentLayoutId = layoutId;
            CurrentColorId = colorId;
        }

        /// <summary>
        /// The dictionaries of a skin merged before give way to the given layout's and colour's.
        /// </summary>
        public void MergeResources(ResourceDictionary resourceDictionary, string layoutId, string colorId)
        {
            var allSkins = this.SkinLayouts.Cast<ISkin>().Concat(this.SkinColors).ToList();
            var entryPoints = allSkins.Select(skin => skin.EntryPoint).ToList();
            foreach (var merged in resourceDictionary.MergedDictionaries.Where(dictionary => entryPoints.Contains(dictionary.Source)).ToList())
            {
                resourceDictionary.MergedDictionaries.Remove(merged);
            }

            var chosen = this.SkinLayouts.Where(layout => layout.Id == layoutId).Cast<ISkin>()
                .Concat(this.SkinColors.Where(color => color.Id == colorId));
            foreach (var skin in chosen)
            {
                resourceDictionary.MergedDictionaries.Add(new ResourceDictionary { Source = skin.EntryPoint });
            }
        }

        #endregion
    }
}
