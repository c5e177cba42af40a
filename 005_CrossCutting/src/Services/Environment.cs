/*
 * Holds service host base URLs as process-wide static properties. The static constructor sets
 * their defaults, and any code can reassign them at run time, which affects all later readers.
 */
namespace CrossCutting.Services
{
    public static class Environment
    {
        static Environment()
        {
            QuasadexDmHost = "https://dm.service.example";
            NpsHost = "https://api.service.example";
            NpsWebHost = "https://gate.service.example";
        }

        public static string QuasadexDmHost { get; set; }

        public static string NpsHost { get; set; }

        public static string NpsWebHost { get; set; }
    }
}
