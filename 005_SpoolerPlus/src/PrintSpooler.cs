/*
 * Prints one image per call to a named Windows printer through System.Drawing printing. The
 * constructor checks the printer name once. SpoolImage converts the bytes to an Image, stores it
 * in _currentImage and runs PrintDocument.Print, which raises PrintImage to rotate and draw that
 * image before SpoolImage disposes it. Because _currentImage is shared between the two methods,
 * calls must not overlap.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
namespace SpoolerPlus
{
    using System.Drawing;
    using System.Drawing.Printing;
    using NLog;

    class PrintSpooler
    {
        private Logger _currentClassLogger = LogManager.GetCurrentClassLogger();

        int _printX;
        int _printY;
        int _printWidth;
        int _printHeight;
        string _rotation;
        string _printerName;
        Image _currentImage;
        CrossThreadMessagePoster _UIMessenger;

        public PrintSpooler(string printerName, int printX, int printY, int printWidth, int printHeight, string rotation, CrossThreadMessagePoster UIMessenger)
        {
            _printerName = printerName;
            _printX = printX;
            _printY = printY;
            _printWidth = printWidth;
            _printHeight = printHeight;
            _rotation = rotation;
            _UIMessenger = UIMessenger;

            PrinterSettings ps = new PrinterSettings() { PrinterName = printerName };

           
            // IsValid is false when no installed printer has this name, so a bad PrinterName
            // setting fails at construction rather than at the first label.
            if (!ps.IsValid)
            {
                throw new InvalidOperationException("Printer [" + printerName + "] did not resolve to a valid printer.");
            }
        }
        /// <summary>
        /// Handles the PrintPage event for the single page. Any rotation string other than 90C
        /// (clockwise) or 90AC (anticlockwise) leaves the image as received. The image is scaled
        /// into the rectangle at _printX, _printY, _printWidth wide and _printHeight high, in the
        /// page's units.
        /// </summary>
        private void PrintImage(object o, PrintPageEventArgs e)
        {
            // Handle Rotation
            switch (_rotation.ToUpper())
            {
                case "90C":
                    _currentImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    break;
                case "90AC":
                    _currentImage.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    break;
                default:
                    break;
            }

            // Send to Print Spooler
            e.Graphics.DrawImage(_currentImage, _printX, _printY, _printWidth, _printHeight);


            _currentClassLogger.Log(LogLevel.Info, "Image passed to printer");
        }
        public void SpoolImage(byte[] image, string documentName)
        {
            PrintDocument pd = new PrintDocument();

            // Set the printer name
            pd.PrinterSettings.PrinterName = _printerName;

            
            // Create image object
            _currentImage = (Image)new ImageConverter().ConvertFrom(image);

            pd.PrintPage += PrintImage;
            string LogMessage = "Spooling [" + documentName + "] to printer [" + _printerName + "]";
            _currentClassLogger.Log(LogLevel.Info, LogMessage);
            _UIMessenger.Post(CrossThreadMessageType.Info, LogMessage);
            pd.Print();
            pd.Dispose();
            _currentImage.Dispose();

        }
    }
}
