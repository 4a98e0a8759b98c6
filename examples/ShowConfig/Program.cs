/*
 * Prints the six white-label settings from WhiteLabelConfig to the console, one labelled line
 * each.
 */
using System;
using Fenbenix.MeuDelivery.Config;

namespace ShowConfig
{
    /// <summary>
    /// Mostra as configurações de marca branca lidas do registro
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // Each value is concatenated as read, so a null setting prints only its label.
            Console.WriteLine("IsWhiteLabel: " + WhiteLabelConfig.IsWhiteLabel);
            Console.WriteLine("AppName: " + WhiteLabelConfig.AppName);
            Console.WriteLine("AppUrl: " + WhiteLabelConfig.AppUrl);
            Console.WriteLine("SupportPhone: " + WhiteLabelConfig.SupportPhone);
            Console.WriteLine("SupportEmail: " + WhiteLabelConfig.SupportEmail);
            Console.WriteLine("PlanPurchaseUrl: " + WhiteLabelConfig.PlanPurchaseUrl);
        }
    }
}
