using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;

namespace Ixtera.SAINT.Controls
{
    public enum PinLocation
    {
        None,
        LeftTop,
        RightTop,
        RightBottom,
        LeftBottom,
    }

    public enum PopupLocation
    {
        /// <summary>
        /// Center Popup horizontaly and verticaly to target.
        /// </summary>
        CenterTarget = 0x00,

        /// <summary>
        /// Position Popup fr X so its center is on target's Left or Right edge;
        /// position Y so that its center is verticaly centered to target.
        /// </summary>
        XCenterYOnEdge = 0x01,

        /// <summary>
        /// Do the same as XCenterYOnEdge and add distance 10px outwards of target's edge.
        /// So Popup will not be next to target but further away.
        /// </summary>
        XCenterYOnEdgeDistance10Px = 0x02,

        /// <summary>
        /// Put Popup's pin right onto the target's corner.
        /// It will most certainly not be verticaly centered.
        /// </summary>
        PinOnCorner = 0x03,

        /// <summary>
        /// Position Y same as CenterTarget. 
        /// Position X so that right target edge and Popup's pin X are on mouse X position.
        /// Get X from mouse event relative to clicked element (target).
        /// Popup will show under mouse.
        /// </summary>
        XMouseYCenterTarget = 0x04,

        /// <summary>
        /// Do the same as XMouseYCenterTarget.
        /// Additionally to XMouseYCenterTarget implementation, popup also follows mouse and stays open when mouse moves on it.
        /// In addition to previous image it is necessary to override FlipImage for horizontal flipping in Popup@FlipImage.
        /// </summary>
        FollowMouseAndStayOpen = 0x05,

        /// <summary>
        /// Do the same as XMouseYCenterTarget but do not use pin mechanism.
        /// A Popup will still flip to other side of target if there is not enought place for Popup element.
        /// Popup will follow mouse and stay open when mouse moves on it.
        /// </summary>
        FollowMouseAndStayOpenNoPin = 0x06,
    }
}
