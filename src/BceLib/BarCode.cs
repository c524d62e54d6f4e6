/*
 * One decoded barcode with its page, position, size and reading scores; the constructor cleans the
 * raw text and keeps it Base64-encoded.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace BceLib
{
    public class BarCode
    {
        public string Type = "";
        public string Content = "";
        public int Page = 0;
        public int PosX = 0;
        public int PosY = 0;
        public int Width = 0;
        public int Height = 0;
        public double Quality = 0;
        public double Confidence = 0;

        public BarCode(string type, string content)
        {
            Type = type;

            content = content.Replace("\0", Environment.NewLine);
            content = content.Replace("\u007f", "");

            // Removes one leading '.', CR or LF from each line, so the lines "A" and ".B" become
            // "A" and "B"; NUL was turned into a newline first, so text after a NUL starts a line
            // too.
            content = Regex.Replace(content, @"^[\.\r\n]", string.Empty, RegexOptions.Multiline);

            Content = Base64Text.EncryptedString(content);
        }
    }
}
