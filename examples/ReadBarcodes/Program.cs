/*
 * Command-line example that reads the barcodes of one document. The first argument is the file and
 * any further ones are type names; when none are given, every known type is used. All scan
 * directions are searched, and each barcode found is logged with its page, type, text, position
 * and size.
 */
using System;
using System.Collections.Generic;
using BceLib;

namespace ReadBarcodes
{
    public class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: ReadBarcodes FILE [TYPE...]  types: " + String.Join(" ", BceOptions.KnownBarcodeTypes()));
                return;
            }

            ReadSettings settings = new ReadSettings();
            settings.DocumentPath = args[0];
            for (int i = 1; i < args.Length; i++)
            {
                settings.SearchBcTypes.Add(args[i]);
            }
            if (settings.SearchBcTypes.Count == 0)
            {
                settings.SearchBcTypes = BceOptions.KnownBarcodeTypes();
            }
            settings.SearchBcDirections = BceOptions.ScanDirections();

            // ToLower makes the extension test ignore case, so scan.PDF also goes to the PDF
            // reader.
            List<BarCode> barcodes = settings.DocumentPath.ToLower().EndsWith(".pdf")
                ? BceReader.ReadBcFromPdf(settings)
                : BceReader.ReadBcFromDocument(settings);

            foreach (BarCode bc in barcodes)
            {
                LOG.Log(String.Format("page {0}: {1} \"{2}\" at {3},{4} size {5}x{6}",
                    bc.Page, bc.Type, Base64Text.DecryptedString(bc.Content), bc.PosX, bc.PosY, bc.Width, bc.Height));
            }
        }
    }
}
