/*
 * Prints a PDF from the command line. When the first argument is "print", the second is parsed as
 * JSON into a Print request, and the file is loaded with PdfiumViewer and sent to the named
 * printer or the default one, in the requested orientation. PrinterOptions separately pairs a
 * printer's System.Drawing settings with the System.Printing capabilities of its queue.
 */
using System;
using Newtonsoft.Json;
using PdfiumViewer;
using System.Printing;
using System.Drawing.Printing;

namespace windows_printer
{
    public class Print
    {
        public string path { get; set; }
        public string print { get; set; }
        public string width { get; set; }
        public string height { get; set; }
        public bool langscape { get; set; }
        public Margin margin { get; set; }
    }
    public class Margin
    {
    }
    public class Methods
    {
        static void Main(string[] args)
        {
            // The argument count is checked first so args[1] is only read when it exists; any
            // other input skips printing.
            if (args.Length > 1 && args[0] == "print")
            {
                Print print = JsonConvert.DeserializeObject<Print>(args[1]);
                PrintPDF(print);
            }
            // Waits for Enter before exiting, whether or not anything was printed.
            Console.ReadLine();
        }
        public static PrinterSetting PrinterOptions(string printerName)
        {

            PrinterSettings printSettings = new PrinterSettings();
            printSettings.PrinterName = printerName;

            // An unknown printer name falls back to the default printer's settings, but the
            // capabilities below are still queried for the original name.
            if (!printSettings.IsValid)
            {
                printSettings = new PrinterSettings();
            }

            PrintCapabilities printCap = GetPrintQueue(printerName).GetPrintCapabilities();

            return new PrinterSetting
            {
                printSettings = printSettings,
                printCapabilities = printCap,
            };
        }
        private static PrintQueue GetPrintQueue(string printerName)
        {
            // A name like "\\srv\hp" is split at the slash after the server, giving server "\\srv"
            // and queue "hp".
            if (printerName.Substring(0, 2) == @"\\")
            {
                int nextSlash = printerName.IndexOf('\\', 2);
                // "\\srv" with no further slash falls through to a lookup on the local print
                // server.
                if (nextSlash > 0)
                {
                    string serverName = printerName.Substring(0, nextSlash);
                    string printQueueName = printerName.Substring(nextSlash + 1);
                    return new PrintServer(serverName).GetPrintQueue(printQueueName);
                }
            }
            return new PrintServer().GetPrintQueue(printerName);
        }
        private static bool PrintPDF(Print print)
        {
            var document = PdfDocument.Load(print.path);
            var printDoc = document.CreatePrintDocument();
            // With no printer name, the print document keeps its default printer.
            if (print.print != null)
            {
                printDoc.PrinterSettings.PrinterName = print.print;
            }
            printDoc.DefaultPageSettings.Landscape = print.langscape;
            printDoc.Print();
            return true;
        }
    }
    public struct PrinterSetting
    {
        public System.Drawing.Printing.PrinterSettings printSettings;
        public System.Printing.PrintCapabilities printCapabilities;
    }
    public struct Settings
    {
        public bool Collate;
        public string Duplex;
        public int FromPage;
        public int ToPage;
        public bool Color;
        public bool Landscape;
        public string PaperSize;
    }
}
