using System;
using System.IO;

namespace Ixtera.GARVEREN.Security
{
    /// <summary>
    /// Provides useful methods for writable directories and files.
    /// </summary>
    public static class WritableDirectory
    {
        /// <summary>
        /// Gets a writable system directory for data or configuration settings storage. 
        /// </summary>
        /// <remarks>
        /// The directory will try to return
        /// - the public users directory: public documents directory or Application Data directory
        /// - the common temp directory
        /// Directories from environment variables will be searched first.
        /// Throws an exception if no writable directory was found.
        /// </remarks>
        /// <returns>The writable directory as a string.</returns>
        /// <exception cref="System.UnauthorizedAccessException">No writable directory at all.</exception>
        public static string Get()
        {
            // get recommended directory
            string currentDir = GetRecommendedWriteableDirectory();

            // if no environment variable was useable, fall back
            if (string.IsNullOrEmpty(currentDir))
            {
                currentDir = GetWriteableTempDirectory();
            }

            // maybe its all for nothing?
            if (string.IsNullOrEmpty(currentDir))
            {
                throw new UnauthorizedAccessException("No writable directory found.");
            }

            // create directory if not exists
            string directory = Path.Combine(currentDir, "Ixtera");
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            return directory;
        }

        /// <summary>
        /// Determine whether the supplied directory is writable
        /// </summary>
        /// <param name="path">The directory to check</param>
        /// <returns>True if the directory is writeable, else false</returns>
        public static bool IsWritable(string path)
        {
            try
            {
                string name = Path.Combine(path, Path.GetRandomFileName());
                using (File.Create(name, 1, FileOptions.DeleteOnClose)) { }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the recommended writeable environment based on the windows version, public users directory.
        /// </summary>
        private static string GetRecommendedWriteableDirectory()
        {
            string end = string.Empty;

            string name;
            if (Environment.OSVersion.Version.Major > 5)
            {
                name = "PUBLIC";
            }
            else
            {
                name = "ALLUSERSPROFILE";
            }

            foreach (System.Collections.DictionaryEntry ev in Environment.GetEnvironmentVariables())
            {
                if (ev.Key.ToString().ToUpper() == name)
                {
                    string value = Convert.ToString(ev.Value);
                    if (!string.IsNullOrEmpty(value) && IsWritable(value))
                    {
                        end = value;
                    }
                }
            }

            return end;
        }

        /// <summary>
        /// Gets the temp directory if writeable test was successful, else <see cref="string.Empty"/>.
        /// </summary>
        private static string GetWriteableTempDirectory()
        {
            if (IsWritable(Path.GetTempPath()))
            {
                return Path.GetTempPath();
            }

            return string.Empty;
        }
    }
}
