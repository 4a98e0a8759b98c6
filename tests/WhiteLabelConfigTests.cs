/*
 * Checks how WhiteLabelConfig turns registry values into its six settings. The constructor points
 * Mono's file-based registry at a temporary directory. Store rewrites the settings key from
 * name/value pairs, and Read evaluates all six properties inside a freshly created AppDomain, so
 * the class is loaded anew after each Store. Each test therefore calls Store before Read, and may
 * repeat that pair.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace Fenbenix.MeuDelivery.Config.Tests
{
    /// <summary>
    /// Lê WhiteLabelConfig num AppDomain novo, sobre um registro próprio dos testes
    /// </summary>
    public class WhiteLabelConfigTests
    {
        private const string KeyPath = "Software\\Fenbenix\\Meu Delivery";

        /// <summary>
        /// This is static, so every test in the run shares it; Store clears the key each time, so
        /// earlier values do not carry over.
        /// </summary>
        private static readonly string RegistryPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public WhiteLabelConfigTests()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", RegistryPath);
        }

        private static void Store(params object[] namesAndValues)
        {
            // Passing false lets this succeed when the key does not exist yet, and with no
            // arguments the key is left absent, which the missing-key test relies on.
            Registry.LocalMachine.DeleteSubKeyTree(KeyPath, false);
            if (namesAndValues.Length == 0)
            {
                return;
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(KeyPath))
            {
                // Arguments alternate name and value, so Store("IsWhiteLabel", 1) writes one DWORD
                // value named IsWhiteLabel.
                for (int i = 0; i < namesAndValues.Length; i += 2)
                {
                    key.SetValue((string)namesAndValues[i], namesAndValues[i + 1]);
                }
                key.Flush();
            }
        }

        private static object[] Read()
        {
            AppDomain domain = AppDomain.CreateDomain("Read", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // An exception from the property reads propagates out of DoCallBack, which the
                // FormatException test expects; the finally still unloads the domain.
                domain.DoCallBack(ReadInDomain);
                return (object[])domain.GetData("Values");
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void ReadInDomain()
        {
            AppDomain.CurrentDomain.SetData("Values", new object[]
            {
                WhiteLabelConfig.IsWhiteLabel, WhiteLabelConfig.AppName, WhiteLabelConfig.AppUrl,
                WhiteLabelConfig.SupportPhone, WhiteLabelConfig.SupportEmail, WhiteLabelConfig.PlanPurchaseUrl,
            });
        }

        [Fact]
        public void ReadsAllSixValues()
        {
            Store("IsWhiteLabel", 1, "AppName", "Nome", "AppUrl", "Url", "SupportPhone", "Fone",
                "SupportEmail", "Email", "PlanPurchaseUrl", "Plano");
            Assert.Equal(new object[] { true, "Nome", "Url", "Fone", "Email", "Plano" }, Read());
        }

        [Fact]
        public void AbsentValuesAndKeyGiveFalseAndNull()
        {
            object[] empty = { false, null, null, null, null, null };
            Store("Other", "x");
            Assert.Equal(empty, Read());
            Store();
            Assert.Equal(empty, Read());
        }

        [Fact]
        public void FlagAsTextMustBeTrueOrFalse()
        {
            Store("IsWhiteLabel", "True");
            Assert.True((bool)Read()[0]);
            Store("IsWhiteLabel", "sim");
            Assert.Throws<FormatException>(() => Read());
        }
    }
}
