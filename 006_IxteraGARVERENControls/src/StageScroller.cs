using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using Ixtera.GARVEREN.Regions;
using Ixtera.GARVEREN.ServiceLocation;

namespace Ixtera.GARVEREN.Controls
{
  [TemplatePart(Name = "PART_FlipControl", Type = typeof(FlipControl))]
  public class StageScroller : ContentControl
  {
    #region Constructors (Public)
    static StageScroller()
    {
      DefaultStyleKeyProperty.OverrideMetadata(typeof(StageScroller), new FrameworkPropertyMetadata(typeof(StageScroller)));
    }

    public StageScroller()
    {
      if(!DesignerProperties.GetIsInDesignMode(this))
      {
        StageService = new StageService(ServiceFactory.Container.GetExportedValueOrDefault<IRegionManager>(), ServiceFactory.Container.GetExportedValueOrDefault<Modularity.IModuleLocator>());
      }
    }
    #endregion
    
    #region Properties (Public - DependencyProperty)
    /// <summary>
    /// Identifies the 'StageService' dependency property.
    /// </summary>
    internal static readonly DependencyProperty StageServiceProperty = DependencyProperty.Register("StageService", typeof(IStageService), typeof(StageScroller), new FrameworkPropertyMetadata(null, OnStageServicePropertyChanged));

    /// <summary>
    /// Identifies the <see cref="AnimationTime"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty AnimationTimeProperty = DependencyProperty.Register("AnimationTime", typeof(int), typeof(StageScroller), new PropertyMetadata(500));

    /// <summary>
    /// Gets or sets the navigate from command.
    /// </summary>
    /// <value>The navigate from command.</value>
    public static readonly DependencyProperty NavigateFromCommandProperty = DependencyProperty.Register("NavigateFromCommand", typeof(ICommand), typeof(StageScroller), new PropertyMetadata(null));

    /// <summary>
    /// Gets or sets the navigate to command.
    /// </summary>
    /// <value>The navigate to command.</value>
    public static readonly DependencyProperty NavigateToCommandProperty = DependencyProperty.Register("NavigateToCommand", typeof(ICommand), typeof(StageScroller), new PropertyMetadata(null));

    /// <summary>
    /// Identifies the <see cref="SelectedIndex"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty SelectedIndexProperty = DependencyProperty.Register("SelectedIndex", typeof(int), typeof(StageScroller), new FrameworkPropertyMetadata(-1, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

    /// <summary>
    /// Identifies the <see cref="SideBrush"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty SideBrushProperty = DependencyProperty.Register("SideBrush", typeof(Brush), typeof(StageScroller), new PropertyMetadata(null));

    /// <summary>
    /// Identifies the <see cref="SideContentWidth"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty SideContentWidthProperty = DependencyProperty.Register("SideContentWidth", typeof(double), typeof(StageScroller), new PropertyMetadata(40.0));

    /// <summary>
    /// Gets or sets the animation time (in milliseconds) of the transition.
    /// </summary>
    /// <value>The animation time.</value>
    public int AnimationTime
    {
      get { return (int)GetValue(AnimationTimeProperty); }
      set { SetValue(AnimationTimeProperty, value); }
    }

    /// <summary>
    /// Gets or sets the navigate from command.
    /// </summary>
    /// <value>The navigate from command.</value>
    public ICommand NavigateFromCommand
    {
      get { return (ICommand)GetValue(NavigateFromCommandProperty); }
      set { SetValue(NavigateFromCommandProperty, value); }
    }

    /// <summary>
    /// Gets or sets the navigate to command.
    /// </summary>
    /// <value>The navigate to command.</value>
    public ICommand NavigateToCommand
    {
      get { return (ICommand)GetValue(NavigateToCommandProperty); }
      set { SetValue(NavigateToCommandProperty, value); }
    }

    /// <summary>
    /// Gets or sets the index of the selected item in the content.
    /// </summary>
    /// <value>The index of the selected item in the content.</value>
    public int SelectedIndex
    {
      get { return (int)GetValue(SelectedIndexProperty); }
      set { SetValue(SelectedIndexProperty, value); }
    }

    /// <summary>
    /// Gets or sets the brush of the navigation sides.
    /// </summary>
    /// <value>
    /// The <see cref="Brush"/> of the navigation sides.
    /// </value>
    public Brush SideBrush
    {
      get { return (Brush)GetValue(SideBrushProperty); }
      set { SetValue(SideBrushProperty, value); }
    }

    /// <summary>
    /// Gets or sets the width of the left or right item content.
    /// </summary>
    /// <value>
    /// The width of the left or right item content.
    /// </value>
    public double SideContentWidth
    {
      get { return (double)GetValue(SideContentWidthProperty); }
      set { SetValue(SideContentWidthProperty, value); }
    }
    #endregion
    #region Properties (Internal)
    internal IStageService StageService
    {
      get { return (IStageService)GetValue(StageServiceProperty); }
      set { SetValue(StageServiceProperty, value); }
    }
    #endregion
    #region Overrides (Public)
    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();

      PART_FlipControl = (FlipControl)Template.FindName("PART_FlipControl", this);
    }
    #endregion
    #region methods (public)
    /// <summary>
    /// Sets the selection to match the item that has the specified id.
    /// </summary>
    public void ScrollToId(string id)
    {
      if (PART_FlipControl != null)
      {
        PART_FlipControl.ScrollToId(id);
      }
    }
    #endregion
    #region methods (private static)
    private static void OnStageServicePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
    }
    #endregion
    #region Fields (Private) (UI elements)
    private FlipControl PART_FlipControl;
    #endregion
  }
}
