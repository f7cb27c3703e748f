namespace Ixtera.SAINT.Bootstrapper.Extensibility
{
    /// <summary>
    /// A container told by <see cref="Ixtera.SAINT.Behaviors.DetailsBehavior"/> whether its details are shown and how high they are.
    /// </summary>
    public interface IHaveDetails
    {
        bool AreDetailsVisible { get; set; }

        double DetailsHeight { get; set; }
    }
}
