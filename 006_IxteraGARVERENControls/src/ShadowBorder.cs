/*
 * Draws a soft drop shadow as the border of a Border: four linear-gradient strips along the edges
 * and four radial-gradient squares at the corners, each fading from ShadowColor to
 * ShadowBackground, with Background filled last inside BorderThickness. The property callbacks
 * keep two kinds of cached state current. The eight brushes are rebuilt from a shared three-color
 * list when a color, the gradient midpoint or the depth changes. BorderThickness and Margin are
 * recomputed by SetBorderThickness from ShadowDirection, ShadowDepth, Offset and the per-side
 * overrides. Because the background is painted over the shadow, the shadow shows mainly on the
 * sides whose thickness is ShadowDepth.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    ///      Shadow Border
    /// </summary>
    public class ShadowBorder : Border
    {
        #region Fields

        /// <summary>
        /// Cached brushes, one per edge and corner, built by CreateEdgeBrushes and
        /// CreateCornerBrushes and only read in OnRender; the render pass itself never creates
        /// brushes.
        /// </summary>
        private Brush bottomBrush;
        /// <summary>
        /// Always three colors after GetGradients: ShadowColor, a midpoint, and ShadowBackground.
        /// AddEdgeGradients and AddCornerGradients index it at 0, 1 and 2.
        /// </summary>
        private IList<Color> colors;
        /// <summary>
        /// NaN is the "not set" value for this and the other three side fields; GetValue then falls
        /// back to ShadowDepth or Offset, and OnRender draws a corner only where both neighbouring
        /// sides are NaN.
        /// </summary>
        private double bottom = double.NaN;
        /// <summary>
        /// Set only in OnChanged, so it stays false until ShadowColor or ShadowBackground changes;
        /// when false, OnRender lengthens the edge strips by one unit at each end.
        /// </summary>
        private bool isBackgroundTransparent;
        private double left = double.NaN;
        private Brush leftBottomBrush;
        private Brush leftBrush;
        private Brush leftTopBrush;
        private Brush rightBottomBrush;
        private Brush rightBrush;
        private Brush rightTopBrush;
        private double right = double.NaN;
        private double top = double.NaN;
        private Brush topBrush;

        /// <summary>
        ///     The Offset dependency property definition.
        /// </summary>
        public static readonly DependencyProperty OffsetProperty = DependencyProperty.Register(nameof(Offset),
            typeof(double),
            typeof(ShadowBorder),
            new PropertyMetadata(0.0, OnOffsetPropertyChanged));

        /// <summary>
        ///     The ShadowDepth dependency property definition.
        /// </summary>
        public static readonly DependencyProperty ShadowDepthProperty = DependencyProperty.Register(nameof(ShadowDepth),
            typeof(double),
            typeof(ShadowBorder),
            new PropertyMetadata(0.0, OnShadowDepthPropertyChanged));

        /// <summary>
        ///     The ShadowDirection dependency property definition.
        /// </summary>
        public static readonly DependencyProperty ShadowDirectionProperty = DependencyProperty.Register(
            nameof(ShadowDirection),
            typeof(ShadowDirection),
            typeof(ShadowBorder),
            new PropertyMetadata(ShadowDirection.BottomRight, OnShadowDirectionPropertChanged));

        /// <summary>
        ///     The ShadowColor dependency property definition.
        /// </summary>
        public static readonly DependencyProperty ShadowColorProperty = DependencyProperty.Register(nameof(ShadowColor),
            typeof(Color),
            typeof(ShadowBorder),
            new PropertyMetadata(default(Color), OnChanged));

        /// <summary>
        ///     The ShadowBackground dependency property definition.
        /// </summary>
        public static readonly DependencyProperty ShadowBackgroundProperty = DependencyProperty.Register(
            nameof(ShadowBackground),
            typeof(Color),
            typeof(ShadowBorder),
            new PropertyMetadata(default(Color), OnChanged));

        /// <summary>
        ///     The GradientStopOffset dependency property definition.
        /// </summary>
        public static readonly DependencyProperty GradientStopOffsetProperty =
            DependencyProperty.Register(nameof(GradientStopOffset),
                typeof(double),
                typeof(ShadowBorder),
                new PropertyMetadata(0.33, OnGradientStopOffsetPropertyChanged));

        /// <summary>
        ///     The DrawShadowOutsideControl dependency property definition.
        /// </summary>
        public static readonly DependencyProperty DrawShadowOutsideControlProperty =
            DependencyProperty.Register(nameof(DrawShadowOutsideControl),
                typeof(bool),
                typeof(ShadowBorder),
                new PropertyMetadata(false, OnDrawShadowOutsideControlPropertyChanged));

        /// <summary>
        ///     The DrawShadow dependency property definition.
        /// </summary>
        public static readonly DependencyProperty DrawShadowProperty = DependencyProperty.Register(nameof(DrawShadow),
            typeof(bool),
            typeof(ShadowBorder),
            new PropertyMetadata(true, OnDrawShadowPropertyChanged));

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ShadowBorder"/> class.
        /// </summary>
        public ShadowBorder()
        {
            // Builds all eight brushes from the default property values so the first OnRender has
            // brushes to draw with; edge brushes are created before corner brushes, and both
            // recompute colors.
            CreateEdgeBrushes();
            CreateCornerBrushes();
        }

        #endregion Constructors

        #region Properties

        private Brush BorderBrush { get; set; }

        /// <summary>
        /// Gets or sets the bottom.
        /// </summary>
        /// <value>
        /// The bottom.
        /// </value>
        public double Bottom
        {
            get
            {
                return bottom;
            }
            set
            {
                // A plain CLR property rather than a dependency property, so a new value reaches
                // layout only through this direct SetBorderThickness call; Left, Right and Top
                // work the same way.
                bottom = value;
                SetBorderThickness();
            }
        }

        /// <summary>
        /// Hidden from callers of ShadowBorder, because SetBorderThickness owns this value and
        /// recomputes it from the shadow settings; DrawBackground reads it to find the content
        /// area.
        /// </summary>
        private new Thickness BorderThickness
        {
            get
            {
                return base.BorderThickness;
            }
            set
            {
                base.BorderThickness = value;
            }
        }

        private CornerRadius CornerRadius { get; set; }

        /// <summary>
        ///     Gets or sets DrawShadow
        /// </summary>
        public bool DrawShadow
        {
            get
            {
                return (bool)GetValue(DrawShadowProperty);
            }
            set
            {
                SetValue(DrawShadowProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets DrawShadowOutsideControl
        /// </summary>
        public bool DrawShadowOutsideControl
        {
            get
            {
                return (bool)GetValue(DrawShadowOutsideControlProperty);
            }
            set
            {
                SetValue(DrawShadowOutsideControlProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets GradientStopOffset
        /// </summary>
        public double GradientStopOffset
        {
            get
            {
                return (double)GetValue(GradientStopOffsetProperty);
            }
            set
            {
                SetValue(GradientStopOffsetProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the left.
        /// </summary>
        /// <value>
        /// The left.
        /// </value>
        public double Left
        {
            get
            {
                return left;
            }
            set
            {
                left = value;
                SetBorderThickness();
            }
        }

        /// <summary>
        /// Hidden for the same reason as BorderThickness: SetBorderThickness writes negative
        /// margins so the shadow sides, and the Offset sides, can extend past the layout slot.
        /// </summary>
        private new Thickness Margin
        {
            get
            {
                return base.Margin;
            }
            set
            {
                base.Margin = value;
            }
        }

        /// <summary>
        ///     Gets or sets Offset
        /// </summary>
        public double Offset
        {
            get
            {
                return (double)GetValue(OffsetProperty);
            }
            set
            {
                SetValue(OffsetProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the right.
        /// </summary>
        /// <value>
        /// The right.
        /// </value>
        public double Right
        {
            get
            {
                return right;
            }
            set
            {
                right = value;
                SetBorderThickness();
            }
        }

        /// <summary>
        ///     Gets or sets ShadowBackground
        /// </summary>
        public Color ShadowBackground
        {
            get
            {
                return (Color)GetValue(ShadowBackgroundProperty);
            }
            set
            {
                SetValue(ShadowBackgroundProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets ShadowColor
        /// </summary>
        public Color ShadowColor
        {
            get
            {
                return (Color)GetValue(ShadowColorProperty);
            }
            set
            {
                SetValue(ShadowColorProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets ShadowDepth
        /// </summary>
        public double ShadowDepth
        {
            get
            {
                return (double)GetValue(ShadowDepthProperty);
            }
            set
            {
                SetValue(ShadowDepthProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets ShadowDirection
        /// </summary>
        public ShadowDirection ShadowDirection
        {
            get
            {
                return (ShadowDirection)GetValue(ShadowDirectionProperty);
            }
            set
            {
                SetValue(ShadowDirectionProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the top.
        /// </summary>
        /// <value>
        /// The top.
        /// </value>
        public double Top
        {
            get
            {
                return top;
            }
            set
            {
                top = value;
                SetBorderThickness();
            }
        }

        #endregion Properties

        #region Event Handling

        /// <summary>
        ///     Draws the shadow edges and corners, followed by the background.
        /// </summary>
        /// <param name="dc">The dc.</param>
        protected override void OnRender(DrawingContext dc)
        {
            // Shadow geometry is laid out for all four sides here, whatever ShadowDirection is.
            // Example with a 100x50 render size, depth 5 and no overrides: corners at (0,0),
            // (95,0), (95,45) and (0,45), each 5x5; left strip at (0,5) sized 5x40; top strip at
            // (5,0) sized 90x5.
            if (DrawShadow)
            {
                //points
                Point topRightPoint = new Point(0, GetValue(ShadowDepth, Top));
                // Corner rectangles use ShadowDepth alone for position and size, ignoring any side
                // override, which is why they are drawn only when the two adjacent sides are not
                // overridden.
                Point topLeft = new Point(0, 0);
                Point topTopPoint = new Point(GetValue(ShadowDepth, Left), 0);
                Point topRight = new Point(RenderSize.Width - ShadowDepth, 0);
                Point floatsTopRightPoint = new Point(RenderSize.Width - GetValue(ShadowDepth, Right),
                    GetValue(ShadowDepth, Top));
                Point rightBottomPoint = new Point(RenderSize.Width - ShadowDepth,
                    RenderSize.Height - ShadowDepth);
                Point bottomRightPoint = new Point(GetValue(ShadowDepth, Left),
                    RenderSize.Height - GetValue(ShadowDepth, Bottom));
                Point bottomLeftPoint = new Point(0, RenderSize.Height - ShadowDepth);

                // sizes
                Size cornerSize = new Size(ShadowDepth, ShadowDepth);
                // Strip lengths subtract both neighbouring side widths from the render size;
                // Validate clamps the result at zero because Size rejects a negative width or
                // height, which happens when the control is smaller than two shadow widths.
                Size sizeLeftRight =
                    new Size(GetValue(ShadowDepth, Left),
                        Validate(RenderSize.Height - GetValue(ShadowDepth, Top) - GetValue(ShadowDepth, Bottom)));
                Size sizeTopBottom = new Size(
                    Validate(RenderSize.Width - GetValue(ShadowDepth, Left) - GetValue(ShadowDepth, Right)),
                    GetValue(ShadowDepth, top));
                Size rightSize =
                    new Size(GetValue(ShadowDepth, Right),
                        Validate(RenderSize.Height - GetValue(ShadowDepth, Top) - GetValue(ShadowDepth, Bottom)));
                Size bottomSide = new Size(
                    Validate(RenderSize.Width - GetValue(ShadowDepth, Left) - GetValue(ShadowDepth, Right)),
                    GetValue(ShadowDepth, Bottom));

                // A corner is skipped when either adjacent side has its own width, since a square
                // of ShadowDepth would no longer line up with that strip.
                if (double.IsNaN(Left) && double.IsNaN(Top))
                {
                    dc.DrawRectangle(leftTopBrush, null, new Rect(topLeft, cornerSize));
                }

                if (double.IsNaN(Right) && double.IsNaN(Top))
                {
                    dc.DrawRectangle(rightTopBrush, null, new Rect(topRight, cornerSize));
                }

                if (double.IsNaN(Right) && double.IsNaN(Bottom))
                {
                    dc.DrawRectangle(rightBottomBrush, null,
                        new Rect(rightBottomPoint, cornerSize));
                }

                if (double.IsNaN(Left) && double.IsNaN(Bottom))
                {
                    dc.DrawRectangle(leftBottomBrush, null,
                        new Rect(bottomLeftPoint, cornerSize));
                }

                //this is required to fix border jittering
                int correction = 1;

                // With an opaque background each strip is moved back one unit and lengthened two
                // units, so it overlaps the corner squares and no gap shows between them. Example:
                // the 5x40 left strip at (0,5) becomes 5x42 at (0,4). A translucent background
                // skips this so the overlap does not show as a darker band.
                if (!isBackgroundTransparent)
                {
                    topRightPoint.Y -= correction;
                    sizeLeftRight.Height += correction * 2;
                    topTopPoint.X -= 1;
                    sizeTopBottom.Width += correction * 2;
                    floatsTopRightPoint.Y -= correction;
                    rightSize.Height += correction * 2;
                    bottomRightPoint.X -= correction;
                    bottomSide.Width += correction * 2;
                }

                // Edge strips are drawn after the corners, so where they overlap the strips paint
                // on top.
                dc.DrawRectangle(leftBrush, null, new Rect(topRightPoint, sizeLeftRight));
                dc.DrawRectangle(topBrush, null, new Rect(topTopPoint, sizeTopBottom));
                dc.DrawRectangle(rightBrush, null, new Rect(floatsTopRightPoint, rightSize));
                dc.DrawRectangle(bottomBrush, null, new Rect(bottomRightPoint, bottomSide));
            }

            // Runs whether or not DrawShadow is set, and comes last so the background covers any
            // shadow inside the BorderThickness rectangle; sides whose thickness is Offset rather
            // than depth are mostly hidden this way.
            DrawBackground(dc);
        }

        #endregion Event Handling

        #region Methods

        /// <summary>
        /// Returns exactly three colors: start, one midpoint found with integer steps, and end.
        /// Example: alpha 255 to 0 gives aDelta = -255 / 2 = -127 (C# division truncates toward
        /// zero), so the middle alpha is 128. The middle value always lies between start and end,
        /// so the byte casts never wrap.
        /// </summary>
        private static List<Color> GetGradients(Color start, Color end)
        {
            int colorCount = 3;
            var list = new List<Color>();
            int aDelta = (end.A - start.A) / (colorCount - 1);
            int rDelta = (end.R - start.R) / (colorCount - 1);
            int gDelta = (end.G - start.G) / (colorCount - 1);
            int bDelta = (end.B - start.B) / (colorCount - 1);
            list.Add(start);
            // With colorCount fixed at 3 this loop runs once, for i = 1.
            for (int i = 1; i < colorCount - 1; i++)
            {
                list.Add(Color.FromArgb((byte)(start.A + aDelta * i), (byte)(start.R + rDelta * i),
                    (byte)(start.G + gDelta * i), (byte)(start.B + bDelta * i)));
            }

            // End is added as given rather than computed, so rounding in the deltas never shifts
            // the final color.
            list.Add(end);
            return list;
        }

        /// <summary>
        /// Shared callback for ShadowColor and ShadowBackground: it rebuilds every brush, then
        /// records whether the background has any transparency (alpha below 255), which OnRender
        /// uses to decide on the one-unit overlap.
        /// </summary>
        private static void OnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ShadowBorder border = d as ShadowBorder;
            if (border == null)
            {
                return;
            }

            border.CreateEdgeBrushes();
            border.CreateCornerBrushes();
            if (border.ShadowBackground.A < 255)
            {
                border.isBackgroundTransparent = true;
            }
            else
            {
                border.isBackgroundTransparent = false;
            }
        }

        /// <summary>
        /// Toggling drawing outside the control changes only Margin, through SetBorderThickness;
        /// the brushes stay as they are.
        /// </summary>
        private static void OnDrawShadowOutsideControlPropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            ShadowBorder border = d as ShadowBorder;
            if (border == null)
            {
                return;
            }

            border.SetBorderThickness();
        }

        /// <summary>
        /// Only a redraw is needed, because OnRender checks DrawShadow on every pass and the
        /// brushes and thickness do not depend on it.
        /// </summary>
        private static void OnDrawShadowPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ShadowBorder border = d as ShadowBorder;
            if (border == null)
            {
                return;
            }

            border.InvalidateVisual();
        }

        /// <summary>
        /// The midpoint offset is baked into each gradient stop when a brush is built, so every
        /// brush has to be rebuilt for a new value to show.
        /// </summary>
        private static void OnGradientStopOffsetPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ShadowBorder border = d as ShadowBorder;
            if (border == null)
            {
                return;
            }

            border.CreateEdgeBrushes();
            border.CreateCornerBrushes();
        }

        /// <summary>
        /// Offset only feeds thickness and margin on the sides that cast no shadow, so recomputing
        /// them is enough.
        /// </summary>
        private static void OnOffsetPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ShadowBorder border = d as ShadowBorder;
            if (border == null)
            {
                return;
            }

            border.SetBorderThickness();
        }

        /// <summary>
        /// Depth changes both the brushes and the layout, so both are refreshed; the brush rebuilds
        /// also call InvalidateVisual.
        /// </summary>
        private static void OnShadowDepthPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ShadowBorder border = d as ShadowBorder;
            if (border == null)
            {
                return;
            }

            border.CreateEdgeBrushes();
            border.CreateCornerBrushes();
            border.SetBorderThickness();
        }

        /// <summary>
        /// Direction decides which sides take ShadowDepth and which take Offset in
        /// SetBorderThickness, so only thickness and margin are recomputed.
        /// </summary>
        private static void OnShadowDirectionPropertChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ShadowBorder border = d as ShadowBorder;
            if (border == null)
            {
                return;
            }

            border.SetBorderThickness();
        }

        /// <summary>
        /// Corner stops run from ShadowColor at the radial center to ShadowBackground at radius 1,
        /// with the midpoint at GradientStopOffset (0.33 by default).
        /// </summary>
        private void AddCornerGradients(GradientBrush sb)
        {
            sb.GradientStops.Add(new GradientStop(colors[0], 0.0));
            sb.GradientStops.Add(new GradientStop(colors[1], GradientStopOffset));
            sb.GradientStops.Add(new GradientStop(colors[2], 1.0));
        }

        private void AddEdgeGradients(GradientBrush sb)
        {
            // The first stop sits before the brush start, so at the inner edge of a strip the
            // color has already moved a little from ShadowColor toward the midpoint. The strips
            // therefore start slightly lighter than the corner centers.
            sb.GradientStops.Add(new GradientStop(colors[0], -0.16));
            sb.GradientStops.Add(new GradientStop(colors[1], GradientStopOffset));
            sb.GradientStops.Add(new GradientStop(colors[2], 1.0));
        }

        /// <summary>
        /// Reassigns colors before building the corner brushes, so it is correct even when called
        /// without CreateEdgeBrushes first.
        /// </summary>
        private void CreateCornerBrushes()
        {
            // get color scheme from given colors
            colors = GetGradients(ShadowColor, ShadowBackground);

            // set brushes
            leftTopBrush = GetTopLeftBrush();
            rightTopBrush = GetTopRightBrush();
            rightBottomBrush = GetBottomRightBrush();
            leftBottomBrush = GetBottomLeftBrush();

            // invalidate bounds
            InvalidateVisual();
        }

        /// <summary>
        /// Like CreateCornerBrushes, recomputes colors first and then rebuilds the four edge
        /// brushes from it.
        /// </summary>
        private void CreateEdgeBrushes()
        {
            // create colors
            colors = GetGradients(ShadowColor, ShadowBackground);

            //set brushes
            leftBrush = GetLeftBrush();
            topBrush = GetTopBrush();
            rightBrush = GetRightBrush();
            bottomBrush = GetBottomBrush();

            // invalidate bounds
            InvalidateVisual();
        }

        /// <summary>
        /// Fills the area inside BorderThickness. Example: a 100x50 size with thickness (0,0,5,5)
        /// fills from (0,0) to (95,45). When thickness leaves no positive width or height, nothing
        /// is drawn.
        /// </summary>
        private void DrawBackground(DrawingContext dc)
        {
            Brush background = Background;
            if (background == null)
            {
                return;
            }

            Thickness borderThickness = BorderThickness;
            Point basePoint = new Point(borderThickness.Left, borderThickness.Top);
            Point renderPoint = new Point(RenderSize.Width - borderThickness.Right,
                RenderSize.Height - borderThickness.Bottom);
            // Rect built from two points would swap inverted corners, so this check keeps an
            // inverted or empty area from being filled.
            if (renderPoint.X <= basePoint.X || renderPoint.Y <= basePoint.Y)
            {
                return;
            }

            dc.DrawRectangle(background, null, new Rect(basePoint, renderPoint));
        }

        /// <summary>
        /// Edge gradients run from the side touching the content (start point) outward (end point);
        /// here from the top of the bottom strip down to its outer edge.
        /// </summary>
        private Brush GetBottomBrush()
        {
            var linearGradient = new LinearGradientBrush();
            linearGradient.StartPoint = new Point(0.5, 0);
            linearGradient.EndPoint = new Point(0.5, 1);
            AddEdgeGradients(linearGradient);
            return linearGradient;
        }

        /// <summary>
        /// Corner gradients are centered on the corner of the square that touches the content; for
        /// bottom-left that is the top-right point (1,0). With radius 1 the color reaches
        /// ShadowBackground along the square's outer sides, and the far corner, at distance about
        /// 1.41, keeps the end color.
        /// </summary>
        private Brush GetBottomLeftBrush()
        {
            var radialGradientBrush = new RadialGradientBrush();
            radialGradientBrush.GradientOrigin = new Point(1, 0);
            radialGradientBrush.Center = new Point(1, 0);
            radialGradientBrush.RadiusX = 1;
            radialGradientBrush.RadiusY = 1;
            AddCornerGradients(radialGradientBrush);
            return radialGradientBrush;
        }

        private Brush GetBottomRightBrush()
        {
            var radialGradientBrush = new RadialGradientBrush();
            radialGradientBrush.GradientOrigin = new Point(0, 0);
            radialGradientBrush.Center = new Point(0, 0);
            radialGradientBrush.RadiusX = 1;
            radialGradientBrush.RadiusY = 1;
            AddCornerGradients(radialGradientBrush);
            return radialGradientBrush;
        }

        /// <summary>
        /// Runs right to left, so the left strip is darkest next to the content and fades toward
        /// the outer edge.
        /// </summary>
        private Brush GetLeftBrush()
        {
            var linearGradient = new LinearGradientBrush();
            linearGradient.StartPoint = new Point(1, 0.5);
            linearGradient.EndPoint = new Point(0, 0.5);
            AddEdgeGradients(linearGradient);
            return linearGradient;
        }

        private Brush GetRightBrush()
        {
            var linearGradient = new LinearGradientBrush();
            linearGradient.StartPoint = new Point(0, 0.5);
            linearGradient.EndPoint = new Point(1, 0.5);
            AddEdgeGradients(linearGradient);
            return linearGradient;
        }

        private Brush GetTopBrush()
        {
            var linearGradient = new LinearGradientBrush();
            linearGradient.StartPoint = new Point(0.5, 1);
            linearGradient.EndPoint = new Point(0.5, 0);
            AddEdgeGradients(linearGradient);
            return linearGradient;
        }

        /// <summary>
        /// Centered at (1,1), the bottom-right of the top-left square, which is the corner that
        /// meets the content.
        /// </summary>
        private Brush GetTopLeftBrush()
        {
            var radialGradientBrush = new RadialGradientBrush();
            radialGradientBrush.GradientOrigin = new Point(1, 1);
            radialGradientBrush.Center = new Point(1, 1);
            radialGradientBrush.RadiusX = 1;
            radialGradientBrush.RadiusY = 1;
            AddCornerGradients(radialGradientBrush);
            return radialGradientBrush;
        }

        private Brush GetTopRightBrush()
        {
            var radialGradientBrush = new RadialGradientBrush();
            radialGradientBrush.GradientOrigin = new Point(0, 1);
            radialGradientBrush.Center = new Point(0, 1);
            radialGradientBrush.RadiusX = 1;
            radialGradientBrush.RadiusY = 1;
            AddCornerGradients(radialGradientBrush);
            return radialGradientBrush;
        }

        /// <summary>
        /// Returns the override when it is set and the fallback when it is NaN. Example:
        /// GetValue(ShadowDepth, Left) with Left = NaN and depth 5 gives 5; with Left = 2 it gives
        /// 2.
        /// </summary>
        private double GetValue(double value, double givenThickness)
        {
            if (double.IsNaN(givenThickness))
            {
                return value;
            }

            return givenThickness;
        }

        /// <summary>
        /// Puts ShadowDepth (or a side override) on the two sides named by ShadowDirection and
        /// Offset on the other two. With DrawShadowOutsideControl the shadow sides get a negative
        /// margin of the same size, so the shadow grows outward instead of shrinking the content.
        /// The Offset sides always get a negative margin equal to their thickness.
        /// </summary>
        private void SetBorderThickness()
        {
            var thickness = new Thickness();
            double extraMargin = 0;
            double thicknessOffsetY = 0;

            // A ShadowDirection value other than these four cases leaves thickness at zero on all
            // sides and leaves Margin as it was.
            switch (ShadowDirection)
            {
                case ShadowDirection.TopLeft:
                    thickness = new Thickness(GetValue(ShadowDepth, Left), GetValue(ShadowDepth, Top),
                        GetValue(Offset, Right), GetValue(Offset, Bottom));
                    extraMargin = DrawShadowOutsideControl ? -GetValue(ShadowDepth, Left) : 0;
                    thicknessOffsetY = DrawShadowOutsideControl ? -GetValue(ShadowDepth, Top) : 0;
                    Margin = new Thickness(extraMargin, thicknessOffsetY, -GetValue(Offset, Right),
                        -GetValue(Offset, Bottom));
                    break;

                // Depth goes on the top and right sides and Offset on the left and bottom for the
                // thickness.
                case ShadowDirection.TopRight:
                    thickness = new Thickness(GetValue(Offset, Left), GetValue(ShadowDepth, Top),
                        GetValue(ShadowDepth, Right), GetValue(Offset, Bottom));
                    extraMargin = DrawShadowOutsideControl ? -GetValue(ShadowDepth, Top) : 0;
                    thicknessOffsetY = DrawShadowOutsideControl ? -GetValue(ShadowDepth, Right) : 0;
                    Margin = new Thickness(-GetValue(Offset, left), extraMargin, thicknessOffsetY,
                        -GetValue(Offset, Bottom));
                    break;

                // Example with depth 5, Offset 0 and no overrides: thickness (0,0,5,5); with
                // DrawShadowOutsideControl the margin is (0,0,-5,-5), so the control keeps its
                // content size and the shadow hangs past its right and bottom edges.
                case ShadowDirection.BottomRight:
                    thickness = new Thickness(GetValue(Offset, Left), GetValue(Offset, Top),
                        GetValue(ShadowDepth, Right), GetValue(ShadowDepth, Bottom));
                    extraMargin = DrawShadowOutsideControl ? -GetValue(ShadowDepth, Right) : 0;
                    thicknessOffsetY = DrawShadowOutsideControl ? -GetValue(ShadowDepth, Bottom) : 0;
                    Margin = new Thickness(-GetValue(Offset, Left), -GetValue(Offset, Top), extraMargin, thicknessOffsetY);
                    break;

                // Depth goes on the left and bottom sides and Offset on the top and right; the
                // outside margins mirror the BottomRight case.
                case ShadowDirection.BottomLeft:
                    thickness = new Thickness(GetValue(ShadowDepth, Left), GetValue(Offset, Top),
                        GetValue(Offset, Right), GetValue(ShadowDepth, Bottom));
                    extraMargin = DrawShadowOutsideControl ? -GetValue(ShadowDepth, Left) : 0;
                    thicknessOffsetY = DrawShadowOutsideControl ? -GetValue(ShadowDepth, Bottom) : 0;
                    Margin = new Thickness(extraMargin, -GetValue(Offset, Top), -GetValue(Offset, Right),
                        thicknessOffsetY);
                    break;
            }

            // Written last, after Margin, through the hidden property so it reaches
            // base.BorderThickness; DrawBackground reads this value on the next render.
            BorderThickness = thickness;
        }

        /// <summary>
        /// Clamps negative lengths to zero so Size, which rejects negative dimensions, can be built
        /// for very small render sizes.
        /// </summary>
        private double Validate(double value)
        {
            if (value < 0)
            {
                return 0;
            }

            return value;
        }

        #endregion Methods
    }
}
