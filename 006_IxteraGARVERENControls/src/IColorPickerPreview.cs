namespace Ixtera.GARVEREN.Controls
{
    using System.Windows.Media;

    /// <summary>
    /// Shows the colour a <see cref="ColorPicker"/> is picking.
    /// </summary>
    public interface IColorPickerPreview
    {
        Color Color { get; set; }
    }
}
