/*
 * Runs the PDF, barcode and Datamax label helpers end to end. Error PDFs are created, joined and
 * read back with PDFsharp. A Code 128 image is decoded back with ZXing. Label strings built from a
 * DataRow are searched for exact printer command fragments. Each label test builds its own row
 * through LabelRow.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using Infrastructure.BarcodeLib;
using Infrastructure.PDF;
using Infrastructure.Printing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Snippets.Font;
using Xunit;
using ZXing;

namespace Tests.Infrastructure
{
    public class DocumentTests
    {
        /// <summary>
        /// Runs once before any test in the class, so every PDF created here can resolve a font.
        /// </summary>
        static DocumentTests()
        {
            // Linux has no fonts that PDFsharp finds by itself; a host on Linux sets this.
            GlobalFontSettings.FallbackFontResolver = new FailsafeFontResolver();
        }

        [Fact]
        public void ErrorPagesJoinIntoOneDocumentAndUnreadableInputIsNamed()
        {
            byte[] error = PdfHelper.GetPDFError("Label printer offline");

            // Each error PDF has one page, and Join keeps both documents, so the result must have
            // two pages.
            byte[] joined = PdfHelper.Join(error, PdfHelper.GetPDFError("Retry later"));

            Assert.Equal(2, PdfReader.Open(new MemoryStream(joined), PdfDocumentOpenMode.Import).PageCount);
            // Only the second input is broken, yet the whole join fails rather than skipping it.
            var unreadable = Assert.Throws<InvalidDataException>(() => PdfHelper.Join(error, new byte[] { 1, 2, 3 }));
            Assert.Contains("[From]", unreadable.Message);
        }

        [Fact]
        public void BarcodeImageReadsBackAsItsValue()
        {
            // The image comes out at the requested 300-pixel width, and decoding returns exactly
            // the given text.
            byte[] image = BarcodeZxing.GetBarcodeImage("JOB-123-1", BarcodeZxing.BarcodeTypes.CODE_128, 300, 80);

            using (var bitmap = new Bitmap(new MemoryStream(image)))
            {
                Assert.Equal(300, bitmap.Width);
                Assert.Equal("JOB-123-1", new BarcodeReader().Decode(bitmap).Text);
            }
            // EAN-13 carries digits only; for letters the helper returns null instead of throwing.
            Assert.Null(BarcodeZxing.GetBarcodeImage("not digits", BarcodeZxing.BarcodeTypes.EAN_13, 300, 80));
        }

        /// <summary>
        /// Builds a new one-row table on each call, so no test can change another test's row. It
        /// has 21 string columns, and the values match the space-separated names by position: Cubic
        /// is "0.125", Weight "12", ConIDPartNumber "1", TotalParts "2".
        /// </summary>
        private static DataRow LabelRow()
        {
            var table = new DataTable();
            foreach (string column in ("LabelBarcodeCR CoCode CompanyName Contact Address1 Address2 Address3 Address4 Address5 ItemDescription DeliveryNotes " +
                                       "ConIDPartNumber TotalParts DestinationCode FlagTwoDay ServiceCode Cubic Weight CustProductCat LabelHumanCR SignatureIndicator").Split(' '))
                table.Columns.Add(column);
            return table.Rows.Add("C1234", "A", "Acme Ltd", "Jo", "1 Quay St", "", "", "Auckland", "1010", "Pallet", "Call first",
                                  "1", "2", "AKL", "True", "Z1", "0.125", "12", "GEN", "C-1234", "0");
        }

        [Fact]
        public void DatamaxLabelsCarryTheRowAndTheSettings()
        {
            DataRow row = LabelRow();
            var generator = new DatamaxLabelGenerator();

            // Both writers get the same arguments except the third-from-last flag, true for DMAX1
            // and false for DMAX6.
            string dmax1 = generator.WriteDMAX1(row, "CN-1", "25", "4", "10", "20", "12", "Carrier", "Customer", "555", null, false, true, false);
            string dmax6 = generator.WriteDMAX6(row, "CN-1", "25", "4", "10", "20", "12", "Carrier", "Customer", "555", null, false, false, false);

            Assert.Contains("\u0002Kf0025", dmax1);
            Assert.Contains("491100400500130Acme Ltd", dmax1);
            // The row's Cubic and Weight are joined into one text: 0.125 and 12 give 'Cubic =
            // 0.125 m3 - 12 Kg'.
            Assert.Contains("491100207600520Cubic = 0.125 m3 - 12 Kg", dmax1);
            // '1 of 2' comes from ConIDPartNumber 1 and TotalParts 2.
            Assert.Contains("492200209000330" + "1 of 2", dmax1);
            Assert.Contains("4922A3602200500 AKL ", dmax1);
            // Splitting on Environment.NewLine means the generator must end lines with it; exactly
            // two lines consist of 'E' alone.
            Assert.Equal(2, dmax1.Split(new[] { Environment.NewLine }, StringSplitOptions.None).Count(line => line == "E"));
            // DMAX6 must end with a bare 'E' line and then an STX 'zC' line, each followed by
            // Environment.NewLine.
            Assert.EndsWith("E" + Environment.NewLine + "\u0002zC" + Environment.NewLine, dmax6);
        }

        [Fact]
        public void DatamaxTextFieldsStartAtTheirFirstCharacter()
        {
            var generator = new DatamaxLabelGenerator();
            foreach (string label in new[] { generator.WriteDMAX1(LabelRow(), "CN-1", "25", "4", "10", "20", "12", "Carrier", "Customer", "555", null, false, true, false),
                                             generator.WriteDMAX6(LabelRow(), "CN-1", "25", "4", "10", "20", "12", "Carrier", "Customer", "555", null, false, true, false) })
            {
                Assert.Contains("491100100500455Call first", label);
                Assert.Contains("0990Acme Ltd ", label);
                Assert.Contains("494300209000428AKL", label);
                Assert.Contains("4922A3602200500 AKL ", label);
            }
        }

        [Fact]
        public void DatamaxSendsNoGraphicUploadWithoutItsData()
        {
            // With the eleventh argument null, the label must not contain the STX 'ICP' sequence
            // at all.
            string dmax6 = new DatamaxLabelGenerator().WriteDMAX6(LabelRow(), "CN-1", "25", "4", "10", "20", "12", "Carrier", "Customer", "555", null, false, true, false);

            Assert.DoesNotContain("\u0002ICP", dmax6);
        }
    }
}
