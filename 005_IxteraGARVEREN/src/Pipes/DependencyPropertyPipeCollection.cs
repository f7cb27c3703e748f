namespace Ixtera.GARVEREN.Pipes
{
    /// <summary>
    ///     Representation of a collection of dependency pipes
    /// </summary>
    public class DependencyPropertyPipeCollection : PipeCollection
    {
    }
}
