/*
 * Supplies WPF-ready resources from this assembly: images by file name, two embedded cursors, the
 * application icon and localized strings. Image lookups build a pack URI under the assembly's
 * Images folder, then load it into a BitmapImage. Cursor lookups map a key to a manifest resource
 * name and build the Cursor from that stream. The icon is converted from a System.Drawing icon to
 * a WPF ImageSource through a native GDI bitmap handle, which is freed again. The class is static
 * and keeps no state, so the methods can be called in any order.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Runtime.InteropServices;
using Ixtera.GARVEREN.Resources.Properties;

namespace Ixtera.GARVEREN.Resources
{
    /// <summary>
    /// Central factory to get resources.
    /// </summary>
    public static class ResourceFactory
    {
        /// <summary>
        /// Deletes a Win32 GDI object, freeing all system resources associated with the object. 
        /// <para>After the object is deleted, the specified handle is no longer valid. </para>
        /// </summary>
        /// <param name="hObject"></param>
        /// <returns></returns>
        [DllImport("gdi32.dll", SetLastError = true)]
        private static extern bool DeleteObject(IntPtr hObject);

        #region Public methods

        /// <summary>
        /// Gets the bitmap image for the given image name.
        /// <para>The name of the image is expected without its path. The path is got by internal mechanism.</para>
        /// </summary>
        /// <param name="imageName">    Name of the image.  </param>
        /// <returns></returns>
        public static BitmapImage GetBitmapImage(String imageName)
        {
            BitmapImage retImage = null;

            // The relative form has no scheme, so WPF resolves it against the application's pack
            // base; "save.png" becomes "/Ixtera.GARVEREN.Resources;component/Images/save.png".
            String uriString = GetUriOfImage(imageName, false);

            retImage = GetBitmapImage(uriString, UriKind.Relative);

            return retImage;
        }

        /// <summary>
        /// Gets the absolute URI of the image.
        /// <para>The name of the image is expected without its path. The path is got by internal mechanism.</para>
        /// </summary>
        /// <param name="imageName">    Name of the image.  </param>
        /// <returns></returns>
        public static BitmapImage GetBitmapImageFromAbsoluteUri(String imageName)
        {
            BitmapImage retImage = null;

            String uriString = GetUriOfImage(imageName, true);

            retImage = GetBitmapImage(uriString, UriKind.Absolute);

            return retImage;
        }

        /// <summary>
        /// Gets the cursor with the given name.
        /// </summary>
        /// <param name="key">  The cursor key. </param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", MessageId = "System.String.ToLower",
            Justification = "This problem is an int to string conversion which should not be localized")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
            Justification = "Is checked before")]
        public static Cursor GetCursor(string key)
        {
            // Matching is exact and case-sensitive; "maximize", an unknown key or a null key all
            // fall through to null instead of throwing.
            switch (key)
            {
                case "Maximize":
                    // This is a manifest resource name (default namespace plus folder plus file
                    // name), not a file path; renaming or moving the .cur file changes it.
                    return DoGetCursor("Ixtera.GARVEREN.Resources.Cursor.Maximize.cur");

                case "Minimize":
                    return DoGetCursor("Ixtera.GARVEREN.Resources.Cursor.Minimize.cur");
            }
            return null;
        }

        /// <summary>
        /// Gets the ixtera icon.
        /// </summary>
        /// <returns></returns>
        public static ImageSource GetIxteraIcon(string name)
        {
            // Any name other than exactly "ixtera32.ico", including null, yields the 16-pixel
            // icon.
            var icon = Properties.Resources.ixtera16;
            if (name == "ixtera32.ico")
            {
                icon.Dispose();
                icon = Properties.Resources.ixtera32;
            }

            var bitmap = icon.ToBitmap();
            // GetHbitmap allocates a native GDI bitmap that the garbage collector does not track.
            var hBitmap = bitmap.GetHbitmap();
            
            // The WPF BitmapSource is built from the handle's pixels, so the handle can be
            // released right after this call.
            ImageSource imageSource = Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, 
                Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

            // Without this call every icon request would leak one GDI handle.
            DeleteObject(hBitmap);
            bitmap.Dispose();
            icon.Dispose();

            return imageSource;
        }

        /// <summary>
        /// Gets the string resource.
        /// </summary>
        /// <param name="resourceKey">  The resource key.   </param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1",
            Justification = "The string resource could be null/empty. Nevertheless this is validated.")]
        public static String GetStringResource(String resourceKey)
        {
            // ResourceManager looks the key up for the current UI culture and falls back to
            // neutral resources; a missing key returns null.
            string retVal = Properties.Resources.ResourceManager.GetString(resourceKey);
            // Empty strings are turned into null, so callers need to check only for null whether a
            // text is missing or blank.
            if (String.IsNullOrEmpty(retVal))
            {
                retVal = null;
            }

            return retVal;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Gets the cursor with the given name.
        /// </summary>
        /// <returns></returns>
        private static Cursor DoGetCursor(string nameSpace)
        {
            // Cursors are read from this assembly's embedded resources, not from the calling
            // assembly.
            UnmanagedMemoryStream stream = GetUnmanagedMemoryStream(Assembly.GetAssembly(typeof(ResourceFactory)), nameSpace);
            if (stream != null)
            {
                return new Cursor(stream);
            }
            return null;
        }

        /// <summary>
        /// Gets the bitmap image.
        /// </summary>
        /// <param name="uriString">    A string representing a absolute or relative URI.</param>
        /// <param name="uriKind">  Specifies whether a URI is relative or absolute.</param>
        /// <returns></returns>
        private static BitmapImage GetBitmapImage(string uriString, UriKind uriKind)
        {
            return GetBitmapImage(new Uri(uriString, uriKind));
        }

        /// <summary>
        /// Gets the bitmap image.
        /// </summary>
        /// <param name="uri">  The URI.    </param>
        /// <returns></returns>
        private static BitmapImage GetBitmapImage(Uri uri)
        {
            BitmapImage bitmap = new BitmapImage();
            // UriSource has to be set between BeginInit and EndInit; EndInit is where the image
            // starts loading from that URI.
            bitmap.BeginInit();
            bitmap.UriSource = uri;
            bitmap.EndInit();

            return bitmap;
        }

        /// <summary>
        /// Gets the unmanaged memory stream.
        /// </summary>
        /// <param name="resourceAssembly"> The resource assembly.  </param>
        /// <param name="name"> The name of the stream to retrieve.    </param>
        /// <returns></returns>
        private static UnmanagedMemoryStream GetUnmanagedMemoryStream(Assembly resourceAssembly, String name)
        {
            System.IO.Stream stream = resourceAssembly.GetManifestResourceStream(name);
            if (stream != null)
            {
                // The as cast yields null for any other stream type, which DoGetCursor then
                // reports as a missing cursor.
                return stream as UnmanagedMemoryStream;
            }
            return null;
        }

        /// <summary>
        /// Gets the absolute URI or relative URI of the image.
        /// </summary>
        /// <param name="imageName">    The image file name.    </param>
        /// <param name="getAbsoluteUri">   <code>True</code> to get the absolute URI else
        /// <code>False</code> to get the relativeURI.</param>
        /// <returns></returns>
        private static String GetUriOfImage(String imageName, Boolean getAbsoluteUri)
        {
            String uri = null;
            // A null imageName is concatenated as an empty string, giving a URI that ends at the
            // Images folder.
            if (getAbsoluteUri)
            {
                uri = @"pack://application:,,,/Ixtera.GARVEREN.Resources;component/Images/" + imageName;
            }
            else
            {
                uri = @"/Ixtera.GARVEREN.Resources;component/Images/" + imageName;
            }
            return uri;
        }
        #endregion
    }
}
