using System;

namespace Ixtera.GARVEREN.Effects
{
    /// <summary>
    /// represents service that can overlay one or more windows
    /// </summary>
    public interface IOverlayEffect
    {
        /// <summary>
        /// Applies the overlay.
        /// Returns a value of type IDisposable, use within using statement for automatic removal.
        /// </summary>
        IDisposable Apply();

		/// <summary>
		/// Applies the overlay with arguments.
		/// </summary>
        IDisposable Apply(OverlayArguments arguments);

        /// <summary>
        /// Removes the overlay applied last.
        /// </summary>
        void Remove();
    }
}
