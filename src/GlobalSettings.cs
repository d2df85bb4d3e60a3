/*
 * App-wide constants read by the HTTP and login code.
 */
using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace SolleRo
{
    public static class GlobalSettings
    {
        public const string cliente = "6";
        /// <summary>
        /// Taken from an environment variable when it is set, else from a fixed base. Login code
        /// appends a page name directly to it, so it must end with a slash.
        /// </summary>
        public static readonly string WebServerUrl =
            System.Environment.GetEnvironmentVariable("SOLLERO_WS_URL") ?? "https://ws.example/app/";
        public const int versao = 3;
        public const string AppName = "Aracê";
        public const string DbName = "midero";
    }
}
