namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// What a <see cref="PathSelectionBox"/> lets the user choose: a file, several files or a folder.
    /// </summary>
    public enum SelectionMode
    {
        File,
        MultiFiles,
        Folder
    }
}
