/*
 * Stores one color choice, its HLS form and tooltip text; each setter saves the value and then
 * raises a change notification, even when the value is unchanged.
 */
using Ixtera.GARVEREN.Infrastructure;
using System.Windows.Media;

namespace Ixtera.GARVEREN.Controls {
  public class BaseColor : ViewModelBase {
    public Color Color {
      get {
        return color;
      }
      set {
        color = value;
        RaisePropertyChanged(() => Color);
      }
    }

    private Color color;

    /// <summary>
    /// This is not derived from Color, so callers must set both properties to keep them matching.
    /// </summary>
    public HLSColor HlsColor {
      get {
        return hlsColor;
      }
      set {
        hlsColor = value;
        RaisePropertyChanged(() => HlsColor);
      }
    }

    private HLSColor hlsColor;

    public string Tip {
      get {
        return tip;
      }
      set {
        tip = value;
        RaisePropertyChanged(() => Tip);
      }
    }

    private string tip;
  }
}
