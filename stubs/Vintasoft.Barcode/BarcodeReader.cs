// Stand-in for the Vintasoft Barcode SDK's reader: decodes the image's active frame through ZXing.Net.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using Vintasoft.Barcode.SymbologySubsets;
using ZXing;

namespace Vintasoft.Barcode
{
    public interface IBarcodeInfo
    {
        BarcodeType BarcodeType { get; }
        string Value { get; }
        BarcodeRegion Region { get; }
        double ReadingQuality { get; }
        int Confidence { get; }
    }

    public class BarcodeRegion
    {
        public Rectangle Rectangle;
    }

    public class BarcodeInfo : IBarcodeInfo
    {
        public BarcodeType BarcodeType { get; set; }
        public string Value { get; set; }
        public BarcodeRegion Region { get; set; }
        // ZXing returns only reads that passed their symbology's check.
        public double ReadingQuality { get { return 1; } }
        /// <summary>
        /// Confidence is fixed at 100 in this stub, whereas the SDK reports each read's own
        /// confidence, so the MinConfidence check in Search drops reads only when MinConfidence
        /// exceeds 100.
        /// </summary>
        public int Confidence { get { return 100; } }
    }

    public class ReaderSettings
    {
        public BarcodeType ScanBarcodeTypes = BarcodeType.None;
        public ScanDirection ScanDirection = ScanDirection.None;
        public bool SearchDistortedDataMatrixBarcodes = false;
        public bool SearchDistortedQRBarcodes = false;
        public int MinConfidence = 0;
        public int ExpectedBarcodes = 0;
        /// <summary>
        /// RecognitionTimeout is never read in this stub, while the SDK's reader stops a search
        /// when the timeout runs out.
        /// </summary>
        public int RecognitionTimeout = 0;
        public List<BarcodeSymbologySubset> ScanBarcodeSubsets = new List<BarcodeSymbologySubset>();
        public bool AutomaticRecognition = false;
    }

    public class BarcodeReader : IDisposable
    {
        public ReaderSettings Settings = new ReaderSettings();

        public IBarcodeInfo[] ReadBarcodes(Image image)
        {
            List<IBarcodeInfo> found = new List<IBarcodeInfo>();

            if (Settings.ScanDirection != ScanDirection.None)
            {
                using (Bitmap bitmap = new Bitmap(image))
                {
                    foreach (BarcodeSymbologySubset subset in Settings.ScanBarcodeSubsets)
                    {
                        Search(bitmap, subset.BaseType, subset.FullAscii, subset.Value, found);
                    }
                    Search(bitmap, Settings.ScanBarcodeTypes, false, null, found);
                }
            }

            if (Settings.ExpectedBarcodes > 0 && found.Count > Settings.ExpectedBarcodes)
            {
                found.RemoveRange(Settings.ExpectedBarcodes, found.Count - Settings.ExpectedBarcodes);
            }
            return found.ToArray();
        }

        void Search(Bitmap bitmap, BarcodeType types, bool fullAscii, Regex value, List<IBarcodeInfo> found)
        {
            List<BarcodeFormat> formats = new List<BarcodeFormat>();
            foreach (BarcodeType type in Enum.GetValues(typeof(BarcodeType)))
            {
                if (type != BarcodeType.None && (types & type) == type)
                {
                    formats.Add((BarcodeFormat)type);
                }
            }
            if (formats.Count == 0)
            {
                return;
            }

            // ZXing's TryHarder scans every row, not only the middle of the image, and also reads 1D barcodes turned by 90 degrees.
            ZXing.BarcodeReader zxing = new ZXing.BarcodeReader();
            zxing.Options.PossibleFormats = formats;
            zxing.Options.TryHarder = true;
            zxing.Options.UseCode39ExtendedMode = fullAscii;
            // Here directions only decide whether turned reads are kept, so LeftToRight and
            // RightToLeft act alike, unlike the SDK, which scans in each direction asked for.
            bool turnedToo = (Settings.ScanDirection & (ScanDirection.TopToBottom | ScanDirection.BottomToTop)) != 0
                || Settings.SearchDistortedDataMatrixBarcodes || Settings.SearchDistortedQRBarcodes;

            Result[] results = zxing.DecodeMultiple(bitmap) ?? new Result[0];
            foreach (Result result in results)
            {
                object orientation;
                bool turned = result.ResultMetadata != null
                    && result.ResultMetadata.TryGetValue(ResultMetadataType.ORIENTATION, out orientation) && (int)orientation % 180 != 0;
                if ((value != null && !value.IsMatch(result.Text)) || (turned && !turnedToo))
                {
                    continue;
                }

                float left = float.MaxValue, top = float.MaxValue, right = float.MinValue, bottom = float.MinValue;
                foreach (ResultPoint p in result.ResultPoints)
                {
                    left = Math.Min(left, p.X);
                    top = Math.Min(top, p.Y);
                    right = Math.Max(right, p.X);
                    bottom = Math.Max(bottom, p.Y);
                }

                BarcodeInfo info = new BarcodeInfo();
                info.BarcodeType = (BarcodeType)result.BarcodeFormat;
                info.Value = result.Text;
                info.Region = new BarcodeRegion();
                info.Region.Rectangle = Rectangle.FromLTRB((int)left, (int)top, (int)right, (int)bottom);

                bool dropped = info.Confidence < Settings.MinConfidence;
                foreach (IBarcodeInfo other in found)
                {
                    dropped |= other.BarcodeType == info.BarcodeType && other.Region.Rectangle == info.Region.Rectangle;
                }
                if (!dropped)
                {
                    found.Add(info);
                }
            }
        }

        public void Dispose()
        {
        }
    }
}
