/*
 * Reads barcodes from a raster image file or from the images embedded in a PDF with the Vintasoft
 * reader, and returns them as BarCode objects. Both read methods first call Reg, then configure a
 * BarcodeReader from a ReadSettings: type and direction names are OR-ed into flag settings, the
 * distortion and confidence options are copied, and ExpectedBarcodes is set unless it is -1. Pages
 * are chosen by the 1-based ReadSettings.Pages list, while each result records a 0-based page
 * index.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using Vintasoft.Barcode;
using Vintasoft.Barcode.SymbologySubsets;

namespace BceLib
{
    public class BceReader
    {
        /// <summary>
        /// Registers the reader with the library, choosing the server registration when
        /// BarcodeGlobalSettings.ServerName is set and the desktop one otherwise. Any exception is
        /// only written to the console, so callers go on to read whether or not registration
        /// worked.
        /// </summary>
        public static void Reg()
        {
            try
            {
                if (BarcodeGlobalSettings.ServerName == null)
                {
                    BarcodeGlobalSettings.RegisterBarcodeReader("Example Licensee",
                    "licensee@mail.example",
                    "YOUR_DESKTOP_REGISTRATION_CODE");
                }
                else
                {
                    BarcodeGlobalSettings.RegisterBarcodeReader("Example Licensee (Servers)",
                    "licensee@mail.example",
                    "YOUR_SERVER_REGISTRATION_CODE");
                }
                
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Decodes every frame of the image at DocumentPath, such as each page of a multi-page
        /// TIFF, whose 1-based number is in Pages, or all frames when Pages is empty.
        /// </summary>
        public static List<BarCode> ReadBcFromDocument(ReadSettings readSettings)
        {
            Reg();

            List<BarCode> returnBcList = new List<BarCode>();

            using (System.Drawing.Image img = System.Drawing.Image.FromFile(readSettings.DocumentPath))
            {
                // Frames are counted and selected along the image's first frame dimension only.
                FrameDimension dimension = new FrameDimension(img.FrameDimensionsList[0]);
                int frameCount = img.GetFrameCount(dimension);
           
                using (BarcodeReader reader = new BarcodeReader())
                {
                    #region Configure decoding settings

                    // Each name is OR-ed into the reader's starting ScanBarcodeTypes. Enum.Parse
                    // throws ArgumentException for a name that is not a BarcodeType member, which
                    // aborts the whole read. An empty list leaves the reader's default unchanged.
                    foreach (string s in readSettings.SearchBcTypes)
                    {
                        reader.Settings.ScanBarcodeTypes |= (BarcodeType)Enum.Parse(typeof(BarcodeType), s);
                    }


                   
                    // Directions are combined the same way as the types, so names from
                    // BceOptions.ScanDirections are accepted.
                    foreach (string s in readSettings.SearchBcDirections)
                    {
                        reader.Settings.ScanDirection |= (ScanDirection)Enum.Parse(typeof(ScanDirection), s);
                    }


                    reader.Settings.SearchDistortedDataMatrixBarcodes = readSettings.SearchDistortedDataMatrixBarcodes;
                    reader.Settings.SearchDistortedQRBarcodes = readSettings.SearchDistortedQRBarcodes;
                    
                    reader.Settings.MinConfidence = readSettings.MinConfidence;

                    // -1 leaves the reader's own ExpectedBarcodes value untouched.
                    if (readSettings.ExpectedBarcodes != -1)
                    {
                        reader.Settings.ExpectedBarcodes = readSettings.ExpectedBarcodes;
                    }

                    // This timeout, the two symbology subsets and automatic recognition are set
                    // only for image documents, not in ReadBcFromPdf.
                    reader.Settings.RecognitionTimeout = 15000;



                    reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.Code39Extended);
                    reader.Settings.ScanBarcodeSubsets.Add(BarcodeSymbologySubsets.SSCC18);

                    reader.Settings.AutomaticRecognition = true;


                    #endregion



                    // Pages holds 1-based numbers while i is 0-based: with Pages = {2, 3}, only
                    // frames i = 1 and i = 2 are decoded, and a number past the frame count never
                    // matches.
                    for (int i = 0; i < frameCount; i++)
                    {
                        //+ check if page in pagelist
                        if ((readSettings.Pages.Count == 0)
                                || readSettings.Pages.Contains(i + 1))
                        {
                            //Select the active frame.
                            img.SelectActiveFrame(dimension, i);

                            // read barcodes from image
                            IBarcodeInfo[] barcodes = reader.ReadBarcodes(img);

                            //if found barcodes
                            if (barcodes.Length != 0)
                            {
                                for (int j = 0; j < barcodes.Length; j++)
                                {
                                    IBarcodeInfo barcodeInfo = barcodes[j];

                                    // The BarCode constructor cleans the decoded value and stores
                                    // it Base64-encoded, so Content must be read back with
                                    // Base64Text.DecryptedString.
                                    BarCode bc = new BarCode(barcodeInfo.BarcodeType.ToString(), barcodeInfo.Value);
                                    bc.PosX = barcodeInfo.Region.Rectangle.X;
                                    bc.PosY = barcodeInfo.Region.Rectangle.Y;

                                    bc.Width = barcodeInfo.Region.Rectangle.Width;
                                    bc.Height = barcodeInfo.Region.Rectangle.Height;

                                    bc.Quality = barcodeInfo.ReadingQuality;
                                    bc.Confidence = barcodeInfo.Confidence;

                                    // Page is stored 0-based, so a barcode on the page requested
                                    // as 2 gets Page = 1.
                                    bc.Page = i;

                                    returnBcList.Add(bc);
                                } // for j
                            } // if barcodes > 0
                        } // if readPage
                    } // for i or pages 

                } // using
            } // using

            return returnBcList;
        }


        /// <summary>
        /// Decodes only the images embedded in each PDF page, not a rendering of the page. Page
        /// filtering and the 0-based Page value work the same as in ReadBcFromDocument.
        /// </summary>
        public static List<BarCode> ReadBcFromPdf(ReadSettings readSettings)
        {
            Reg();

            List<BarCode> returnBcList = new List<BarCode>();

            // create the PDF Image Viewer
            using (PdfImageViewer imageViewer = new PdfImageViewer(readSettings.DocumentPath))
            {
                using (BarcodeReader reader = new BarcodeReader())
                {
                    #region Configure decoding settings

                    foreach(string s in readSettings.SearchBcTypes)
                    {
                        reader.Settings.ScanBarcodeTypes |= (BarcodeType)Enum.Parse(typeof(BarcodeType), s);
                    }

                    foreach (string s in readSettings.SearchBcDirections)
                    {
                        reader.Settings.ScanDirection |= (ScanDirection)Enum.Parse(typeof(ScanDirection), s);
                    }

                    reader.Settings.SearchDistortedDataMatrixBarcodes = readSettings.SearchDistortedDataMatrixBarcodes;
                    reader.Settings.SearchDistortedQRBarcodes = readSettings.SearchDistortedQRBarcodes;
                    
                    reader.Settings.MinConfidence = readSettings.MinConfidence;

                    if (readSettings.ExpectedBarcodes != -1)
                    {
                        reader.Settings.ExpectedBarcodes = readSettings.ExpectedBarcodes;
                    }

                    #endregion

                    // process all PDF pages
                    for (int i = 0; i < imageViewer.PageCount; i++)
                    {
                        //+ check if page in pagelist
                        if ((readSettings.Pages.Count == 0)
                                    || readSettings.Pages.Contains(i + 1))
                        {
                            // A page with no embedded images yields no names and adds nothing.
                            string[] imageNames = imageViewer.GetImageNames(i);

                            for (int j = 0; j < imageNames.Length; j++)
                            {
                                Console.WriteLine(String.Format("Page {0}, image {1}: ", i, imageNames[j]));

                                System.Drawing.Image image;
                                // An image that cannot be extracted is reported on the console and
                                // skipped, so one bad image does not end the scan.
                                try
                                {
                                    image = imageViewer.GetImage(i, imageNames[j]);
                                }
                                catch (Exception e)
                                {

                                    Console.WriteLine(e.Message);
                                    continue;
                                }

                                // read barcodes from the image
                                IBarcodeInfo[] barcodes = reader.ReadBarcodes(image);



                                // Each extracted image is disposed right after decoding; the code
                                // below uses only the barcodes array.
                                image.Dispose();

                                if (barcodes.Length == 0)
                                    Console.WriteLine("No barcodes found.");
                                else
                                {
                                    // Barcodes from all images on one page share the same Page
                                    // index; which image they came from is not recorded.
                                    for (int k = 0; k < barcodes.Length; k++)
                                    {
                                        IBarcodeInfo barcodeInfo = barcodes[k];

                                        BarCode bc = new BarCode(barcodeInfo.BarcodeType.ToString(), barcodeInfo.Value);
                                        bc.PosX = barcodeInfo.Region.Rectangle.X;
                                        bc.PosY = barcodeInfo.Region.Rectangle.Y;

                                        bc.Width = barcodeInfo.Region.Rectangle.Width;
                                        bc.Height = barcodeInfo.Region.Rectangle.Height;

                                        bc.Quality = barcodeInfo.ReadingQuality;
                                        bc.Confidence = barcodeInfo.Confidence;

                                        bc.Page = i;

                                        returnBcList.Add(bc);
                                    } // for 
                                } // if barcodes !0
                            } // for j
                        } // if load page
                    } // for i
                } // using
            } // using PDF-Viewer

            return returnBcList;
        } // func
    } // end public
}
