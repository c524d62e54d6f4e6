/*
 * Tests the small BceLib helpers: how a BarCode cleans and encodes its content, the lists of type
 * and direction names, and the format of LOG lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace BceLib.Tests
{
    public class BarCodeTests
    {
        [Fact]
        public void CleansTheContentAndEncodesItAsBase64()
        {
            string content = "a" + Environment.NewLine + "bc\nd€";
            BarCode bc = new BarCode("QR", "a\0.b\u007fc\n.d€");

            Assert.Equal(Base64Text.EncryptedString(content), bc.Content);
            Assert.Equal(content, Base64Text.DecryptedString(bc.Content));
        }

        [Fact]
        public void ListsTheBarcodeTypes()
        {
            List<string> types = BceOptions.KnownBarcodeTypes();
            Assert.Contains("QR", types);
            Assert.Contains("Code39", types);
            Assert.Contains("DataMatrix", types);
        }

        [Fact]
        public void ListsTheScanDirections()
        {
            // Assert.Equal compares order as well, so None must come first and the rest in this
            // order.
            Assert.Equal(new List<string> { "None", "LeftToRight", "RightToLeft", "TopToBottom", "BottomToTop" }, BceOptions.ScanDirections());
        }

        [Fact]
        public void LogsATimestampedLine()
        {
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            LOG.Log("hello");
            // (?m) lets ^ and $ match at each line, and \r? admits Windows line ends after the
            // message.
            Assert.Matches(@"(?m)^\[\d\d\.\d\d \d\d:\d\d:\d\d\.\d{3}\] hello\r?$", output.ToString());
        }
    }
}
