/*
 * Builds test input. Page gives an 800 by 600 white bitmap, and Draw paints ZXing-encoded symbols
 * onto it and returns it for chaining. Png, Tiff and Pdf write pages to new temporary files and
 * return the paths that the reader tests open.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using BitMiracle.LibTiff.Classic;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Writer;
using ZXing;
using ZXing.Common;

namespace BceLib.Tests
{
    // Writes the pages and documents that the tests read.
    public static class Documents
    {
        // The start of a JPEG that says 16 by 16 pixels and holds no picture.
        static byte[] BrokenJpeg = { 0xFF, 0xD8, 0xFF, 0xC0, 0, 11, 8, 0, 16, 0, 16, 1, 1, 0x11, 0, 0xFF, 0xD9 };

        public static Bitmap Page()
        {
            Bitmap page = new Bitmap(800, 600);
            using (Graphics g = Graphics.FromImage(page))
            {
                // A new Bitmap starts transparent with zero colour values, which Tiff would read
                // as black through the red channel; clearing to white gives dark bars on a light
                // page.
                g.Clear(Color.White);
            }
            return page;
        }

        // Draws a barcode at (x, y); a turned one runs from top to bottom.
        public static Bitmap Draw(this Bitmap page, BarcodeFormat format, string text, int x, int y, bool turned = false)
        {
            bool square = format == BarcodeFormat.QR_CODE || format == BarcodeFormat.DATA_MATRIX;
            // Square symbols are asked for at 150 by 150 and linear ones at 300 by 80, so a QR
            // drawn at (20, 20) lies within 20 to 170 on both axes, as the TIFF test checks.
            BitMatrix matrix = new MultiFormatWriter().encode(text, format, square ? 150 : 300, square ? 150 : 80);
            for (int i = 0; i < matrix.Width; i++)
            {
                for (int j = 0; j < matrix.Height; j++)
                {
                    if (matrix[i, j])
                    {
                        // Only dark cells are painted, so light cells never erase what lies
                        // beneath; turning swaps the matrix axes, making a 300 by 80 linear code
                        // 80 wide and 300 tall.
                        page.SetPixel(turned ? x + j : x + i, turned ? y + i : y + j, Color.Black);
                    }
                }
            }
            return page;
        }

        public static string Png(Bitmap page)
        {
            string path = Path.GetTempFileName() + ".png";
            page.Save(path, ImageFormat.Png);
            return path;
        }

        public static string Tiff(params Bitmap[] pages)
        {
            string path = Path.GetTempFileName() + ".tif";
            // Each bitmap becomes one 8-bit grayscale frame held in a single strip; WriteDirectory
            // ends that frame so the next bitmap starts a new one.
            using (Tiff tiff = BitMiracle.LibTiff.Classic.Tiff.Open(path, "w"))
            {
                foreach (Bitmap page in pages)
                {
                    tiff.SetField(TiffTag.IMAGEWIDTH, page.Width);
                    tiff.SetField(TiffTag.IMAGELENGTH, page.Height);
                    tiff.SetField(TiffTag.BITSPERSAMPLE, 8);
                    tiff.SetField(TiffTag.SAMPLESPERPIXEL, 1);
                    tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.MINISBLACK);
                    tiff.SetField(TiffTag.ROWSPERSTRIP, page.Height);
                    byte[] row = new byte[page.Width];
                    for (int y = 0; y < page.Height; y++)
                    {
                        for (int x = 0; x < page.Width; x++)
                        {
                            // The pages hold only black and white, so the red channel alone gives
                            // the gray level, with MINISBLACK making 0 black.
                            row[x] = page.GetPixel(x, y).R;
                        }
                        tiff.WriteScanline(row, y);
                    }
                    tiff.WriteDirectory();
                }
            }
            return path;
        }

        // Each page of the PDF holds one image of a page; null stands for an image that cannot be decoded.
        public static string Pdf(params Bitmap[] pages)
        {
            PdfDocumentBuilder builder = new PdfDocumentBuilder();
            // Every image goes into the same 400 by 300 point box at the page's lower-left corner,
            // half its pixel size.
            PdfRectangle place = new PdfRectangle(0, 0, 400, 300);
            foreach (Bitmap page in pages)
            {
                PdfPageBuilder pdfPage = builder.AddPage(PageSize.A4);
                if (page == null)
                {
                    pdfPage.AddJpeg(BrokenJpeg, place);
                }
                else
                {
                    MemoryStream png = new MemoryStream();
                    page.Save(png, ImageFormat.Png);
                    pdfPage.AddPng(png.ToArray(), place);
                }
            }
            string path = Path.GetTempFileName() + ".pdf";
            File.WriteAllBytes(path, builder.Build());
            return path;
        }
    }
}
