// Stand-in for the Vintasoft Barcode SDK's symbology subsets: each is searched as its base symbology.
using System.Text.RegularExpressions;

namespace Vintasoft.Barcode.SymbologySubsets
{
    public class BarcodeSymbologySubset
    {
        public BarcodeType BaseType;
        public bool FullAscii;
        public Regex Value;

        public BarcodeSymbologySubset(BarcodeType baseType, bool fullAscii, string value)
        {
            BaseType = baseType;
            FullAscii = fullAscii;
            Value = new Regex(value);
        }
    }

    public static class BarcodeSymbologySubsets
    {
        public static BarcodeSymbologySubset Code39Extended = new BarcodeSymbologySubset(BarcodeType.Code39, true, "");
        public static BarcodeSymbologySubset SSCC18 = new BarcodeSymbologySubset(BarcodeType.Code128, false, @"^00\d{18}$");
    }
}
