using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Ixtera.GARVEREN.WpfExtensions
{
    /// <summary>
    /// Detects user activity by comparing the mouse position between checks.
    /// </summary>
    public class UserActivityMonitor
    {
        private Point lastPositionOfMouse;
        private int lastPressedKey;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserActivityMonitor"/> class.
        /// </summary>
        /// <param name="timeIntervalToLocking">The time interval to locking.</param>
        public UserActivityMonitor(TimeSpan timeIntervalToLocking)
        {
            Resume();

            TimerInterval = timeIntervalToLocking;
        }

        /// <summary>
        /// Gets the timer interval.
        /// </summary>
        /// <value>The timer interval.</value>
        public TimeSpan TimerInterval
        {
            get;
        }

        /// <summary>
        /// Resumes this instance.
        /// </summary>
        public void Resume()
        {
            lastPressedKey = GetLastKey();
            lastPositionOfMouse = GetMousePoint();
        }

        /// <summary>
        /// Wases the user active.
        /// </summary>
        /// <returns>True, if the user was active, else False.</returns>
        public bool WasUserActive()
        {
            return IsUserActive();
        }

        #region Used to identify the point object which is used for coordinates
        [StructLayout(LayoutKind.Sequential)]
        private struct POINTAPI
        {
            public readonly int x;
            public readonly int y;
        }
        #endregion

        #region DllImport is used to import the user32.dll
        /// <summary>
        /// In order to get current location of mouse pointer, imported user32.dll
        /// is declared as external and then defined as static
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
        private static extern int GetCursorPos([In, Out] ref POINTAPI msg);
        #endregion

        /// <summary>
        /// Gets the last key being pressed by the user. Key strokes are not
        /// tracked, so the return value is always 0.
        /// </summary>
        /// <returns></returns>
        private int GetLastKey()
        {
            var keyStroke = 0;

            return keyStroke;
        }

        /// <summary>
        /// The function returns current position of the mouse pointer.This return value
        /// is a structure type containing x-coordinates and y-coordinates values
        /// of the current position
        /// </summary>
        /// <returns></returns>
        private Point GetMousePoint()
        {
            var point = new Point();
            var pMsg = new POINTAPI();
            //This function retrieves current position of the cursor
            var xy = GetCursorPos(ref pMsg);
            if (xy != 0)
            {
                point.X = pMsg.x;
                point.Y = pMsg.y;
            }
            return point;
        }

        /// <summary>
        /// The value of this function is depending upon both user activities.
        /// This function checks whether mouse pointer has changed its poisition as
        /// well as any key stroke has performed by the user.
        /// </summary>
        /// <returns></returns>
        private bool IsUserActive()
        {
            var userActivity = false;

            //After some regular duration these lines, capture the current key pressed
            //and position of the mouse pointer.
            var currentPressedKey = GetLastKey();
            //this compares currently pressed key with the previous pressed one.
            //If two are same, there was no key stroke performed by the user.
            //Otherwise, user has pressed any key.
            if (!lastPressedKey.Equals(currentPressedKey))
                userActivity = true;
            //these lines capture the current position of the mouse pointer
            //and compare it with the previous captured.
            //position.If both are same,mouse point has not changed else mouse point
            //has been changed
            var currentPositionOfMouse = GetMousePoint();
            if (!lastPositionOfMouse.Equals(currentPositionOfMouse))
            {
                userActivity = true;
                lastPositionOfMouse = currentPositionOfMouse; // after the first mouse move the initial mouse postion has to be updated
                                                              // otherwise the last position will never be equal to current postion
            }
            //finally, the function here returns the value of userActivity variable
            //which tells whether there was any user activity in terms of keystroke or
            //mouse movement.
            return userActivity;
        }
    }
}
