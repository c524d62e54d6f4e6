/*
 * Reads documents made by Documents back through BceReader and checks which barcodes come out. It
 * covers every TIFF frame or only the pages asked for, a PDF with an undecodable image, type
 * filtering and unknown names, both symbology subsets, turned barcodes and the refused
 * registration.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;
using ZXing;

namespace BceLib.Tests
{
    public class BceReaderTests
    {
        /// <summary>
        /// Only LeftToRight is set, so a turned barcode is not read unless a test adds TopToBottom.
        /// </summary>
        static ReadSettings Settings(string path, params string[] types)
        {
            ReadSettings settings = new ReadSettings();
            settings.DocumentPath = path;
            settings.SearchBcTypes.AddRange(types);
            settings.SearchBcDirections.Add("LeftToRight");
            return settings;
        }

        /// <summary>
        /// Sorting makes the result independent of reading order; each entry is page, type and
        /// decoded text.
        /// </summary>
        static string Found(List<BarCode> barcodes)
        {
            List<string> found = new List<string>();
            foreach (BarCode bc in barcodes)
            {
                found.Add(bc.Page + " " + bc.Type + " " + Base64Text.DecryptedString(bc.Content));
            }
            found.Sort();
            return String.Join("|", found);
        }

        [Fact]
        public void ReadsEveryFrameOfATiffOrThePagesAskedFor()
        {
            ReadSettings settings = Settings(Documents.Tiff(
                Documents.Page().Draw(BarcodeFormat.QR_CODE, "first", 20, 20).Draw(BarcodeFormat.CODE_128, "CODE-128", 300, 400),
                Documents.Page().Draw(BarcodeFormat.CODE_39, "SECOND", 20, 20),
                Documents.Page().Draw(BarcodeFormat.DATA_MATRIX, "third", 325, 225)),
                "QR", "Code128", "Code39", "DataMatrix");

            List<BarCode> barcodes = BceReader.ReadBcFromDocument(settings);
            Assert.Equal("0 Code128 CODE-128|0 QR first|1 Code39 SECOND|2 DataMatrix third", Found(barcodes));
            BarCode qr = barcodes.Find(bc => bc.Type == "QR");
            Assert.InRange(qr.PosX, 20, 170);
            Assert.InRange(qr.PosY, 20, 170);

            // Pages asked for count from 1, while results count from 0: asking for 2 returns only
            // the second frame, reported as page 1.
            settings.Pages.Add(2);
            Assert.Equal("1 Code39 SECOND", Found(BceReader.ReadBcFromDocument(settings)));
        }

        [Fact]
        public void ReadsThePdfPagesAskedForAndSkipsAnImageThatCannotBeDecoded()
        {
            ReadSettings settings = Settings(Documents.Pdf(
                Documents.Page().Draw(BarcodeFormat.QR_CODE, "one", 20, 20),
                null,
                Documents.Page().Draw(BarcodeFormat.CODE_128, "THREE", 20, 20)),
                "QR", "Code128");

            // The middle page holds the broken JPEG; it gives no barcode and no exception, and
            // pages 0 and 2 are still read.
            Assert.Equal("0 QR one|2 Code128 THREE", Found(BceReader.ReadBcFromPdf(settings)));

            settings.Pages.Add(3);
            Assert.Equal("2 Code128 THREE", Found(BceReader.ReadBcFromPdf(settings)));
        }

        [Fact]
        public void ReadsOnlyTheTypesAskedFor()
        {
            string path = Documents.Png(Documents.Page().Draw(BarcodeFormat.QR_CODE, "qr", 20, 20).Draw(BarcodeFormat.CODE_93, "CODE93", 300, 400));

            Assert.Equal("0 Code93 CODE93", Found(BceReader.ReadBcFromDocument(Settings(path, "Code93"))));
            // With no types, nothing is read; Program supplies the full list itself when none are
            // given.
            Assert.Empty(BceReader.ReadBcFromDocument(Settings(path)));
            // One unknown name makes the whole read throw, even beside a valid type.
            Assert.Throws<ArgumentException>(() => BceReader.ReadBcFromDocument(Settings(path, "Code93", "NoSuchType")));
        }

        [Fact]
        public void SearchesTheCode39ExtendedAndSscc18SubsetsBesideTheTypes()
        {
            string path = Documents.Png(Documents.Page()
                .Draw(BarcodeFormat.CODE_128, "00123456789012345675", 20, 20)
                .Draw(BarcodeFormat.CODE_128, "OTHER", 20, 250)
                .Draw(BarcodeFormat.CODE_39, "+A+B", 20, 480));

            // No plain types are asked for, yet the subsets find two codes: the Code128 value of
            // 00 and 18 digits matches SSCC-18 while OTHER does not, and Code39 +A+B read in
            // full-ASCII mode gives ab.
            Assert.Equal("0 Code128 00123456789012345675|0 Code39 ab", Found(BceReader.ReadBcFromDocument(Settings(path))));
        }

        [Fact]
        public void ReadsATurnedBarcodeInATopToBottomScanOnly()
        {
            // The symbol, asked for at 300 by 80 and drawn turned at (600, 50), lies between x 600
            // and 680 and is taller than wide, as the checks below expect.
            ReadSettings settings = Settings(Documents.Png(Documents.Page().Draw(BarcodeFormat.CODE_128, "TURNED", 600, 50, true)), "Code128");
            Assert.Empty(BceReader.ReadBcFromDocument(settings));

            settings.SearchBcDirections.Add("TopToBottom");
            BarCode bc = Assert.Single(BceReader.ReadBcFromDocument(settings));
            Assert.Equal("TURNED", Base64Text.DecryptedString(bc.Content));
            Assert.InRange(bc.PosX, 600, 680);
            Assert.True(bc.Height > bc.Width);

            settings.SearchBcDirections.Clear();
            Assert.Empty(BceReader.ReadBcFromDocument(settings));
        }

        [Fact]
        public void RegistrationIsRefusedAndPrinted()
        {
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            // Reg must not throw here: the registration refuses with an exception, and the test
            // expects its message, which holds refused, on the console.
            BceReader.Reg();
            Assert.Contains("refused", output.ToString());
        }
    }
}
