/*
 * Holds the options a FileDialog applies, and can derive the filter string and default extension
 * from a FileType flags value. The FileType constructor splits the value into each member it
 * contains. It turns each member into one or more "(*.ext)|*.ext" filter entries, then sorts the
 * entries and joins them with "|". The InitialDirectory setter silently ignores a non-empty path
 * that IsValidDirectory rejects, and keeps the previous value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Ixtera.GARVEREN.Controls
{
    public class FileDialogArgs
    {
        private string initialDirectory;

        public FileDialogArgs()
        {
        }

        public FileDialogArgs(FileType fileType)
        {
            FileType = fileType;
            // GetFlags yields every FileType member whose bits are all set in fileType, in the
            // order Enum.GetValues returns them (ascending value).
            var flags = this.GetFlags(fileType);

            var patternList = new List<string>();
            foreach (var fileTypeFlag in flags)
            {
                // GetFilterPattern overwrites DefaultExtension on each call, so the last member
                // processed sets the final default extension.
                patternList.AddRange(this.GetFilterPattern(fileTypeFlag));
            }
            // Each entry is one complete "description|pattern" pair, so sorting whole entries
            // keeps pairs intact. For Word, the joined result is "(*.doc)|*.doc|(*.docx)|*.docx".
            patternList.Sort();
            this.Filter = string.Join("|", patternList.ToArray());
        }

        public bool AddExtension
        {
            get;
            set;
        }

        public string DefaultExtension
        {
            get;
            set;
        }

        public string DefaultFileName
        {
            get;
            set;
        }

        public FileType FileType
        {
            get;
            set;
        }

        public string Filter
        {
            get;
            set;
        }

        public string InitialDirectory
        {
            get { return this.initialDirectory; }
            set
            {
                // A null or empty value is accepted and clears the directory. Only a non-empty
                // invalid path is dropped.
                if (!string.IsNullOrEmpty(value) && !this.IsValidDirectory(value))
                {
                    return;
                }
                this.initialDirectory = value;
            }
        }

        public bool MultiSelect
        {
            get;
            set;
        }

        private IEnumerable<string> GetFilterPattern(FileType fileType)
        {
            // A member that no case matches keeps this empty string, so the Split below yields one
            // entry with an empty extension.
            var filterPattern = string.Empty;

            switch (fileType)
            {
                case FileType.Bitmaps:
                    filterPattern = "png;bmp;tif;jpeg;jpg;gif";
                    DefaultExtension = "bmp";
                    break;

                case FileType.Access:
                    filterPattern = "mdb";
                    DefaultExtension = "mdb";
                    break;

                case FileType.Av:
                    filterPattern = "avi;wmv";
                    DefaultExtension = "avi";
                    break;

                case FileType.Chm:
                    filterPattern = "chm";
                    DefaultExtension = "chm";
                    break;

                case FileType.Excel:
                    filterPattern = "xlsx";
                    DefaultExtension = "xlsx";
                    break;

                case FileType.Html:
                    filterPattern = "html;htm";
                    DefaultExtension = "html";
                    break;

                case FileType.Pdf:
                    filterPattern = "pdf";
                    DefaultExtension = "pdf";
                    break;

                case FileType.Text:
                    filterPattern = "txt";
                    DefaultExtension = "txt";
                    break;

                case FileType.Word:
                    filterPattern = "doc;docx";
                    DefaultExtension = "docx";
                    break;

                case FileType.Xml:
                    filterPattern = "xml";
                    DefaultExtension = "xml";
                    break;

                case FileType.Csv:
                    filterPattern = "csv";
                    DefaultExtension = "csv";
                    break;

                case FileType.Any:
                    filterPattern = "*";
                    DefaultExtension = "*";
                    break;
            }

            // Splits on ";" and formats each extension twice into one pair. For example,
            // "html;htm" gives "(*.html)|*.html" and "(*.htm)|*.htm", and Any gives "(*.*)|*.*".
            return filterPattern.Split(';').Select(format => string.Format("(*.{0})|*.{0}", format));
        }

        private IEnumerable<FileType> GetFlags(Enum e)
        {
            return Enum.GetValues(e.GetType()).Cast<Enum>().Where(e.HasFlag).Cast<FileType>();
        }

        private bool IsValidDirectory(string path)
        {
            try
            {
                // GetFullPath throws for a malformed path, and the catch below turns that into
                // false.
                var fullPath = Path.GetFullPath(path);
                // Rejects rooted paths that start with a separator, such as "\temp", but accepts
                // "C:\temp". The code never checks whether the directory exists.
                return !path.StartsWith(Path.DirectorySeparatorChar.ToString()) &&
                       !path.StartsWith(Path.AltDirectorySeparatorChar.ToString());
            }
            catch
            {
                return false;
            }
        }
    }
}
