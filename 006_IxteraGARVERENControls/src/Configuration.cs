/*
 * Holds one process-wide setting, AntiFlickerDelay, which starts at zero.
 */
namespace Ixtera.GARVEREN.Controls
{
    public static class Configuration
    {
        static Configuration()
        {
            AntiFlickerDelay = 0;
        }

        public static int AntiFlickerDelay { get; set; }
    }
}
