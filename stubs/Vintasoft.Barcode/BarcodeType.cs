// Stand-in for the Vintasoft Barcode SDK: the symbologies that ZXing.Net reads and checks, with ZXing's own values.
using System;
using ZXing;

namespace Vintasoft.Barcode
{
    [Flags]
    public enum BarcodeType
    {
        None = 0,
        Aztec = BarcodeFormat.AZTEC,
        Codabar = BarcodeFormat.CODABAR,
        Code39 = BarcodeFormat.CODE_39,
        Code93 = BarcodeFormat.CODE_93,
        Code128 = BarcodeFormat.CODE_128,
        DataMatrix = BarcodeFormat.DATA_MATRIX,
        EAN8 = BarcodeFormat.EAN_8,
        EAN13 = BarcodeFormat.EAN_13,
        Interleaved2of5 = BarcodeFormat.ITF,
        MaxiCode = BarcodeFormat.MAXICODE,
        PDF417 = BarcodeFormat.PDF_417,
        QR = BarcodeFormat.QR_CODE,
        RSS14 = BarcodeFormat.RSS_14,
        RSSExpanded = BarcodeFormat.RSS_EXPANDED,
        UPCA = BarcodeFormat.UPC_A,
        UPCE = BarcodeFormat.UPC_E,
        MSI = BarcodeFormat.MSI,
        IntelligentMail = BarcodeFormat.IMB
    }

    [Flags]
    public enum ScanDirection
    {
        None = 0,
        LeftToRight = 1,
        RightToLeft = 2,
        TopToBottom = 4,
        BottomToTop = 8
    }
}
