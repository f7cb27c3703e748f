/*
 * Resolves help sources from a help file name and/or a semicolon-separated topic list through an
 * IHelpService taken from the service factory. It then makes each source available as a local
 * file. When a source's path does not exist, its bytes are fetched from the service and written
 * under the temp directory, mirroring the source's folder. The source's File is then pointed at
 * that local copy. HTMLv2 sources also have their dependencies fetched the same way. The service
 * is closed in a finally block once loading ends.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

namespace Ixtera.GARVEREN.Help
{
    internal class HelpSourcesLoader
    {
        /// <summary>
        /// Supplies and releases the IHelpService. Each ReadHelpSources call gets and closes its
        /// own instance.
        /// </summary>
        private readonly Ixtera.GARVEREN.ServiceLocation.IServiceFactory serviceFactory;

        public HelpSourcesLoader(Ixtera.GARVEREN.ServiceLocation.IServiceFactory serviceFactory)
        {
            this.serviceFactory = serviceFactory;
        }

        internal List<HelpSource> ReadHelpSources(string helpFileName, string helpTopics)
        {
            List<string> helpTopicsList = new List<string>();
            List<HelpSource> helpSources = new List<HelpSource>();

            // The service is obtained before the try block, so if GetInstance throws, CloseService
            // is not called.
            IHelpService helpService = GetHelpService();

            try
            {
                // If both values are set, topics are looked up within the file. If only the file
                // is set, one source is read. If only topics are set, topics are looked up on
                // their own. If neither is set, the empty list is returned unchanged.
                if (!string.IsNullOrWhiteSpace(helpFileName) && !string.IsNullOrWhiteSpace(helpTopics))
                {
                    // For example, "intro; setup;;" yields "intro" and " setup". Blank entries are
                    // dropped, but kept entries are not trimmed.
                    helpTopicsList.AddRange(helpTopics.Split(';').Where(p => p.Trim() != ""));
                    helpSources = helpService.GetHelpFileSources(helpTopicsList, helpFileName, this.CurrentCulture);
                }
                else if (!string.IsNullOrWhiteSpace(helpFileName))
                {
                    HelpSource source = helpService.GetHelpSource(helpFileName, this.CurrentCulture);
                    if (source != null)
                    {
                        helpSources.Add(source);
                    }
                }
                else if (!string.IsNullOrWhiteSpace(helpTopics))
                {
                    helpTopicsList.AddRange(helpTopics.Split(';').Where(p => p.Trim() != ""));
                    helpSources = helpService.GetHelpSources(helpTopicsList, this.CurrentCulture);
                }

                // Loading runs inside the try block because it fetches file contents through the
                // still-open service.
                this.LoadHelpFiles(helpSources, helpService);
            }
            finally
            {
                CloseHelpService(helpService);
            }

            return helpSources;
        }

        /// <summary>
        /// Uses the UI culture of the calling thread, so the thread that calls ReadHelpSources
        /// decides the language.
        /// </summary>
        private CultureInfo CurrentCulture
        {
            [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1120:CommentsMustContainText", Justification = "Reviewed. Suppression is OK here")]
            get
            {
                //WPF sets the culture for the current thread and the culture is independen form the windows culture.
                return System.Threading.Thread.CurrentThread.CurrentUICulture;
            }
        }

        private void CloseHelpService(IHelpService helpService)
        {
            this.serviceFactory.CloseService(helpService);
        }

        private IHelpService GetHelpService()
        {
            return this.serviceFactory.GetInstance<IHelpService>();
        }

        private void LoadHelpFile(HelpSource helpSource, IHelpService helpService)
        {
            // A source whose path already exists is left untouched, and its HTML dependencies are
            // not loaded either.
            if (!File.Exists(helpSource.File))
            {
                // Get the drive (and folders) the helpsource should be stored.
                string baseDir = Path.GetDirectoryName(helpSource.File);

                // Build a folder path in the TEMP Directory of windows the help files should be stored.
                if (!string.IsNullOrEmpty(baseDir))
                {
                    // Remove the drive from the base directory.
                    baseDir = baseDir.Substring(baseDir.IndexOf(Path.VolumeSeparatorChar) + 1).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                }
                else
                {
                    // A path with no directory part, such as "guide.htm", is stored under
                    // <temp>\HelpSources.
                    baseDir = "HelpSources";
                }

                // Combine output file name.
                string fileName = Path.GetFileName(helpSource.File);

                // For example, "C:\Docs\PluginA\guide.htm" gives baseDir "Docs\PluginA" once the
                // drive and leading separators are removed. A UNC path "\\server\share\x" gives
                // "server\share\x".
                string tempPath = Path.Combine(Path.GetTempPath(), baseDir);

                // Ensure output base dir (e.g. all help files of one plugin should be stored in the same folder)
                // exists.
                if (!Directory.Exists(tempPath))
                {
                    DirectoryInfo dir = Directory.CreateDirectory(tempPath);
                    // tempPath becomes the full path only when the folder is newly created.
                    // Otherwise it keeps the combined value.
                    tempPath = dir.FullName;
                }

                string outputFile = Path.Combine(tempPath, fileName);

                // An existing local copy is reused as is, and its content is never compared with
                // the service's.
                if (!File.Exists(outputFile))
                {
                    // FileMode.CreateNew throws if the file appears between the existence check
                    // and this write. The bytes are written one at a time.
                    byte[] fileContent = helpService.LoadHelpFile(helpSource.File);

                    using (FileStream fs = new FileStream(outputFile, FileMode.CreateNew))
                    {
                        BinaryWriter w = new BinaryWriter(fs);
                        foreach (byte t in fileContent)
                        {
                            w.Write(t);
                        }
                        
                        w.Close();
                    }
                }

                // Changes the caller's HelpSource object, so the returned list points at the local
                // copies.
                helpSource.File = outputFile;
                
                if (helpSource.HelpFormat == HelpFormat.HTMLv2)
                {
                    // Dependencies are resolved against the local copy's path, which was just
                    // assigned.
                    this.LoadHtmlDependencies(helpSource, helpService);
                }
            }
        }

        private void LoadHelpFiles(IEnumerable<HelpSource> helpSources, IHelpService helpService)
        {
            foreach (HelpSource helpSource in helpSources)
            {
                this.LoadHelpFile(helpSource, helpService);
            }
        }

        private void LoadHtmlDependencies(HelpSource helpSource, IHelpService helpService)
        {
            if (helpSource.HelpFormat == HelpFormat.HTMLv2)
            {
                List<string> dependencies = helpService.GetHtmlDependencies(helpSource.File);
                if (dependencies != null && dependencies.Count() != 0)
                {
                    foreach (string dependency in dependencies)
                    {
                        // Dependencies are marked UNKNOW, so LoadHelpFile never scans them for
                        // further dependencies, and loading goes only one level deep.
                        this.LoadHelpFile(new HelpSource { File = dependency, HelpFormat = HelpFormat.UNKNOW }, helpService);
                    }
                }
            }
        }
    }
}
