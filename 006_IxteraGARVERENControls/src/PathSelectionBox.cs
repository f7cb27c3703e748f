/*
 * Turns a text box into a path field with a browse button beside it. OnApplyTemplate finds the
 * button and gives it either the bound Command or, when none is bound, a routed command of its
 * own. That command's handler, OnOpenDialog, opens a Windows Forms folder browser or a file dialog
 * depending on SelectionMode. A confirmed choice replaces Text, with several files joined by
 * semicolons, and focus returns to the button either way. IsEditable is kept as the inverse of the
 * read-only state, both by its change callback and again each time the template is applied.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Application = System.Windows.Application;
using Button = System.Windows.Controls.Button;
using DialogResult = System.Windows.Forms.DialogResult;
using FolderBrowserDialog = System.Windows.Forms.FolderBrowserDialog;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// This class represents the path selection box control in the user interface. It extends a watermark text box.
    /// </summary>
    [TemplatePart(Name = "PART_Button", Type = typeof(Button))]
    [System.Windows.Markup.ContentProperty("Text")]
    public class PathSelectionBox : WatermarkTextBox
    {
        /// <summary>
        /// Gets or sets the command that is invoked by the button.
        /// </summary>
        public static readonly DependencyProperty CommandProperty;

        /// <summary>
        /// Gets or sets the parameter of the command that is invoked by the button.
        /// </summary>
        public static readonly DependencyProperty CommandParameterProperty;

        /// <summary>
        /// Gets or sets the file filter, ex : (*.txt)|*.txt. 
        /// </summary>
        public static readonly DependencyProperty FileFilterProperty;

        /// <summary>
        /// Gets or sets the button style. 
        /// </summary>
        public static readonly DependencyProperty IconStyleProperty;
        /// <summary>
        /// Gets or sets the path. 
        /// </summary>
        public static readonly DependencyProperty InitialDirectoryProperty;

        /// <summary>
        /// Gets or sets how the user can select the path. 
        /// </summary>
        public static readonly DependencyProperty SelectionModeProperty;

        /// <summary>
        /// Gets or sets whether the text box is editable.
        /// </summary>
        public static readonly DependencyProperty IsEditableProperty;

        /// <summary>
        /// Initializes a new instance of the <see cref="PathSelectionBox"/> class. 
        /// </summary>
        static PathSelectionBox()
        {
            // Both command properties pass their new value to the button through their callbacks,
            // which do nothing until OnApplyTemplate has found PART_Button.
            CommandProperty = DependencyProperty.Register("Command", typeof(ICommand), typeof(PathSelectionBox),
                                                     new PropertyMetadata(null, CommandPropertyChangedCallback));
            CommandParameterProperty = DependencyProperty.Register("CommandParameter", typeof(object), typeof(PathSelectionBox),
                                                     new PropertyMetadata(null, CommandParameterPropertyChangedCallback)); 
            
            // The default filter shows every file, and the string is handed unchanged to the file
            // dialog as its Filter.
            FileFilterProperty = DependencyProperty.Register("FileFilter", typeof(string), typeof(PathSelectionBox), new PropertyMetadata("(*.*)|*.*"));
            // Null metadata means no callback and the type's default value: null for the style and
            // the directory, and the enum's default value for SelectionMode.
            IconStyleProperty = DependencyProperty.Register("IconStyle", typeof(Style), typeof(PathSelectionBox), null);
            InitialDirectoryProperty = DependencyProperty.Register("InitialDirectory", typeof(string), typeof(PathSelectionBox), null);
            SelectionModeProperty = DependencyProperty.Register("SelectionMode", typeof(SelectionMode), typeof(PathSelectionBox), null);
            // Defaults to false, so the box starts read-only. That default never raises the
            // callback, which is why OnApplyTemplate applies it as well.
            IsEditableProperty = DependencyProperty.Register("IsEditable",
                                                                typeof(bool),
                                                                typeof(PathSelectionBox),
                                                                new PropertyMetadata(false, IsEditablePropertyChangedCallback));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(PathSelectionBox), new FrameworkPropertyMetadata(typeof(PathSelectionBox)));
        }
       
        /// <summary>
        /// Gets or sets the command that is invoked by the button.
        /// </summary>
        public ICommand Command
        {
            get
            {
                return (ICommand)GetValue(CommandProperty);
            }
            set
            {
                SetValue(CommandProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the parameter of the command that is invoked by the button.
        /// </summary>
        public Object CommandParameter
        {
            get
            {
                return GetValue(CommandParameterProperty);
            }
            set
            {
                SetValue(CommandParameterProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the file filter, ex : (*.txt)|*.txt. 
        /// </summary>
        public string FileFilter
        {
            get
            {
                return (string)GetValue(FileFilterProperty);
            }
            set
            {
                SetValue(FileFilterProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the button style. 
        /// </summary>
        public Style IconStyle
        {
            get
            {
                return (Style)GetValue(IconStyleProperty);
            }
            set
            {
                SetValue(IconStyleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the path. 
        /// </summary>
        public string InitialDirectory
        {
            get
            {
                return (string)GetValue(InitialDirectoryProperty);
            }
            set
            {
                SetValue(InitialDirectoryProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets whether the text box is editable.
        /// </summary>
        public bool IsEditable
        {
            get
            {
                return (bool)GetValue(IsEditableProperty);
            }
            set
            {
                SetValue(IsEditableProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets how the user can select the path. 
        /// </summary>
        public SelectionMode SelectionMode
        {
            get
            {
                return (SelectionMode)GetValue(SelectionModeProperty);
            }
            set
            {
                SetValue(SelectionModeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the button that is on the right of the path box. 
        /// </summary>
        internal Button PART_Button { get; set; }

        /// <summary>
        /// Gets or sets whether the text box is read only.
        /// </summary>
        internal bool IsReadOnly
        {
            // Reads and writes the inherited IsReadOnlyProperty, which the IsEditable callback and
            // OnApplyTemplate keep as the opposite of IsEditable.
            get
            {
                return (bool)GetValue(IsReadOnlyProperty);
            }
            set
            {
                SetValue(IsReadOnlyProperty, value);
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Looks up the browse icon style in application resources each time the template is
            // applied, which replaces any IconStyle set earlier. When the key is not found,
            // TryFindResource yields null and IconStyle becomes null.
            SetValue(IconStyleProperty, Application.Current.TryFindResource("02_037_24_24_Browse") as Style);

            // The button is required, so a template without it throws here before any command is
            // wired.
            PART_Button = GetTemplateChild("PART_Button") as Button;
            if (PART_Button == null)
            {
                throw new NullReferenceException("PART_Button");
            }

            //USE Command (MVVM) if available
            if (Command != null)
            {
                // A bound Command takes over the button, so the dialogs in this class are not
                // opened from it. The parameter is copied now, and later changes arrive through
                // the callbacks.
                PART_Button.Command = Command;
                PART_Button.CommandParameter = CommandParameter;
            }
            else //Else, Use simple binding
            {
                // Each call creates a new command object, so the instance binding only matches
                // presses from this instance's button. Those presses route up to this control and
                // run this instance's OnOpenDialog.
                RoutedUICommand routedUiCommand = new RoutedUICommand("OpenDialog", "Open Dialog", typeof(PathSelectionBox));
                CommandBindings.Add(new CommandBinding(routedUiCommand, OnOpenDialog));
                PART_Button.Command = routedUiCommand;
            }

            // Brings the read-only state into line with IsEditable even when IsEditable still has
            // its default value.
            IsReadOnly = !IsEditable;
        }

        private static void CommandParameterPropertyChangedCallback(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var pathSelectionBox = d as PathSelectionBox;
            if (pathSelectionBox != null && pathSelectionBox.PART_Button != null)
            {
                pathSelectionBox.PART_Button.CommandParameter = pathSelectionBox.CommandParameter;
            }
        }

        private static void CommandPropertyChangedCallback(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var pathSelectionBox = d as PathSelectionBox;
            if (pathSelectionBox != null && pathSelectionBox.PART_Button != null)
            {
                pathSelectionBox.PART_Button.Command = pathSelectionBox.Command;
            }
        }

        /// <summary>
        /// NewValue is a boxed bool, so its ToString is "True" or "False" and always parses. The
        /// text box becomes read-only exactly when IsEditable is false.
        /// </summary>
        private static void IsEditablePropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            bool value;
            if (dependencyPropertyChangedEventArgs.NewValue != null && bool.TryParse(dependencyPropertyChangedEventArgs.NewValue.ToString(), out value))
            {
                dependencyObject.SetValue(IsReadOnlyProperty, !value);
            }
        }

        /// <summary>
        /// Returns null for a null or empty InitialDirectory, and both dialogs then receive that
        /// null. Otherwise every doubled backslash becomes a single one, so C:\\Data\\In becomes
        /// C:\Data\In, while a leading UNC pair of backslashes is kept.
        /// </summary>
        private string GetInitialDirectory()
        {
            if (string.IsNullOrEmpty(InitialDirectory))
            {
                return null;
            }

            // WPF handles storing only one slash, but when copying path from Explorer
            // there might be two slashes present. So we fix this in case of UNC paths.
            string initialDirectory = InitialDirectory;
            bool isUncPath = initialDirectory.StartsWith("\\\\");
            initialDirectory = initialDirectory.Replace("\\\\", "\\");
            if (isUncPath)
            {
                initialDirectory = "\\\\" + initialDirectory.TrimStart('\\');
            }

            return initialDirectory;
        }

        /// <summary>
        /// It executes the on open diaglo event hanler.
        /// </summary>
        /// <param name="sender">The object that triggered the event.</param>
        /// <param name="arg">The event arguments</param>
        private void OnOpenDialog(object sender, EventArgs arg)
        {
            // Folder mode shows the folder browser, and every other mode shows the file dialog,
            // with multiple selection on only for MultiFiles.
            if (SelectionMode == SelectionMode.Folder)
            {
                SelectPath(GetInitialDirectory());
            }
            else
            {
                SelectFilePath(SelectionMode == SelectionMode.MultiFiles, GetInitialDirectory(), FileFilter);
            }
        }

        /// <summary>
        /// It selects the file path.
        /// </summary>
        /// <param name="multiSelect">True for multi file selection, false for single file selection.</param>
        /// <param name="initialDirectory">The initial directory path from which the user will be able to select a path.</param>
        /// <param name="fileFilter">The file filter, ex : "(*.txt)|*.txt".</param>
        private void SelectFilePath(bool multiSelect, string initialDirectory, string fileFilter)
        {
            // The start folder, filter and multi-select flag reach the dialog through
            // FileDialogArgs. The bool from ShowOpenFileDialog decides whether FileName or
            // FileNames are read at all; when it is false, Text is left unchanged.
            FileDialogArgs fileDialogArgs = new FileDialogArgs();
            fileDialogArgs.InitialDirectory = initialDirectory;
            fileDialogArgs.Filter = fileFilter;
            fileDialogArgs.MultiSelect = multiSelect;

            FileDialog fileDialog = new FileDialog();
            bool result = fileDialog.ShowOpenFileDialog(fileDialogArgs);

            if (result)
            {
                if (multiSelect)
                {
                    // Each name is added with a trailing semicolon and the last one is then cut
                    // off, so a.txt and b.txt give "a.txt;b.txt". With no names the builder stays
                    // empty and Text is not touched.
                    var text = new System.Text.StringBuilder();
                    foreach (string fileName in fileDialog.FileNames)
                    {
                        text.Append(fileName);
                        text.Append(";");
                    }

                    if (text.Length > 0)
                    {
                        Text = text.ToString(0, text.Length - 1);
                    }
                }
                else
                {
                    Text = fileDialog.FileName;
                }
            }
            // Focus returns to the button whether the dialog was confirmed or cancelled.
            PART_Button.Focus();
        }

        /// <summary>
        /// It selects the specified path.
        /// </summary>
        /// <param name="initialDirectory">The initial directory from which the user can select a path.</param>
        private void SelectPath(string initialDirectory)
        {
            // A confirmed folder replaces Text, and cancelling leaves it as it was. The dialog
            // starts at the cleaned InitialDirectory when one is set.
            FolderBrowserDialog folderDialog = new FolderBrowserDialog();

            folderDialog.SelectedPath = initialDirectory;

            if (folderDialog.ShowDialog() == DialogResult.OK)
            {
                Text = folderDialog.SelectedPath;
            }
            folderDialog.Dispose();
            PART_Button.Focus();
        }
    }
}
