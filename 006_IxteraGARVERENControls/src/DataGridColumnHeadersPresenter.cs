using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Ixtera.GARVEREN.Extensions;
using Ixtera.GARVEREN.Extensions.Wpf;


namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// Specialized DataGridColumnHeadersPresenter class with added drag and drop handling for columns
    /// </summary>
    [TemplatePart( Name = DataGridColumnHeadersPresenter.ElementFillerColumnHeader, Type = typeof( System.Windows.Controls.Primitives.DataGridColumnHeader ) )]
    public class DataGridColumnHeadersPresenter : System.Windows.Controls.Primitives.DataGridColumnHeadersPresenter
    {
        #region -------------------------------- Constants -----------------------------------------
        
        private const string ElementFillerColumnHeader = "PART_FillerColumnHeader";

        #endregion
			
        #region  ----------------------- Private Instance Fields ------------------------------

        private Point columnHeaderDragCurrentPosition;
        private Control columnHeaderDragIndicator;
        private Point columnHeaderDragStartPosition;
        private Point columnHeaderDragStartRelativePosition;
        private Control columnHeaderDropLocationIndicator;
        private DataGridColumnHeader draggingSrcColumnHeader;
        private bool isColumnHeaderDragging;
        private System.Windows.Controls.DataGrid parentGrid;
        private bool prepareColumnHeaderDragging;

        #endregion

        #region  ------------------------------ Constructors ------------------------------
        static DataGridColumnHeadersPresenter()
        {
            // build visual tree
            var itemsPanelTemplate = new FrameworkElementFactory( typeof( DataGridCellsPanel ) );
            ItemsPanelProperty.OverrideMetadata( typeof( DataGridColumnHeadersPresenter ), new FrameworkPropertyMetadata( new ItemsPanelTemplate( itemsPanelTemplate ) ) );
        }
        #endregion

        #region  ------------------------------- Public Instance Properties -------------------------------

        /// <summary>
        /// The <see cref="DataGridCellsPanel"/> element.
        /// </summary>
        public UIElement CellsPanel { get; protected internal set; }

        /// <summary>
        /// Forces a <see cref="DataGridColumnHeadersPresenter.UpdateLayout"/> of the CellsPanel.
        /// </summary>
        public void InvalidateCellsPanelMeasure()
        {
            if( CellsPanel != null )
                CellsPanel.InvalidateMeasure();
        }

        /// <summary>
        /// This method is normally called after a Template has been applied. It will get called when the value of the System.Windows.Controls.Control.Template
        /// has actually changed and a new System.Windows.Controls.ControlTemplate has been set with the System.Windows.Controls.Control with a call to OnApplyTemplate.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            DataGrid dataGrid = ParentDataGrid;
            if( dataGrid != null )
                dataGrid.ColumnHeadersPresenter = this;
        }

        #endregion

        #region  ------------------------------- Protected Instance Properties -------------------------------

        /// <summary>
        /// Gets the number of visual child elements within this element.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get
            {
                int visualChildrenCount = base.VisualChildrenCount;
                if( columnHeaderDragIndicator != null )
                    // ensure that the float image remains on top
                    visualChildrenCount++;
                if( columnHeaderDropLocationIndicator != null )
                    // ensure that the float image remains on top
                    visualChildrenCount++;

                return visualChildrenCount;
            }
        }


        #endregion

        #region  ------------------------------- Protected Members -----------------------------------

        protected override Size ArrangeOverride( Size finalSize )
        {
            // somehow for the first time at startup the base class has some child - but it's not a Panel !?!
            //        things a bit skewed around here but if we arrange corresponding to existing children, we can avoid throwing Exceptions
            UIElement child = VisualTreeHelper.GetChildrenCount( this ) > 0 ? VisualTreeHelper.GetChild( this, 0 ) as UIElement : null;

            if( child != null )
            {
                var rect = new Rect( finalSize );
                DataGrid parent = ParentDataGrid;

                if( parent != null )
                {
                    rect.X = -parent.HorizontalScrollOffset;
                    rect.Width = Math.Max( finalSize.Width, parent.CellsPanelActualWidth );
                }

                child.Arrange( rect );
            }

            // arrange column drag extender  
            if( columnHeaderDragIndicator != null && isColumnHeaderDragging )
            {
                // we arrange to the last mouse/drag position
                var posRect = new Rect( new Point( columnHeaderDragCurrentPosition.X - columnHeaderDragStartRelativePosition.X, columnHeaderDragCurrentPosition.Y - columnHeaderDragStartRelativePosition.Y ), new Size( columnHeaderDragIndicator.Width, columnHeaderDragIndicator.Height ) );

                PushInside( ref posRect, finalSize );
                columnHeaderDragIndicator.Arrange( posRect );
            }
            // arrange drop location indicator
            if( columnHeaderDropLocationIndicator != null && isColumnHeaderDragging )
            {
                DataGridColumnDisplayState displayState;
                DataGridColumnHeader header;
                //Validate drop location by using a DisplayState and check against rules from ParentDataGrid,
                //if displayState ist invalid - simply don't display the indicator
                Rect posRect = FindColumnHeaderPositionByCurrentPosition( columnHeaderDragCurrentPosition, true, out displayState, out header );
                var dropIndicator = columnHeaderDropLocationIndicator as DataGridColumnDropIndicator;

                if( ValidateDropLocation( displayState ) )
                {
                    if( posRect.Width > 0 )
                    {
                        posRect.Height = columnHeaderDropLocationIndicator.MinHeight;
                        posRect.Y -= posRect.Height * 0.5;
                        PushInsideVertically( ref posRect, finalSize );
                    }
                    else if( posRect.Height > 0 )
                    {
                        posRect.Width = columnHeaderDropLocationIndicator.MinWidth;
                        posRect.X -= posRect.Width * 0.5;
                        PushInsideHorizontally( ref posRect, finalSize );
                    }
                }
                else
                {
                    displayState = null;
                    posRect = default( Rect );
                }

                if( dropIndicator != null )
                {
                    // clip elements outside of valid display area
                    if( header != null && header.Clip != null )
                        columnHeaderDropLocationIndicator.Clip = header.Clip;
                    else
                        columnHeaderDropLocationIndicator.Clip = null;

                    dropIndicator.DisplayState = displayState;
                    columnHeaderDropLocationIndicator.Arrange( posRect );
                }
            }

            DataGrid dataGrid = ParentDataGrid;
            if( dataGrid != null )
                // set public property to allow binding to it
                dataGrid.ActualHeaderHeight = finalSize.Height;

            return finalSize;
        }

        /// <summary>
        /// Called when the System.Windows.Controls.ItemContainerGenerator that is associated with the host System.Windows.Controls.ItemsControl's System.Windows.Controls.ItemContainerGenerator 
        /// reports that a container element previously generated for an item has been removed.
        /// </summary>
        /// <param name="element">The container element that was created previously to wrap the specified item.</param>
        /// <param name="item">The item whose presence in the items collection is generating notifications.</param>
        protected override void ClearContainerForItemOverride( DependencyObject element, object item )
        {
            base.ClearContainerForItemOverride( element, item );

            var dgHeader = element as DataGridColumnHeader;
            if( dgHeader != null )
                dgHeader.OnClearContainer();
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new DataGridColumnHeader();
        }

        protected override Visual GetVisualChild( int index )
        {
            int count = base.VisualChildrenCount;

            if( index == count )
            {
                if( columnHeaderDragIndicator != null )
                    // ensure that the float image remains on top
                    return columnHeaderDragIndicator;

                if( columnHeaderDropLocationIndicator != null )
                    return columnHeaderDropLocationIndicator;
            }

            if( index == count + 1 && columnHeaderDragIndicator != null && columnHeaderDropLocationIndicator != null )
                return columnHeaderDropLocationIndicator;

            return base.GetVisualChild( index );
        }

        /// <summary>
        /// Determines if an item is its own item container within a <see cref="System.Windows.Controls.DataGrid"/> control.
        /// </summary>
        /// <param name="item">The item to examine.</param>
        /// <returns>True if <paramref name="item"/> is its own item container.</returns>
        protected override bool IsItemItsOwnContainerOverride( object item )
        {
            return item is DataGridColumnHeader;
        }

        protected override Size MeasureOverride( Size availableSize )
        {
            AvailableSize = availableSize;
            Size totalSize = availableSize;
            totalSize.Width = Double.PositiveInfinity; // a way to show all columns - independent from number and width
            Size size = base.MeasureOverride( totalSize );

            if( columnHeaderDragIndicator != null && isColumnHeaderDragging )
            {
                // allow the float indicator to measure itself
                columnHeaderDragIndicator.Measure( totalSize );
                Size measuredSize = columnHeaderDragIndicator.DesiredSize; // returns {NaN,NaN} if there is no setter
                size.Width = Math.Max( size.Width, measuredSize.Width );
                size.Height = Math.Max( size.Height, measuredSize.Height );
            }

            size.Width = Math.Min( availableSize.Width, size.Width );

            return size;
        }

        /// <summary>
        /// Prepares the specified element to display the specified item.
        /// </summary>
        /// <param name="element">Element used to display the specified item.</param>
        /// <param name="item">Specified item.</param>
        protected override void PrepareContainerForItemOverride( DependencyObject element, object item )
        {
            base.PrepareContainerForItemOverride( element, item );

            var dgHeader = element as DataGridColumnHeader;
            if( dgHeader != null )
                dgHeader.OnPrepareContainer();
        }

        #endregion

        #region  ------------------------------- Public Internal Properties -------------------------------

        /// <summary>
        /// Gets the size available to items. This property is used by <see cref="DataGridColumnHeadersPresenter"/>.
        /// As the available size changes, <see cref="DataGridColumnHeadersPresenter"/> will take care of rearranging the items as needed.
        /// </summary>
        protected internal Size AvailableSize { get; private set; }

        #endregion

        #region  -------------------------- Public Internal Members ------------------------------

        internal void OnHeaderLostMouseCapture( MouseEventArgs e )
        {
            // After a drag operation has started, the host DataGrid will call CaptureMouse so that the DataGridColumnHeader gets all the mouse events. 
            //  But there are cases where a flood of input or other events may cause the DataGridColumnHeader to miss the 
            //  mouse button up event.  We fall back on LostMouseCapture to detect when the mouse was let go.
            if( !isColumnHeaderDragging || Mouse.LeftButton == MouseButtonState.Pressed )
                return;

            // If the left button isn't pressed anymore, the drag operation is finished
            //  after a left button up the drag operation will get canceled
            FinishColumnHeaderDrag( true );
        }

        internal void OnHeaderMouseLeftButtonDown( MouseButtonEventArgs e )
        {
            if( ParentDataGrid == null )
                return; // we don't need to do something when not in datagrid environment

            if( isColumnHeaderDragging )
                FinishColumnHeaderDrag( true );

            if( columnHeaderDragIndicator != null )
            {
                RemoveVisualChild( columnHeaderDragIndicator );
                columnHeaderDragIndicator = null;
            }
            if( columnHeaderDropLocationIndicator != null )
            {
                RemoveVisualChild( columnHeaderDropLocationIndicator );
                columnHeaderDropLocationIndicator = null;
            }

            DataGridColumnHeader header = FindColumnHeaderByPosition( e.GetPosition( this ) );
            if( header != null ) // startPos in columnHeader - warm up for dragging
            {
                if( !( ParentDataGrid.CanUserReorderColumns && header.Column.CanUserReorder ) )
                    return;

                // invalidate drag and prepare to drag
                PrepareColumnHeaderDrag( header, e.GetPosition( this ), e.GetPosition( header ) );
            }
            else
            {
                // clear drag info - may happen when StartPos is associated with a col header - but later released outside any column header and than moving with pressed button
                isColumnHeaderDragging = false;
                prepareColumnHeaderDragging = false;
                draggingSrcColumnHeader = null;
                InvalidateArrange();
            }
        }

        internal void OnHeaderMouseLeftButtonUp( MouseButtonEventArgs e )
        {
            // Real dragging work only starts after first mouse move on preDrag state since we want also to use the column headers as sorting buttons - so a simple MouseDown -> MouseUp
            if( isColumnHeaderDragging )
            {
                columnHeaderDragCurrentPosition = e.GetPosition( this );
                FinishColumnHeaderDrag( false );
                return;
            }

            // on single click or any other action which don't lead to CH reordering
            ClearColumnHeaderDragInfo();
        }

        internal void OnHeaderMouseMove( MouseEventArgs e )
        {
            if( e.LeftButton != MouseButtonState.Pressed || !prepareColumnHeaderDragging )
                return; // no drag or move behavior - skip here

            columnHeaderDragCurrentPosition = e.GetPosition( this );

            if( !isColumnHeaderDragging ) // start, not in dragging yet
            {
                // movement must be greater than Min Distance precondition for starting the drag 
                if( !CheckStartColumnHeaderDrag( columnHeaderDragCurrentPosition, columnHeaderDragStartPosition ) )
                    return;

                StartColumnHeaderDrag(); //react on start as soon movement begins
            }
            else // was in dragging
            {
                // animate icon to disappear out of view when moved too far in y direction
                Visibility visibility = IsMousePositionValidForColumnDrag( 2 ) ? Visibility.Visible : Visibility.Collapsed;

                if( columnHeaderDragIndicator != null )
                    columnHeaderDragIndicator.Visibility = visibility;
                if( columnHeaderDropLocationIndicator != null )
                    columnHeaderDropLocationIndicator.Visibility = visibility;

                // force resize of children - arrange will refire on ScrollViewer when we arrive near to borders
                InvalidateArrange();

                // report new drag position to ParentGrid - respect the drag distance 
                var newDragDelta = new DragDeltaEventArgs( columnHeaderDragCurrentPosition.X - columnHeaderDragStartPosition.X, columnHeaderDragCurrentPosition.Y - columnHeaderDragStartPosition.Y );
                // invalidate start position (later move events then report only the added distance)
                columnHeaderDragStartPosition = columnHeaderDragCurrentPosition;
                ParentDataGrid.OnColumnHeaderDragDelta( newDragDelta );
            }
        }

        #endregion

        #region  ------------------------------- Private Instance Properties -------------------------------

        private DataGrid ParentDataGrid
        {
            get
            {
                return ParentStandardDataGrid as DataGrid;
            }
        }

        private System.Windows.Controls.DataGrid ParentStandardDataGrid
        {
            get
            {
                return parentGrid ?? // only needed if not already set !
                        ( parentGrid = this.FindAncestor< System.Windows.Controls.DataGrid>() );
            }
        }

        #endregion

        #region  -------------------------------- Private Static Members ------------------------------

        /// <summary>
        /// Checks the a moving threshold according <see cref="SystemParameters.MinimumHorizontalDragDistance"/> and <see cref="SystemParameters.MinimumVerticalDragDistance"/>.
        /// </summary>
        /// <param name="currentPos"></param>
        /// <param name="originalPos"></param>
        /// <returns></returns>
        private static bool CheckStartColumnHeaderDrag( Point currentPos, Point originalPos )
        {
            return ( Math.Abs( currentPos.X - originalPos.X ).GreaterThan( SystemParameters.MinimumHorizontalDragDistance ) ||
                     Math.Abs( currentPos.Y - originalPos.Y ).GreaterThan( SystemParameters.MinimumVerticalDragDistance ) );
        }

        private static void PushInsideHorizontally( ref Rect rect, Size size )
        {
            if( rect.Right > size.Width )
                rect.Location = new Point( Math.Min( size.Width - rect.Width, rect.Location.X ), rect.Location.Y );

            if( rect.Left < 0 )
                rect.Location = new Point( Math.Max( 0, rect.Location.X ), rect.Location.Y );
        }

        private static void PushInsideVertically( ref Rect rect, Size size )
        {
            if( rect.Bottom > size.Height )
                rect.Location = new Point( rect.Location.X, Math.Min( size.Height - rect.Height, rect.Location.Y ) );

            if( rect.Top < 0 )
                rect.Location = new Point( rect.Location.X, Math.Max( 0, rect.Location.Y ) );
        }

        #endregion

        #region  ------------------------------- Private Instance Members ----------------------

        private void ClearColumnHeaderDragInfo()
        {
            isColumnHeaderDragging = false;
            prepareColumnHeaderDragging = false;
            draggingSrcColumnHeader = null;
            if( columnHeaderDragIndicator != null )
            {
                RemoveVisualChild( columnHeaderDragIndicator );
                columnHeaderDragIndicator = null;
            }
            if( columnHeaderDropLocationIndicator != null )
            {
                RemoveVisualChild( columnHeaderDropLocationIndicator );
                columnHeaderDropLocationIndicator = null;
            }
        }

        /// <summary>
        /// Create a new or reuse an existing visual which displays the dragged header.
        /// </summary>
        /// <returns>Visual fo dragging the header.</returns>
        private Control CreateColumnHeaderDragIndicator()
        {
            return new DataGridColumnFloatingHeader { ReferenceHeader = draggingSrcColumnHeader };
        }

        /// <summary>
        /// Create a new or reuse an existing visual which displays drop position.
        /// </summary>
        /// <returns>Visual which displays the drop position.</returns>
        private Control CreateColumnHeaderDropIndicator()
        {
            return new DataGridColumnDropIndicator();
        }

        private DataGridColumnHeader FindColumnHeaderByPosition( Point startPos )
        {
            DataGridColumnDisplayState displayState;
            Rect rect;
            DataGridColumnHeader header;
            FindDisplayIndexAndHeaderPosition( startPos, false, out displayState, out rect, out header );

            return header;
        }

        /// <summary>
        /// Finds the nearest border of DataGridColumnHeader ColumnHeader at given startPos
        ///  and returns the rect in its parent column header coordinates (thus the rect does no more correspond to startPos - but to parents coord system).
        /// </summary>
        /// <param name="startPos"></param>
        /// <param name="findNearestColumn"></param>
        /// <param name="displayState"></param>
        /// <param name="header"></param>
        /// <returns></returns>
        private Rect FindColumnHeaderPositionByCurrentPosition( Point startPos, bool findNearestColumn, out DataGridColumnDisplayState displayState,
            out DataGridColumnHeader header )
        {
            Rect headerPos;
            FindDisplayIndexAndHeaderPosition( startPos, findNearestColumn, out displayState, out headerPos, out header );

            return headerPos;
        }

        private void FindDisplayIndexAndHeaderPosition( Point startPos, bool findNearestColumn,
            out DataGridColumnDisplayState displayState, out Rect headerPos, out DataGridColumnHeader header )
        {
            headerPos = default( Rect );
            displayState = new DataGridColumnDisplayState();
            header = null;

            // check for unused columns - only needed when not findNearestColumn 
            if( !findNearestColumn )
            {
                if( startPos.X < 0 || startPos.Y < 0 )
                    return;
            }

            // iterate to find headerRect which is under current mouse pos
            var rectOnWay = new Rect();
            DataGrid dataGrid = ParentDataGrid;

            // now iterate over all columns
            for( int i = 0; i < dataGrid.Columns.Count; i++ )
            {
                displayState.Index++;
                DataGridColumnHeader currentHeader = dataGrid.ColumnHeaderFromDisplayIndex( i );
                System.Windows.Controls.DataGridColumn column = dataGrid.ColumnFromDisplayIndex( i );

                if( currentHeader != null ) // if current column hasn't a header we skip them - show never be the case so this is more or less a null check
                {
                    // NOTE: Or transform the position and make sure point don't get breakdown into double.NaN, meaning that point is not contained
                    //       like mousePos.TransformToVisual(header).Transform(new Rect(0,0,width,height)) ???
                    rectOnWay = currentHeader.TransformToAncestor( this ).TransformBounds( new Rect( currentHeader.RenderSize ) );
                    Point startPosInHeader = TransformToDescendant( currentHeader ).Transform( startPos );

                    DataGridColumnDisplayState tmpDS = DataGridColumnDisplayState.GetDisplayStateCopy( column );

                    DataGridColumnDisplayState nextCol = null;
                    if( ( i + 1 ) < dataGrid.Columns.Count )
                        nextCol = DataGridColumnDisplayState.GetDisplayStateCopy( dataGrid.ColumnFromDisplayIndex( i + 1 ) );

                    // when the pos we analyze is located over a header and in another rect than the header
                    //  we test if the border of the current position was reached 
                    //  returning the dragged rect according to is location on its current header
                    if( currentHeader.HitTestElement != null )
                    {
                        HitTestResult hitTestRes = VisualTreeHelper.HitTest( currentHeader.HitTestElement, startPosInHeader );
                        if( hitTestRes != null ) //  not isn't Result.NoHit - than subsequent code will not be reached
                        {
                            // we found the column header associated with current pos
                            header = currentHeader;

                            // let the HitTest decide if we are on an border
                            var edgeBorder = hitTestRes.VisualHit as FrameworkElement;
                            if( edgeBorder == null || !( edgeBorder.Tag is Edge ) )
                                break;	                            //invalidate and get out of iteration, return Result 

                            // WARN: usage of logical tree isn't very robust - we only identify an edge with its tag - instead comparison of instances may be better
                            var hitEdge = (Edge)edgeBorder.Tag;

                            tmpDS.Edge = hitEdge;
                            switch( hitEdge )
                            {
                                    case Edge.Top:
                                    SetRect( ref headerPos, rectOnWay.TopLeft, rectOnWay.TopRight );
                                    break;

                                    case Edge.Left:
                                        if( tmpDS.RowIndex == 0 ) //left border only exists in the 1st row
                                            SetRect( ref headerPos, rectOnWay.TopLeft, rectOnWay.BottomLeft );
                                        break;

                                    case Edge.Bottom:
                                    SetRect( ref headerPos, rectOnWay.BottomLeft, rectOnWay.BottomRight );
                                    tmpDS.RowIndex++;
                                    tmpDS.Index++;
                                    break;

                                    case Edge.Right:
                                        if( tmpDS.RowIndex == 0 ) //right border doesn't have an effect on other rows - restricted to 1st row
                                        {
                                            SetRect( ref headerPos, rectOnWay.TopRight, rectOnWay.BottomRight );
                                            // col index is increased by 1 so we don't move it in its owns column - result in move, out of and again in the same column - we don't want to move it without effect
                                            //ColumnIndex is only used for displaying something - thus when we don't have an effect thus the index dosent increase
                                            tmpDS.ColumnIndex++;
                                            tmpDS.Index++;
                                        }
                                        break;

                                default:
                                    throw new ArgumentOutOfRangeException();
                            }

                            displayState = tmpDS;
                            break;	    // found edge - invalidate and get out of iteration, return Result 
                        }
                    }

                    // on multirow columns - isn't found by hitTestResult - we extend the header area to be the bottom border of all
                    if( startPos.Y.GreaterThan( rectOnWay.Bottom ) &&
                        startPos.X.GreaterThanOrClose( rectOnWay.Left ) && startPos.X.LessThanOrClose( rectOnWay.Right ) )
                    {
                        // if bottom of column heights differs and mouse is below rectOnWay - we want to drag at the bottom of the highest header - not only in the scope of the current columnHeader
                        if( !( ( tmpDS.RowIndex + 1 ) >= dataGrid.MaxHeaderRowCount ) && !( nextCol != null && ( nextCol.ColumnIndex == tmpDS.ColumnIndex ) ) )
                        {
                            // we are below the current rect start position and inside the area of this rect
                            //  thus make the rect act as the bottom rect
                            SetRect( ref headerPos, rectOnWay.BottomLeft, rectOnWay.BottomRight );
                            tmpDS.RowIndex++;
                            tmpDS.Index++;
                            displayState = tmpDS;
                            displayState.Edge = Edge.Bottom;
                            header = currentHeader;
                            break;
                        }
                        continue;
                    }
                    if( startPos.Y.LessThan( rectOnWay.Top ) &&
                        startPos.X.GreaterThanOrClose( rectOnWay.Left ) && startPos.X.LessThanOrClose( rectOnWay.Right ) )
                    {
                        // we are above the current rect start position and inside the area of this rect
                        //  thus make the rect act as the top rect
                        SetRect( ref headerPos, rectOnWay.TopLeft, rectOnWay.TopRight );
                        displayState = tmpDS;
                        displayState.Edge = Edge.Top;
                        header = currentHeader;
                        break;
                    }

                    // extend the column when we are behind the first column -> new drop Position in column 0
                    if( i == 0 && startPos.X.LessThan( 0 ) ) // this will happen only at the left side of row 0
                    {
                        SetRect( ref headerPos, rectOnWay.TopLeft, rectOnWay.BottomLeft );
                        displayState = tmpDS;
                        displayState.RowIndex = 0;
                        displayState.Edge = Edge.Left;
                        header = currentHeader;
                        break;	    //invalidate and get out of iteration, return Result 
                    }
                }
            }

            // not all columns width could have been queried - they might be very small yet - at beginning of dragOperation - thus we try to find the result at the most right header - later
            if( header == null )
            {
                // get corresponding col header to the last+1 column
                System.Windows.Controls.DataGridColumn[,] mat = dataGrid.ColumnMatrix;

                if( mat != null && mat.GetLength( 1 ) > 0 ) // after initialization or some refresh action - matrix might be null
                {
                    // get the most right column of columnMatrix
                    System.Windows.Controls.DataGridColumn lastCol = mat[0, mat.GetLength( 1 ) - 1];
                    if( lastCol != null )
                    {
                        // find the associated header
                        DataGridColumnHeader lastColHeader = dataGrid.ColumnHeaderFromDisplayIndex( lastCol.DisplayIndex );
                        if( lastColHeader != null )
                        {
                            // create rect section form most right column and its header - starting at the colHeaders second row
                            rectOnWay = lastColHeader.TransformToAncestor( this ).TransformBounds( new Rect( lastColHeader.RenderSize ) );

                            if( startPos.X.GreaterThan( rectOnWay.Right ) )
                            {
                                SetRect( ref headerPos, rectOnWay.TopRight, rectOnWay.BottomRight );
                                displayState = DataGridColumnDisplayState.GetDisplayStateCopy( lastCol );
                                displayState.ColumnIndex++;
                                displayState.Index++;
                                displayState.RowIndex = 0;
                                displayState.Edge = Edge.Right;

                                // return last header
                                header = lastColHeader;
                            }
                        }
                    }
                }
            }

            if( displayState.Index == dataGrid.Columns.Count )
                displayState.Index = dataGrid.Columns.Count - 1;
        }
        
        private DataGridColumnDisplayState FindDisplayStateByPosition( Point startPos, bool findNearestColumn)
        {
            DataGridColumnDisplayState displayState;
            Rect rect;
            DataGridColumnHeader header;
            FindDisplayIndexAndHeaderPosition( startPos, findNearestColumn, out displayState, out rect, out header );

            return displayState;
        }
        
        private void FinishColumnHeaderDrag( bool isCancel )
        {
            prepareColumnHeaderDragging = false;
            isColumnHeaderDragging = false;
            draggingSrcColumnHeader.SuppressClickEvent = false;

            if( columnHeaderDragIndicator != null )
            {
                columnHeaderDragIndicator.Visibility = Visibility.Collapsed;
                var dragImage = columnHeaderDragIndicator as DataGridColumnFloatingHeader;
                if( dragImage != null )
                    dragImage.ClearHeader();
                RemoveVisualChild( columnHeaderDragIndicator );
            }

            DataGridColumnDisplayState dropLocationState = null;
            if( columnHeaderDropLocationIndicator != null )
            {
                var displayIndicator = columnHeaderDropLocationIndicator as DataGridColumnDropIndicator;
                if( displayIndicator != null && displayIndicator.Visibility == Visibility.Visible )
                    dropLocationState = displayIndicator.DisplayState;

                columnHeaderDropLocationIndicator.Visibility = Visibility.Collapsed;
                RemoveVisualChild( columnHeaderDropLocationIndicator );
            }

            ParentDataGrid.OnColumnHeaderDragCompleted( new DragCompletedEventArgs( columnHeaderDragCurrentPosition.X - columnHeaderDragStartPosition.X, columnHeaderDragCurrentPosition.Y - columnHeaderDragStartPosition.Y, isCancel ) );
            draggingSrcColumnHeader.InvalidateArrange();  // reorder columns

            if( !isCancel && dropLocationState != null ) // set new values for display state - this will change this columns state - the other column can only be changed over their db model
            {
                System.Windows.Controls.DataGridColumn movingColumn = draggingSrcColumnHeader.Column;
                ParentDataGrid.MoveColumn( movingColumn, dropLocationState );
                InvalidateCellsPanelMeasure();
            }

            // Clear the image and drag rect
            //  if dragIndicator and referenceHeader are still occupied - thus for each new start of the drag new ones would be created  - but keep the old ones as often as one dragOperation takes place
            //  therefore we don't need the binding - we would need the referenceHeader to update the DragImage - that's the reason why we do our KIS model
            draggingSrcColumnHeader = null;
            columnHeaderDragIndicator = null;
            columnHeaderDropLocationIndicator = null;
        }

        private bool IsMousePositionValidForColumnDrag( double dragFactor )
        {
            DataGridColumnDisplayState nearestDisplayState;
            return IsMousePositionValidForColumnDrag( dragFactor, out nearestDisplayState );
        }

        /// <summary>
        /// Finds out if current pos referenced by mousePosition is valid to drag our image column in a valid y range
        ///  This is, when it's not too far away (in height) we will draw it semiTransparent or cancel displaying it or JustDragging (no reordering) 
        /// </summary>
        /// <param name="dragFactor">Factor of distance. <c>0 =&gt; directly on headers centerLine</c> <c>0.5 =&gt; outside of first half of header height above or underneath headerCenterLine</c> <c>2 =&gt; 2 times the average height away</c></param>
        /// <param name="nearestDisplayState"></param>
        /// <returns>true for valid y-Range</returns>
        private bool IsMousePositionValidForColumnDrag( double dragFactor, out DataGridColumnDisplayState nearestDisplayState )
        {
            // if we drag in height out of the area independent of its current position - animate it as if it's currently hovering there
            nearestDisplayState = new DataGridColumnDisplayState();

            // Frozen columns are only allowed to drag in areas for frozen columns
            //  we won't allow to drag  standard column to a position of a Frozen Column nor change the order of non Frozen columns in relation to Frozen columns
            bool isDraggedItemFrozen = false;
            if( draggingSrcColumnHeader.Column != null ) // column can only be null in case of a bug in the code
                isDraggedItemFrozen = draggingSrcColumnHeader.Column.IsFrozen;
            int frozenColumnCount = 0;
            if( ParentDataGrid != null ) // will always be true
                frozenColumnCount = ParentDataGrid.FrozenColumnCount;

            nearestDisplayState = FindDisplayStateByPosition( columnHeaderDragCurrentPosition, true );

            if( ( isDraggedItemFrozen && nearestDisplayState.Index >= frozenColumnCount ) ||
                ( !isDraggedItemFrozen && nearestDisplayState.Index < frozenColumnCount ) )
                // if frozen and col is outside frozen area - or not frozen and column is inside frozen area - invalidate DropIndikator
                return false;

            double height = columnHeaderDragIndicator != null ? Math.Max( draggingSrcColumnHeader.RenderSize.Height, columnHeaderDragIndicator.Height ) : draggingSrcColumnHeader.RenderSize.Height;
            double dragFactorCorrectedH = height * dragFactor;

            return ( ( -dragFactorCorrectedH ).LessThanOrClose( columnHeaderDragCurrentPosition.Y ) && columnHeaderDragCurrentPosition.Y.LessThanOrClose( dragFactorCorrectedH + height ) );
        }

        //before drag we call prepare with relevant mouse information - sth like initKeyDown
        //dragging by 1st mouse MOVE after this
        private void PrepareColumnHeaderDrag( DataGridColumnHeader header, Point pos, Point relativePos )
        {
            prepareColumnHeaderDragging = true;
            isColumnHeaderDragging = false;
            draggingSrcColumnHeader = header;
            columnHeaderDragStartPosition = pos;
            columnHeaderDragStartRelativePosition = relativePos;
        }

        private void PushInside( ref Rect rect, Size size )
        {
            PushInsideHorizontally( ref rect, size );
            PushInsideVertically( ref rect, size );
        }

        private void SetDefaultsOnDragIndicator()
        {
            System.Windows.Controls.DataGridColumn column = draggingSrcColumnHeader.Column;
            Style sty = null;
            if( column != null )
                sty = column.DragIndicatorStyle;

            columnHeaderDragIndicator.Style = sty;
            columnHeaderDragIndicator.CoerceValue( WidthProperty );
            columnHeaderDragIndicator.CoerceValue( HeightProperty );
        }

        private void SetDefaultsOnDropIndicator()
        {
            Style sty = null;
            if( ParentDataGrid != null )
                sty = ParentDataGrid.DropLocationIndicatorStyle;

            columnHeaderDropLocationIndicator.Style = sty;
            columnHeaderDropLocationIndicator.CoerceValue( WidthProperty );
            columnHeaderDropLocationIndicator.CoerceValue( HeightProperty );
            columnHeaderDropLocationIndicator.CoerceValue( MinWidthProperty );
            columnHeaderDropLocationIndicator.CoerceValue( MinHeightProperty );
        }

        private void SetRect( ref Rect rect, Point topLeft, Point bottomRight )
        {
            if( topLeft.X > bottomRight.X || topLeft.Y > bottomRight.Y )
                throw new ArgumentOutOfRangeException( "topLeft", "topLeft is right or below bottomRight!" );

            rect.Location = topLeft;
            rect.Size = new Size( bottomRight.X - topLeft.X, bottomRight.Y - topLeft.Y );
        }

        private void StartColumnHeaderDrag()
        {
            // Set up the drag event handlers
            columnHeaderDragStartPosition = columnHeaderDragCurrentPosition; // reposition drag position to starting area - not to dragging area
            ParentDataGrid.OnColumnHeaderDragStarted( new DragStartedEventArgs( columnHeaderDragStartPosition.X, columnHeaderDragStartPosition.Y ) );

            var dragArgs = new DataGridColumnReorderingEventArgs( draggingSrcColumnHeader.Column );
            //// Create a drag indicator even if client's aren't handling DraggingColumn
            //// since we allow the SourceColumn to be null.
            columnHeaderDragIndicator = CreateColumnHeaderDragIndicator();
            columnHeaderDropLocationIndicator = CreateColumnHeaderDropIndicator();
            dragArgs.DragIndicator = columnHeaderDragIndicator;
            dragArgs.DropLocationIndicator = columnHeaderDropLocationIndicator;

            ParentDataGrid.OnColumnReordering( dragArgs );
            // Only continue with the column reordering if it wasn't cancelled
            if( !dragArgs.Cancel )
            {
                //1st ok:  so start dragging - plausible drag movement detected
                isColumnHeaderDragging = true;

                columnHeaderDragIndicator = dragArgs.DragIndicator;
                columnHeaderDropLocationIndicator = dragArgs.DropLocationIndicator;

                if( columnHeaderDragIndicator != null )
                {
                    // set defaults for drag indicator
                    SetDefaultsOnDragIndicator();
                    AddVisualChild( columnHeaderDragIndicator );
                }
                if( columnHeaderDropLocationIndicator != null )
                {
                    SetDefaultsOnDropIndicator();
                    AddVisualChild( columnHeaderDropLocationIndicator );
                }

                draggingSrcColumnHeader.SuppressClickEvent = true;
                InvalidateMeasure();
            }
            else
                //at the beginning we set isDragging = true ->  but now the initialization did not succeed - we have to rollback to previous state (without DragImage etc.)
                FinishColumnHeaderDrag( true );
        }

        /// <summary>
        /// Checks <paramref name="displayState"/> against the image with current mousePosition.
        /// </summary>
        /// <param name="displayState">DisplayState to validate.</param>
        /// <returns>True if <paramref name="displayState"/> is able to occupy referenceHeader otherwise false.</returns>
        private bool ValidateDropLocation( DataGridColumnDisplayState displayState )
        {
            //chk image source and only valid destination
            var colImage = columnHeaderDragIndicator as DataGridColumnFloatingHeader;
            if( colImage == null ) // no DragImage - this would be mainly when we don't start DragOperation
                return false;
            DataGridColumnDisplayState srcState = DataGridColumnDisplayState.GetDisplayState( colImage.ReferenceHeader.Column );
            if( srcState == null )
                return false;

            return ParentDataGrid.ValidateColumnMove( displayState, srcState );
        }

        #endregion
		
    }

}
