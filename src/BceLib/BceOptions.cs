/*
 * Lists the member names of the library's BarcodeType and ScanDirection enums, in the exact form
 * BceReader later turns back into flags with Enum.Parse.
 */
using System;
using System.Collections.Generic;
using Vintasoft.Barcode;

namespace BceLib
{
    public class BceOptions
    {
        public static List<string> KnownBarcodeTypes()
        {
            List<string> l = new List<string>();

            foreach (Enum c in Enum.GetValues(typeof(BarcodeType)))
            {
                l.Add(c.ToString());
            }

            return l;
        }

        public static List<string> ScanDirections()
        {
            List<string> l = new List<string>();


            foreach (Enum c in Enum.GetValues(typeof(ScanDirection)))
            {
                l.Add(c.ToString());
            }

            return l;
        }
    }
}
