/*
 * Options for one BceReader read, copied into the barcode reader's settings.
 */
using System.Collections.Generic;

namespace BceLib
{
    public class ReadSettings
    {
        public ReadSettings()
        {
        }


        public string DocumentPath = "";
        public string DocumentType = "auto";

        public List<string> SearchBcTypes = new List<string>();
        public List<string> SearchBcDirections = new List<string>();

        /// <summary>
        /// 1-based page numbers to read; an empty list means every page.
        /// </summary>
        public List<int> Pages = new List<int>();

        public bool SearchDistortedDataMatrixBarcodes = false;
        public bool SearchDistortedQRBarcodes = false;
        public int MinConfidence = 1;
        /// <summary>
        /// -1 keeps the reader's own default.
        /// </summary>
        public int ExpectedBarcodes = -1;
    }
}
