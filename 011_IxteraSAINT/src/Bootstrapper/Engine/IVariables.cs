/*
 * Redeclares the indexer with new to add a setter over the read-only one.
 */
namespace Ixtera.SAINT.Bootstrapper.Engine
{
    public interface IVariables<T> : IReadOnlyVariables<T>
    {
        new T this[string name] { get; set; }
    }
}
