/*
 * A ToolTip that places its popup at one of several candidate offsets around its target and
 * records a PinLocation for the chosen one. Setting PopupLocation switches Placement to Custom and
 * installs OnCalculateCustomPlacement. That callback fills customLocations with candidates, each
 * paired with a PinLocation, taken either from CustomPlacementFunc or from the selected preset.
 * SetPinLocation then picks the candidate nearest the tooltip's actual origin and stores its
 * PinLocation. For mouse-driven presets, handlers hooked on Loaded move HorizontalOffset and
 * VerticalOffset with the pointer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using ToolTip = System.Windows.Controls.ToolTip;

namespace Ixtera.SAINT.Controls
{
    public class InformationToolTip : System.Windows.Controls.ToolTip
    {
        /// <summary>
        /// AffectsRender makes each new PinLocation redraw the tooltip.
        /// </summary>
        public static readonly DependencyProperty PinLocationProperty = DependencyProperty.Register("PinLocation", typeof(PinLocation), typeof(InformationToolTip), new FrameworkPropertyMetadata(PinLocation.LeftTop, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty PopupLocationProperty = DependencyProperty.Register("PopupLocation", typeof(PopupLocation?), typeof(InformationToolTip), new PropertyMetadata(null, OnPopupLocationPropertyChanged));

        /// <summary>
        /// Receives popup size, target size and offset, and returns the candidate positions with
        /// their pins; when set, it replaces every preset.
        /// </summary>
        public static readonly DependencyProperty CustomPlacementFuncProperty = DependencyProperty.Register("CustomPlacementFunc", typeof(Func<Size, Size, Point, CustomPopupPosition[]>), typeof(InformationToolTip), new PropertyMetadata(null));

        public static readonly DependencyProperty ExtendPinProperty = DependencyProperty.Register("ExtendPin", typeof(bool), typeof(InformationToolTip), new PropertyMetadata(false));

        /// <summary>
        /// Candidate offsets from the last placement pass, mapped to their pins. Positions must be
        /// distinct, since Add throws ArgumentException on a repeated point.
        /// </summary>
        private readonly Dictionary<Point, PinLocation> customLocations = new Dictionary<Point, PinLocation>();

        private double extendPinHeight;

        /// <summary>
        /// first to fourth hold the four preset candidates, in the order they are offered to the
        /// popup.
        /// </summary>
        private Point first;

        private Point? followMousePoint;

        private Point fourth;

        private Point second;

        private Point third;

        static InformationToolTip()
        {
            // Points the default style key at this type, so its own theme style applies instead of
            // the base ToolTip style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(InformationToolTip), new FrameworkPropertyMetadata(typeof(InformationToolTip)));
            // Adds a coerce step that wraps string content in a TextBlock.
            ContentProperty.OverrideMetadata(typeof(InformationToolTip), new FrameworkPropertyMetadata { CoerceValueCallback = OnContentPropertyChangedCoerceValueCallback });
        }

        public InformationToolTip()
        {
            Loaded += DefaultToolTip_Loaded;
        }

        /// <summary>
        /// Static, so it holds the value from whichever instance last set ExtendPinHeight.
        /// </summary>
        public static double ExtendHeight { get; private set; }

        public Func<Size, Size, Point, CustomPopupPosition[]> CustomPlacementFunc
        {
            get => (Func<Size, Size, Point, CustomPopupPosition[]>)GetValue(CustomPlacementFuncProperty);
            set => SetValue(CustomPlacementFuncProperty, value);
        }

        public bool ExtendPin
        {
            get => (bool)GetValue(ExtendPinProperty);
            set => SetValue(ExtendPinProperty, value);
        }

        public double ExtendPinHeight
        {
            get => extendPinHeight;
            set
            {
                extendPinHeight = value;
                ExtendHeight = value;
            }
        }

        public PinLocation PinLocation
        {
            get => (PinLocation)GetValue(PinLocationProperty);
            set => SetValue(PinLocationProperty, value);
        }

        public PopupLocation? PopupLocation
        {
            get => (PopupLocation?)GetValue(PopupLocationProperty);
            set => SetValue(PopupLocationProperty, value);
        }

        /// <summary>
        /// Coerces a value for a tooltip slot. Null and ToolTip instances pass through, and an
        /// empty string becomes null so nothing shows. Anything else is wrapped in a new
        /// InformationToolTip placed centered 10 px off the target's edge.
        /// </summary>
        public static object OnToolTipPropertyChangedCoerceValueCallback(DependencyObject dependencyObject, object baseValue)
        {
            if (baseValue == null || baseValue is ToolTip)
            {
                return baseValue;
            }

            if (baseValue is string && string.IsNullOrEmpty(baseValue.ToString()))
            {
                return null;
            }

            return new InformationToolTip { Content = baseValue, PopupLocation = Controls.PopupLocation.XCenterYOnEdgeDistance10Px };
        }

        /// <summary>
        /// Only custom placement has candidates to choose a pin from; PopupLocation.Value throws if
        /// Placement is Custom while PopupLocation is null.
        /// </summary>
        protected override void OnOpened(RoutedEventArgs e)
        {
            base.OnOpened(e);
            if (Placement == PlacementMode.Custom)
            {
                SetPinLocation();
                if (PopupLocation.Value == Controls.PopupLocation.FollowMouseAndStayOpen
                    || PopupLocation.Value == Controls.PopupLocation.FollowMouseAndStayOpenNoPin)
                {
                    if (PlacementTarget == null)
                    {
                        return;
                    }

                    // Follow-mouse presets open at the pointer's position relative to the target.
                    var position = Mouse.GetPosition(PlacementTarget);
                    HorizontalOffset = position.X;
                    VerticalOffset = position.Y;
                }
            }
        }

        /// <summary>
        /// Null content and content whose ToString is empty stay as they are. Strings become a
        /// wrapping TextBlock at font size 12 with no trimming, and other objects pass through.
        /// </summary>
        private static object OnContentPropertyChangedCoerceValueCallback(DependencyObject dependencyObject, object baseValue)
        {
            if (baseValue == null || string.IsNullOrEmpty(baseValue.ToString()))
            {
                return baseValue;
            }

            if (baseValue is string)
            {
                return new TextBlock { FontSize = 12, TextTrimming = TextTrimming.None, TextWrapping = TextWrapping.Wrap, Text = baseValue.ToString() };
            }

            return baseValue;
        }

        /// <summary>
        /// Any non-null PopupLocation switches to custom placement; SetCurrentValue changes
        /// Placement without replacing a binding or style on it. Setting PopupLocation back to null
        /// leaves Placement and the callback in place.
        /// </summary>
        private static void OnPopupLocationPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var toolTip = d as InformationToolTip;
            if (toolTip == null || e.NewValue == null)
            {
                return;
            }

            toolTip.SetCurrentValue(PlacementProperty, PlacementMode.Custom);
            toolTip.CustomPopupPlacementCallback = toolTip.OnCalculateCustomPlacement;
        }

        private Point AddOffset(Point p1, Point offset)
        {
            return new Point(p1.X + offset.X, p1.Y + offset.Y);
        }

        /// <summary>
        /// Handlers hook the target only when it is a FrameworkElement; each is removed before
        /// being added, so a repeated Loaded does not attach it twice.
        /// </summary>
        private void DefaultToolTip_Loaded(object sender, RoutedEventArgs e)
        {
            var pTarget = PlacementTarget as FrameworkElement;
            if (pTarget == null)
            {
                return;
            }

            if (PopupLocation == Controls.PopupLocation.XMouseYCenterTarget)
            {
                pTarget.MouseMove -= OnPlacementTargetMouseMove;
                pTarget.MouseMove += OnPlacementTargetMouseMove;
            }
            else if (PopupLocation == Controls.PopupLocation.FollowMouseAndStayOpen || PopupLocation == Controls.PopupLocation.FollowMouseAndStayOpenNoPin)
            {
                pTarget.MouseMove -= MouseMoveOnFollowMouse;
                pTarget.MouseEnter -= pTarget_MouseEnter;
                pTarget.MouseMove += MouseMoveOnFollowMouse;
                pTarget.MouseEnter += pTarget_MouseEnter;
                // The maximum show duration keeps the tooltip up while the pointer stays on the
                // target.
                PlacementTarget.SetValue(ToolTipService.ShowDurationProperty, int.MaxValue);
            }
        }

        /// <summary>
        /// Moves the popup with the pointer by setting both offsets to the pointer position in
        /// target coordinates.
        /// </summary>
        private void MouseMoveOnFollowMouse(object sender, MouseEventArgs e)
        {
            if (PlacementTarget == null)
            {
                return;
            }

            var position = e.GetPosition(PlacementTarget);
            HorizontalOffset = position.X;
            VerticalOffset = position.Y;
        }

        /// <summary>
        /// Builds the candidate positions the popup tries, each relative to the target's top-left,
        /// and rebuilds customLocations to match so SetPinLocation can map the chosen one back to
        /// its pin. Returns null, leaving the map empty, when neither CustomPlacementFunc nor
        /// PopupLocation is set.
        /// </summary>
        private System.Windows.Controls.Primitives.CustomPopupPlacement[] OnCalculateCustomPlacement(Size popupSize, Size targetSize, Point offset)
        {
            customLocations.Clear();
            if (CustomPlacementFunc != null)
            {
                foreach (var item in CustomPlacementFunc.Invoke(popupSize, targetSize, offset))
                {
                    customLocations.Add(item.Position, item.PinLocation);
                }

                return customLocations.Select(p => new System.Windows.Controls.Primitives.CustomPopupPlacement(p.Key, System.Windows.Controls.Primitives.PopupPrimaryAxis.Horizontal)).ToArray();
            }

            // widthHalf holds half the target height and heightHalf half the target width; the
            // presets below use them by these values.
            var widthHalf = targetSize.Height / 2d;
            var heightHalf = targetSize.Width / 2d;
            if (!PopupLocation.HasValue)
            {
                return null;
            }

            var location = PopupLocation.Value;
            switch (location)
            {
                case Controls.PopupLocation.CenterTarget:
                    // Example: target 100x20, popup 200x50, offset 0. Then heightHalf is 50 and
                    // widthHalf is 10, so first is (50, -40): the popup's left edge is on the
                    // target's center and its bottom at the target's middle height.
                    first = AddOffset(new Point(heightHalf, -(popupSize.Height - widthHalf)), offset);
                    second = AddOffset(new Point(-(popupSize.Width - heightHalf), -(popupSize.Height - widthHalf)), offset);
                    third = AddOffset(new Point(heightHalf, widthHalf), offset);
                    fourth = AddOffset(new Point(-(popupSize.Width - heightHalf), widthHalf), offset);
                    break;
                case Controls.PopupLocation.XCenterYOnEdge:
                    // The popup sits just above or below the target, with its left or right edge
                    // on the target's horizontal center.
                    first = AddOffset(new Point(heightHalf, -popupSize.Height), offset);
                    second = AddOffset(new Point(-(popupSize.Width - heightHalf), -popupSize.Height), offset);
                    third = AddOffset(new Point(heightHalf, targetSize.Height), offset);
                    fourth = AddOffset(new Point(-(popupSize.Width - heightHalf), targetSize.Height), offset);
                    break;
                case Controls.PopupLocation.XCenterYOnEdgeDistance10Px:
                    // Same as XCenterYOnEdge with a 10 px gap: for target 100x20 and popup 200x50,
                    // first is (50, -60) and third is (50, 30).
                    first = AddOffset(new Point(heightHalf, -popupSize.Height - 10), offset);
                    second = AddOffset(new Point(-(popupSize.Width - heightHalf), -popupSize.Height - 10), offset);
                    third = AddOffset(new Point(heightHalf, targetSize.Height + 10), offset);
                    fourth = AddOffset(new Point(-(popupSize.Width - heightHalf), targetSize.Height + 10), offset);
                    break;
                case Controls.PopupLocation.PinOnCorner:
                    // Each candidate touches one target corner with the opposite popup corner.
                    first = AddOffset(new Point(targetSize.Width, -popupSize.Height), offset);
                    second = AddOffset(new Point(-popupSize.Width, -popupSize.Height), offset);
                    third = AddOffset(new Point(targetSize.Width, targetSize.Height), offset);
                    fourth = AddOffset(new Point(-popupSize.Width, targetSize.Height), offset);
                    break;
                case Controls.PopupLocation.XMouseYCenterTarget:
                    // Only the vertical part of offset is added; the horizontal part is not used
                    // in these candidates.
                    first = AddOffset(new Point(0, -(popupSize.Height - widthHalf)), new Point(0, offset.Y));
                    second = AddOffset(new Point(-popupSize.Width, -(popupSize.Height - widthHalf)), new Point(0, offset.Y));
                    third = AddOffset(new Point(0, widthHalf), new Point(0, offset.Y));
                    fourth = AddOffset(new Point(-popupSize.Width, widthHalf), new Point(0, offset.Y));
                    break;
                case Controls.PopupLocation.FollowMouseAndStayOpen:
                    // Candidates here ignore offset and sit around the origin: the popup goes
                    // above-right, above-left, below-right or below-left of it.
                    followMousePoint = offset;
                    first = new Point(0, 0 - popupSize.Height);
                    second = new Point(-popupSize.Width, 0 - popupSize.Height);
                    third = new Point(0, 0);
                    fourth = new Point(-popupSize.Width, 0);
                    break;
                case Controls.PopupLocation.FollowMouseAndStayOpenNoPin:
                    followMousePoint = offset;
                    // Same corners as the pinned variant, shifted down by the popup height, so the
                    // first pair sits below the origin.
                    first = new Point(0, 0);
                    second = new Point(-popupSize.Width, 0);
                    third = new Point(0, popupSize.Height);
                    fourth = new Point(-popupSize.Width, popupSize.Height);
                    break;
            }

            // NoPin candidates all map to PinLocation.None. Every other preset pairs first with
            // LeftBottom, second with RightBottom, third with LeftTop and fourth with RightTop.
            if (location == Controls.PopupLocation.FollowMouseAndStayOpenNoPin)
            {
                customLocations.Add(first, PinLocation.None);
                customLocations.Add(second, PinLocation.None);
                customLocations.Add(third, PinLocation.None);
                customLocations.Add(fourth, PinLocation.None);
            }
            else
            {
                customLocations.Add(first, PinLocation.LeftBottom);
                customLocations.Add(second, PinLocation.RightBottom);
                customLocations.Add(third, PinLocation.LeftTop);
                customLocations.Add(fourth, PinLocation.RightTop);
            }
            
            // The popup tries these in array order, so the first candidate is preferred when it
            // fits on screen.
            return new[]
                       {
                           new System.Windows.Controls.Primitives.CustomPopupPlacement(first, System.Windows.Controls.Primitives.PopupPrimaryAxis.Horizontal),
                           new System.Windows.Controls.Primitives.CustomPopupPlacement(second, System.Windows.Controls.Primitives.PopupPrimaryAxis.Horizontal),
                           new System.Windows.Controls.Primitives.CustomPopupPlacement(third, System.Windows.Controls.Primitives.PopupPrimaryAxis.Horizontal),
                           new System.Windows.Controls.Primitives.CustomPopupPlacement(fourth, System.Windows.Controls.Primitives.PopupPrimaryAxis.Horizontal),
                       };
        }

        /// <summary>
        /// Follows the pointer horizontally only, then re-picks the pin for the new offset.
        /// </summary>
        private void OnPlacementTargetMouseMove(object sender, MouseEventArgs e)
        {
            var position = e.GetPosition(PlacementTarget);
            HorizontalOffset = position.X;
            SetPinLocation();
        }

        /// <summary>
        /// Sets the starting offsets on entry, before any MouseMove arrives.
        /// </summary>
        private void pTarget_MouseEnter(object sender, MouseEventArgs e)
        {
            if (PlacementTarget == null)
            {
                return;
            }

            var position = e.GetPosition(PlacementTarget);
            HorizontalOffset = position.X;
            VerticalOffset = position.Y;
        }

        /// <summary>
        /// Chooses the candidate nearest the tooltip's current top-left in target coordinates, each
        /// candidate first shifted by the present offsets. Ties keep the earlier one, since the
        /// test reduces to a vector shorter than the best so far. customLocations must be
        /// non-empty; otherwise closest stays default and the lookup throws KeyNotFoundException.
        /// </summary>
        private void SetPinLocation()
        {
            var origin = TranslatePoint(new Point(0, 0), PlacementTarget);
            var closest = default(Point);
            var distance = new Vector(double.MaxValue, double.MaxValue);

            foreach (var key in customLocations)
            {
                var point = key.Key;
                point.Offset(HorizontalOffset, VerticalOffset);
                var vector = point - origin;

                if (Math.Min(distance.Length, vector.Length) < distance.Length)
                {
                    distance = vector;
                    closest = key.Key;
                }
            }

            SetCurrentValue(PinLocationProperty, customLocations[closest]);
        }
    }

    /// <summary>
    /// Pairs a candidate offset with the PinLocation to show there; CustomPlacementFunc returns an
    /// array of these.
    /// </summary>
    public class CustomPopupPosition
    {
        public PinLocation PinLocation { get; set; }

        public Point Position { get; set; }
    }
}
