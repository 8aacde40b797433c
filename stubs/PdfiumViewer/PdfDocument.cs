// Stand-in for PdfiumViewer: only what PrintPDF calls, the PDF work handed to Docnet.Core.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using Docnet.Core;
using Docnet.Core.Models;
using Docnet.Core.Readers;

namespace PdfiumViewer
{
    /// <summary>
    /// Prints a PDF through Docnet.Core as bitmaps fitted to the margins.
    /// </summary>
    public class PdfDocument
    {
        private readonly IDocReader reader;

        private PdfDocument(IDocReader reader)
        {
            this.reader = reader;
        }

        public static PdfDocument Load(string path)
        {
            return new PdfDocument(DocLib.Instance.GetDocReader(path, new PageDimensions(4)));
        }

        public PrintDocument CreatePrintDocument()
        {
            var printDocument = new PrintDocument();
            int page = 0;
            // Prints from the first page to the last, ignoring the printer settings' page range,
            // which PdfiumViewer honors.
            printDocument.PrintPage += (sender, e) =>
            {
                using (var pageReader = reader.GetPageReader(page++))
                using (var image = new Bitmap(pageReader.GetPageWidth(), pageReader.GetPageHeight(), PixelFormat.Format32bppArgb))
                {
                    var bytes = pageReader.GetImage();
                    var bits = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.WriteOnly, image.PixelFormat);
                    Marshal.Copy(bytes, 0, bits.Scan0, bytes.Length);
                    image.UnlockBits(bits);
                    var bounds = e.MarginBounds;
                    float fit = Math.Min(bounds.Width / (float)image.Width, bounds.Height / (float)image.Height);
                    e.Graphics.DrawImage(image, bounds.X, bounds.Y, image.Width * fit, image.Height * fit);
                }
                e.HasMorePages = page < reader.GetPageCount();
            };
            return printDocument;
        }
    }
}
