/*
 * Holds one state and reason pair as a value and serves as the key of the SoftwareUpdate
 * transitions table. Two instances are equal when both fields match, and the hash code combines
 * the same two fields.
 */
namespace Ixtera.GARVEREN.Infrastructure.SoftwareUpdate
{
    public class SoftwareUpdateStateTransition
    {
        public SoftwareUpdateStateTransition(SoftwareUpdateState softwareUpdateState, SoftwareUpdateStateTransitionReason
            softwareUpdateStateTransitionReason)
        {
            this.SoftwareUpdateState = softwareUpdateState;
            this.SoftwareUpdateStateTransitionReason = softwareUpdateStateTransitionReason;
        }

        #region Properties
        public SoftwareUpdateState SoftwareUpdateState { get; }

        public SoftwareUpdateStateTransitionReason SoftwareUpdateStateTransitionReason { get; }

        #endregion

        #region Overrides of Object

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // Requires the exact type, so an instance of a derived class never equals a base
            // instance.
            if (obj.GetType() != this.GetType())
                return false;
            return this.Equals((SoftwareUpdateStateTransition)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Unchecked lets the multiplication wrap instead of throwing. Example: underlying
                // values 2 and 3 give 2 * 397 = 794, and 794 XOR 3 = 793.
                return ((int)this.SoftwareUpdateState * 397) ^ (int)this.SoftwareUpdateStateTransitionReason;
            }
        }
        #endregion

        #region Private Helper

        private bool Equals(SoftwareUpdateStateTransition other)
        {
            return this.SoftwareUpdateState == other.SoftwareUpdateState &&
                   this.SoftwareUpdateStateTransitionReason == other.SoftwareUpdateStateTransitionReason;
        }
        #endregion
    }
}
