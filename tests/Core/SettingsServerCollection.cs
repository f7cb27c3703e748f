using Xunit;

namespace Ixtera.Tests.Core
{
    /// <summary>
    /// The tests that host the settings server stand-in share its port, so they run one after another.
    /// </summary>
    [CollectionDefinition("SettingsServer", DisableParallelization = true)]
    public class SettingsServerCollection
    {
    }
}
