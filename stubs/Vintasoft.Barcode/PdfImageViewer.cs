// Stand-in for the Vintasoft Barcode SDK's PDF image viewer: reads the images of a PDF through PdfPig.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;

namespace Vintasoft.Barcode
{
    public class PdfImageViewer : IDisposable
    {
        PdfDocument document;
        int imagesPage = -1;
        List<IPdfImage> images;

        public PdfImageViewer(string path)
        {
            document = PdfDocument.Open(path);
        }

        public int PageCount
        {
            get { return document.NumberOfPages; }
        }

        // The images of the page last asked for.
        List<IPdfImage> Images(int pageIndex)
        {
            if (pageIndex != imagesPage)
            {
                images = document.GetPage(pageIndex + 1).GetImages().ToList();
                imagesPage = pageIndex;
            }
            return images;
        }

        // An image's name is its place on its page.
        public string[] GetImageNames(int pageIndex)
        {
            string[] names = new string[Images(pageIndex).Count];
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = i.ToString();
            }
            return names;
        }

        public Image GetImage(int pageIndex, string name)
        {
            IPdfImage image = Images(pageIndex)[int.Parse(name)];
            byte[] bytes;
            if (!image.TryGetPng(out bytes))
            {
                bytes = image.RawBytes.ToArray();
            }
            return Image.FromStream(new MemoryStream(bytes));
        }

        public void Dispose()
        {
            document.Dispose();
        }
    }
}
