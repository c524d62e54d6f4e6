// Stand-in for the Vintasoft Barcode SDK's licence registration: it refuses every registration.
using System;

namespace Vintasoft.Barcode
{
    public static class BarcodeGlobalSettings
    {
        public static string ServerName = null;

        public static void RegisterBarcodeReader(string user, string email, string registrationCode)
        {
            throw new InvalidOperationException("Registration of " + user + " refused: the Vintasoft.Barcode stand-in accepts no registration.");
        }
    }
}
