/*
 * Carries the transition input that a mask raises when it requests a move to another mask.
 */
using System;

namespace Ixtera.SAINT.Bootstrapper.Extensibility
{   
    /// <summary>
    /// Provides event args carrying a mask transition input.
    /// </summary>
    public class MaskTransitionRequestedEventArgs : EventArgs
    {
        public MaskTransitionRequestedEventArgs(string transitionInput)
        {
            // An empty input is rejected as well as null, and both cases throw
            // ArgumentNullException.
            if (string.IsNullOrEmpty(transitionInput))
                throw new ArgumentNullException("transitionInput");

            this.TransitionInput = transitionInput;
        }

        public string TransitionInput { get; private set; }
    }
}
