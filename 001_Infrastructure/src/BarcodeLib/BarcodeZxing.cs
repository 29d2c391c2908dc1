/*
 * Turns a text value into barcode image bytes with the ZXing library. GetBarcodeImage maps the
 * local BarcodeTypes value to a ZXing format, renders a bitmap with no text under the bars, and
 * passes it to ImageToByte for conversion. Any exception along that path, such as an unmapped type
 * or content the chosen format rejects, is swallowed and returned as null, so callers must check
 * for null.
 */
using System;
using System.Drawing;
using ZXing;
using ZXing.Rendering;


namespace Infrastructure.BarcodeLib
{
    /// <summary>
    /// Barcode creating class using ZXing API
    /// </summary>
    public class BarcodeZxing
    {
        /// <summary>
        /// Get Barcode Image in Byte[] format (Assing byte[] to Image control DataBinding)
        /// </summary>
        /// <param name="value">Value to barcode image</param>
        /// <param name="type">Barcode Type</param>
        /// <param name="widthInPx">Image width in pixels</param>
        /// <param name="heightInPx">Image height in pixels</param>
        /// <returns></returns>
        public static byte[] GetBarcodeImage(string value, BarcodeTypes type, int widthInPx, int heightInPx)
        {
            // Format mapping, encoding and conversion all sit in this one try, so an exception
            // from any of them ends the same way.
            try
            {
                var writer = new BarcodeWriter();
                writer.Format = GetBarcodeFormat(type);
                // PureBarcode set to true leaves out the human-readable text; width and height are
                // in pixels.
                var options = new ZXing.Common.EncodingOptions { Height = heightInPx, Width = widthInPx,PureBarcode = true };
                writer.Options = options;
                Type imageRendererType = typeof(BitmapRenderer);
                // Creating BitmapRenderer through Activator uses its parameterless constructor and
                // gives the same result as new BitmapRenderer().
                writer.Renderer = (IBarcodeRenderer<Bitmap>)Activator.CreateInstance(imageRendererType);
                // The bytes are taken inside the using block, before the bitmap is disposed.
                using (var bitmap = writer.Write(value))
                {
                    return ImageToByte(bitmap);
                }
            }
            catch
            {
                // The cause of the failure is discarded; only null reaches the caller.
                return null;
            }
        }



        /// <summary>
        /// Get ZXing Barcode Format
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static BarcodeFormat GetBarcodeFormat(BarcodeTypes type)
        {
            // Each BarcodeTypes member has a case of the same name, so the mapping is one to one;
            // a new enum member added without a case falls through to default.
            switch (type)
            {
                case BarcodeTypes.All_1D:
                    return BarcodeFormat.All_1D;
                case BarcodeTypes.AZTEC:
                    return BarcodeFormat.AZTEC;
                case BarcodeTypes.CODABAR:
                    return BarcodeFormat.CODABAR;
                case BarcodeTypes.CODE_39:
                    return BarcodeFormat.CODE_39;
                case BarcodeTypes.CODE_93:
                    return BarcodeFormat.CODE_93;
                case BarcodeTypes.CODE_128:
                    return BarcodeFormat.CODE_128;
                case BarcodeTypes.DATA_MATRIX:
                    return BarcodeFormat.DATA_MATRIX;
                case BarcodeTypes.EAN_8:
                    return BarcodeFormat.EAN_8;
                case BarcodeTypes.EAN_13:
                    return BarcodeFormat.EAN_13;
                case BarcodeTypes.ITF:
                    return BarcodeFormat.ITF;
                case BarcodeTypes.MAXICODE:
                    return BarcodeFormat.MAXICODE;
                case BarcodeTypes.PDF_417:
                    return BarcodeFormat.PDF_417;
                case BarcodeTypes.QR_CODE:
                    return BarcodeFormat.QR_CODE;
                case BarcodeTypes.RSS_14:
                    return BarcodeFormat.RSS_14;
                case BarcodeTypes.RSS_EXPANDED:
                    return BarcodeFormat.RSS_EXPANDED;
                case BarcodeTypes.UPC_A:
                    return BarcodeFormat.UPC_A;
                case BarcodeTypes.UPC_E:
                    return BarcodeFormat.UPC_E;
                case BarcodeTypes.UPC_EAN_EXTENSION:
                    return BarcodeFormat.UPC_EAN_EXTENSION;
                case BarcodeTypes.MSI:
                    return BarcodeFormat.MSI;
                case BarcodeTypes.PLESSEY:
                    return BarcodeFormat.PLESSEY;
                default:
                    // Reached only by an unmapped or out-of-range value such as (BarcodeTypes)99;
                    // GetBarcodeImage turns this into null.
                    throw new Exception("Barcode Formate not found.");
            }
        }

        /// <summary>
        /// Convert image to byte
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        private static byte[] ImageToByte(Image img)
        {
            var converter = new ImageConverter();
            // Copies the image into a new byte array, so the result stays usable after the caller
            // disposes the bitmap.
            return (byte[])converter.ConvertTo(img, typeof(byte[]));
        }

        /// <summary>
        /// Barcode Types
        /// </summary>
        public enum BarcodeTypes
        {
            /// <summary>
            /// The names mirror ZXing's BarcodeFormat members; the mapping goes through the switch,
            /// not through matching numbers.
            /// </summary>
            All_1D,
            AZTEC,
            CODABAR,
            CODE_39,
            CODE_93,
            CODE_128,
            DATA_MATRIX,
            EAN_8,
            EAN_13,
            ITF,
            MAXICODE,
            PDF_417,
            QR_CODE,
            RSS_14,
            RSS_EXPANDED,
            UPC_A,
            UPC_E,
            UPC_EAN_EXTENSION,
            MSI,
            PLESSEY
        }
    }
}
