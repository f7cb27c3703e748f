/*
 * Supplies main-window properties, taking each value from an optionally imported
 * IMainWindowProperties and otherwise falling back to a fixed default. Title comes from the entry
 * assembly's title attribute. For the icon, the imported Icon is tried first, then its IconUri
 * resolved against the entry assembly's pack URI, then the icon associated with the entry
 * assembly's file, and finally Resources/app.ico, but only when extraction throws.
 */
using Ixtera.GARVEREN.Controls;
using Ixtera.GARVEREN.WpfExtensions.Controls;
using System;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Ixtera.GARVEREN.WpfExtensions
{
    /// <summary>
    /// MEF catalog discovery skips this part.
    /// </summary>
    [PartNotDiscoverable]
    internal class DefaultMainWindowViewModel : IMainWindowProperties
    {
        static readonly Uri baseUri = new Uri("pack://application:,,,/" + Assembly.GetEntryAssembly()?.GetName().Name + ";component/");
        static readonly Uri defaultUri = new Uri("Resources/app.ico", UriKind.Relative);

        /// <summary>
        /// With AllowDefault the field stays null when no export exists, which is why every
        /// property uses the null-conditional operator.
        /// </summary>
        [Import(AllowDefault = true)]
        private IMainWindowProperties properties;

        /// <summary>
        /// Without imported values the window defaults to 1280 by 768, with no maximum and a
        /// minimum of 0.
        /// </summary>
        public double? Height => properties?.Height ?? 768;

        public ImageSource Icon => properties?.Icon ?? GetIconFromUri(properties?.IconUri) ?? GetDefaultIcon();

        public Uri IconUri => properties?.IconUri;

        public double? MaxHeight => properties?.MaxHeight ?? double.PositiveInfinity;

        public double? MaxWidth => properties?.MaxWidth ?? double.PositiveInfinity;

        public double? MinHeight => properties?.MinHeight ?? 0;

        public double? MinWidth => properties?.MinWidth ?? 0;

        /// <summary>
        /// "MainRegion" is used when no region name is supplied.
        /// </summary>
        public string RegionName => properties?.RegionName ?? "MainRegion";

        public string Title => properties?.Title ?? GetDefaultTitle();

        public double? Width => properties?.Width ?? 1280;

        [ImportingConstructor]
        public DefaultMainWindowViewModel()
        {
        }

        /// <summary>
        /// Frees the GDI bitmap handle that Bitmap.GetHbitmap allocates.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "DeleteObject", SetLastError = true)]
        private static extern bool DeleteObject(IntPtr hObject);

        private ImageSource GetIconFromUri(Uri uri)
        {
            if (uri != null)
            {
                try
                {
                    if (!uri.IsAbsoluteUri)
                        uri = new Uri(baseUri, uri);
                    // Any exception, such as a missing resource, yields null so the icon fallback
                    // chain continues.
                    return BitmapFrame.Create(uri);
                }
                catch
                {
                }
            }
            return null;
        }

        private ImageSource GetDefaultIcon()
        {
            try
            {
                string path = Assembly.GetEntryAssembly()?.Location;
                if (!string.IsNullOrEmpty(path))
                {
                    System.Drawing.Icon icon = System.Drawing.Icon.ExtractAssociatedIcon(path);
                    var bitmap = icon?.ToBitmap();
                    if (bitmap != null)
                    {
                        IntPtr hBitmap = IntPtr.Zero;
                        try
                        {
                            hBitmap = bitmap.GetHbitmap();
                            // The bitmap is copied into a WPF BitmapSource, so the handle can be
                            // freed right after.
                            return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero,
                                System.Windows.Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                        }
                        finally
                        {
                            // Runs after the copy and deletes the native handle along with the
                            // managed bitmap and icon.
                            if (hBitmap != IntPtr.Zero)
                                DeleteObject(hBitmap);
                            bitmap.Dispose();
                            icon.Dispose();
                        }
                    }
                }
            }
            catch
            {
                // The packaged default icon is tried only when extraction throws; an empty path or
                // null bitmap returns null instead.
                return GetIconFromUri(defaultUri);
            }
            return null;
        }

        private string GetDefaultTitle()
        {
            // An empty string is returned when there is no entry assembly or it has no title
            // attribute.
            return Assembly.GetEntryAssembly()?.GetCustomAttribute<AssemblyTitleAttribute>()?.Title ?? string.Empty;
        }
    }
}
