/*
 * Describes one named route between dialog masks: an optional source mask, the input that triggers
 * the route, and the target mask. The input and target are fixed when the object is built.
 * IsTwoWay and Configuration can be set afterwards.
 */
using System;

namespace Ixtera.SAINT.Bootstrapper.Extensibility
{
    public class MaskTransition
    {
        /// <summary>
        /// sourceMaskId is not checked and may be null or empty. transitionInput and targetMaskId
        /// must be non-empty, and an empty string also throws ArgumentNullException.
        /// </summary>
        public MaskTransition(string sourceMaskId, string transitionInput, string targetMaskId)
        {
            if (string.IsNullOrEmpty(transitionInput))
                throw new ArgumentNullException("transitionInput");

            if (string.IsNullOrEmpty(targetMaskId))
                throw new ArgumentNullException("targetMaskId");

            // The setters are private, so these three values cannot change after construction.
            this.SourceMaskId = sourceMaskId;
            this.TransitionInput = transitionInput;
            this.TargetMaskId = targetMaskId;
        }

        /// <summary>
        /// The optionally source mask id that is covered by this transition.
        /// </summary>
        public string SourceMaskId { get; private set; }

        /// <summary>
        /// The transition input that is associated with an action to do while transitioning. 
        /// </summary>
        public string TransitionInput { get; private set; }

        /// <summary>
        /// The mask id of the target mask.
        /// </summary>
        public string TargetMaskId { get; private set; }

        /// <summary>
        /// Transitions can be optionally marked to be bi-directional. This then enables this transition
        /// to be executable from any other mask. This might be usefull for some masks, for instance, if a
        /// generic error needs to be covered.
        /// </summary>
        public bool IsTwoWay { get; set; }

        /// <summary>
        /// Enables associating additional configuration information with the transition. This only
        /// makes sense if a transition is being shared and requires some additional data to be provided
        /// by the transitioning mask.
        /// </summary>
        public string Configuration { get; set; }
    }
}
