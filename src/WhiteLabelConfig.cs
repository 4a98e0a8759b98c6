using Microsoft.Win32;
using System;

namespace Fenbenix.MeuDelivery.Config
{
    /// <summary>
    /// Configurações de marca branca para a aplicação
    /// </summary>
    public static class WhiteLabelConfig
    {
        /// <summary>
        /// Registry.GetValue needs the full key name, root hive included; a name without a valid
        /// hive prefix throws ArgumentException.
        /// </summary>
        private const string APP_REGISTRY_KEY = "HKEY_LOCAL_MACHINE\\Software\\Fenbenix\\Meu Delivery";

        /// <summary>
        /// Indica se a aplicação está rodando em modo marca branca
        /// </summary>
        public static bool IsWhiteLabel => _isWhiteLabel.Value;

        /// <summary>
        /// Nome customizado da aplicação
        /// </summary>
        public static string AppName => _appName.Value;

        /// <summary>
        /// URL da aplicação
        /// </summary>
        public static string AppUrl => _appUrl.Value;

        /// <summary>
        /// Telefone de suporte
        /// </summary>
        public static string SupportPhone => _supportPhone.Value;

        /// <summary>
        /// Email de suporte
        /// </summary>
        public static string SupportEmail => _supportEmail.Value;

        /// <summary>
        /// URL de compra de plano
        /// </summary>
        public static string PlanPurchaseUrl => _planPurchaseUrl.Value;

        private static T GetRegistryValue<T>(string valueName)
        {
            // Returns null when the key is missing and default(T) when only the value is missing,
            // so absent settings fall back to false or null.
            object value = Registry.GetValue(APP_REGISTRY_KEY, valueName, default(T));
            if (value != null)
            {
                // A DWORD converts to bool as nonzero means true, e.g. 1 becomes true. A string
                // value must be "True" or "False", otherwise this throws FormatException.
                return (T)Convert.ChangeType(value, typeof(T));
            }
            return default(T);
        }

        /// <summary>
        /// Each value is read once, on first access, and cached. An exception from the read is
        /// cached too and rethrown on every later access.
        /// </summary>
        private static readonly Lazy<bool> _isWhiteLabel = new Lazy<bool>(() =>
            GetRegistryValue<bool>("IsWhiteLabel"));

        private static readonly Lazy<string> _appName = new Lazy<string>(() =>
            GetRegistryValue<string>("AppName"));

        private static readonly Lazy<string> _appUrl = new Lazy<string>(() =>
            GetRegistryValue<string>("AppUrl"));

        private static readonly Lazy<string> _supportPhone = new Lazy<string>(() =>
            GetRegistryValue<string>("SupportPhone"));

        private static readonly Lazy<string> _supportEmail = new Lazy<string>(() =>
            GetRegistryValue<string>("SupportEmail"));

        private static readonly Lazy<string> _planPurchaseUrl = new Lazy<string>(() =>
            GetRegistryValue<string>("PlanPurchaseUrl"));
    }
}
