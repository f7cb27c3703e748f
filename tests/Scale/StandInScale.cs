using System;
using Xunit;

namespace Ixtera.Tests.Scale
{
    /// <summary>
    /// The srvind20 stand-in (stubs/srvind20) reads the load on its pan from environment
    /// variables, which are process-wide: the scale tests run one after another.
    /// </summary>
    [CollectionDefinition("Scale", DisableParallelization = true)]
    public class ScaleCollection
    {
        public const string Port = "COM3 - USB Serial Port";

        public static void Load(string weight, bool stable = true)
        {
            Environment.SetEnvironmentVariable("SRVIND20_WEIGHT", weight);
            Environment.SetEnvironmentVariable("SRVIND20_STABLE", stable ? "1" : "0");
            Environment.SetEnvironmentVariable("SRVIND20_PORT", "COM3");
        }
    }
}
