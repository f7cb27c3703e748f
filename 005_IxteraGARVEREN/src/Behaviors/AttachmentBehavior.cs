#region Using

using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;

#endregion

namespace Ixtera.GARVEREN.Behaviors
{
    /// <summary>
    /// Represents the Attachement Behavior for Target, Behavior and Attachment Attached Properties
    /// </summary>
    /// <typeparam name="TargetT">Type of Control</typeparam>
    /// <typeparam name="BehaviorT">Type of Behavior</typeparam>
    /// <typeparam name="AttachmentT">Type of Attachment</typeparam>
    [System.Obsolete("Removed in next minor GARVEREN Version (2.4)")]
    internal class AttachmentBehavior<TargetT, BehaviorT, AttachmentT> where TargetT : Control where BehaviorT : CommandBehaviorBase<TargetT> { }
}
