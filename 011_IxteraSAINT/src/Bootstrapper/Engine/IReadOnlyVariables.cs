/*
 * Read-only variables by name; T is covariant because it only appears as output.
 */
namespace Ixtera.SAINT.Bootstrapper.Engine
{
    public interface IReadOnlyVariables<out T>
    {
        T this[string name] { get; }

        bool Contains(string name);
    }
}
