/*
 * Keeps five string values in the platform settings store that Plugin.Settings exposes. Each
 * static property reads its entry by key, falling back to a fixed default when nothing is stored,
 * and writes by adding or replacing that entry. Nothing is cached here, so every get and set goes
 * straight to the store and no call order is required.
 */
using Plugin.Settings.Abstractions;
using Plugin.Settings;

namespace SolleRo
{
    public static class SettingsKeys
    {
        /// <summary>
        /// These strings name the stored entries, so renaming one leaves values saved under the old
        /// name unreachable.
        /// </summary>
        private const string UsuarioKey = "usuario";
        private const string SenhaKey = "senha";
        private const string NotificationIdKey = "NotificationId";
        private const string UuidAppKey = "UuidApp";
        private const string SessionIdKey = "SessionId";

        /// <summary>
        /// Each default is returned by its getter only when no entry exists for the matching key.
        /// </summary>
        private static readonly string UsuarioDefault = "";
        private static readonly string SenhaDefault = "";
        private static readonly string NotificationIdDefault = "";
        private static readonly string UuidAppDefault = "";
        private static readonly string SessionIdDefault = "";

        /// <summary>
        /// Resolved on every access instead of being held in a field, so each property uses
        /// whatever implementation is current.
        /// </summary>
        static ISettings AppSettings
        {
            get
            {
                return CrossSettings.Current;
            }
        }

        public static string Usuario
        {
            get { return AppSettings.GetValueOrDefault(UsuarioKey, UsuarioDefault); }
            // The write is immediate, and a later get of the same key returns this value.
            set { AppSettings.AddOrUpdateValue(UsuarioKey, value); }
        }

        public static string Senha
        {
            get { return AppSettings.GetValueOrDefault(SenhaKey, SenhaDefault); }
            set { AppSettings.AddOrUpdateValue(SenhaKey, value); }
        }

        public static string NotificationId
        {
            get { return AppSettings.GetValueOrDefault(NotificationIdKey, NotificationIdDefault); }
            set { AppSettings.AddOrUpdateValue(NotificationIdKey, value); }
        }

        public static string UuidApp
        {
            get { return AppSettings.GetValueOrDefault(UuidAppKey, UuidAppDefault); }
            set { AppSettings.AddOrUpdateValue(UuidAppKey, value); }
        }

        public static string SessionId
        {
            get { return AppSettings.GetValueOrDefault(SessionIdKey, SessionIdDefault); }
            set { AppSettings.AddOrUpdateValue(SessionIdKey, value); }
        }
    }
}
