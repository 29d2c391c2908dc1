/*
 * Produces PDF files as byte arrays with PDFsharp: a one-page A5 document carrying an error text,
 * and the merge of two existing PDFs. Both build a PdfDocument in memory, save it into a
 * MemoryStream and return its contents, so no file is written.
 */
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using System;
using System.IO;
using System.Linq;

namespace Infrastructure.PDF
{
    public static class PdfHelper
    {

        public static byte[] GetPDFError(string text)
        {
            PdfDocument document = new PdfDocument();
            PdfPage page = document.AddPage();
            var size = PageSizeConverter.ToSize(PdfSharp.PageSize.A5);
            page.Orientation = PdfSharp.PageOrientation.Portrait;
            page.Width = size.Width;
            page.Height = size.Height;
            page.Orientation = PdfSharp.PageOrientation.Landscape;
            XGraphics gfx = XGraphics.FromPdfPage(page);
            XTextFormatter tf = new XTextFormatter(gfx);
            XFont font = new XFont("Verdana", 20, XFontStyleEx.Bold);
            // XTextFormatter wraps the text inside a rectangle that covers the whole page,
            // starting from its top-left corner.
            tf.DrawString(text, font, XBrushes.Black, new XRect(0, 0, page.Width, page.Height));
            byte[] bytes;
            using (var stream = new MemoryStream())
            {

                // The true argument makes Save close the stream; MemoryStream.ToArray still
                // returns the written bytes after the stream is closed.
                document.Save(stream, true);
                bytes = stream.ToArray();
            }
            return bytes;
        }

        /// <summary>
        /// Appends every page of from after the pages of to and returns the combined document; to
        /// is opened for modification and from for import, the mode PDFsharp needs for pages copied
        /// into another document. Bytes that do not open as a PDF raise InvalidDataException naming
        /// "To" or "From", with the reader's exception as the inner exception.
        /// </summary>
        public static byte[] Join(byte[] to, byte[] from)
        {
            var toStream = new System.IO.MemoryStream(to);
            var fromStream = new System.IO.MemoryStream(from);
            string readErrorFormat = "Failed to read [{0}] array please make sure that provided parameter is a valid PDF file!";
            PdfDocument outputDocument, inputDocument;

            try
            {
                outputDocument = PdfReader.Open(toStream, PdfDocumentOpenMode.Modify);
            }
            catch (Exception ex)
            {
                throw new InvalidDataException(string.Format(readErrorFormat, "To"), ex);
            }

            try
            {
                inputDocument = PdfReader.Open(fromStream, PdfDocumentOpenMode.Import);
            }
            catch (Exception ex)
            {
                throw new InvalidDataException(string.Format(readErrorFormat, "From"), ex);

            }



            for (int i = 0; i < inputDocument.PageCount; i++)
            {
                outputDocument.AddPage(inputDocument.Pages[i]);
            }
            byte[] bytes;
            using (var stream = new MemoryStream())
            {
                outputDocument.Save(stream, true);
                bytes = stream.ToArray();
            }
            return bytes;
        }
    }
}
