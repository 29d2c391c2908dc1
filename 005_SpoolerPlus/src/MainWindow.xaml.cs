using System;
using System.Configuration;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using NLog;

namespace SpoolerPlus
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private Logger _currentClassLogger = LogManager.GetCurrentClassLogger();

        private CancellationTokenSource _cancelTokenSrc = new CancellationTokenSource();

        CrossThreadMessagePoster _UIMessenger;
        /// <summary>
        /// The number of lines the info box keeps; older lines are trimmed from the top.
        /// </summary>
        int _maxUIInfoRows;


        public MainWindow()
        {
            try
            {
                _currentClassLogger.Log(LogLevel.Info, "--------------------------------");
                _currentClassLogger.Log(LogLevel.Info, "SpoolerPlus Starting");
                InitializeComponent();

                // Set the title
                this.Title = "SpoolerPlus " + Assembly.GetExecutingAssembly().GetName().Version.ToString();

                // Get the AppSetting for UI Rows
                string UIRows = ConfigurationManager.AppSettings[(ConfigKey.UIInfoRows).ToString()];
                // Default is 20 rows
                _maxUIInfoRows = (UIRows == null) ? 20 : Convert.ToInt32(UIRows);

                // Built on the UI thread so that the captured context sends messages back to the
                // window.
                _UIMessenger = new CrossThreadMessagePoster(SynchronizationContext.Current, UIMessageReceiver);

                // Set off the main service bus processor and hand it the cancellation token
                _currentClassLogger.Log(LogLevel.Info, "Starting Processing Task");

                // The loop runs off the UI thread, and its task is discarded. Errors inside it are
                // reported only through the messenger.
                _ = Task.Run(() => Processor.SpoolerPlusAsync(_cancelTokenSrc.Token, _UIMessenger), _cancelTokenSrc.Token);
            }
            catch (Exception ex)
            {
                _currentClassLogger.Log(LogLevel.Error, ex);

                UIMessageReceiver(CrossThreadMessageType.Error, "An Exception occurred on initial startup: please restart SpoolerPlus. Please check the logs for details.");
                UIMessageReceiver(CrossThreadMessageType.Status, "Restart Required");
            }
        }

        /// <summary>
        /// Must run on the UI thread, since it touches controls directly.
        /// </summary>
        public void UIMessageReceiver(CrossThreadMessageType type, string msg)
        {
            switch (type)
            {
                case CrossThreadMessageType.Status:
                    lblStatus.Content = msg;
                    break;
                case CrossThreadMessageType.Error:
                    // Errors are shown as highlighted info lines, so they are trimmed along with
                    // the rest of the log.
                    UIMessageReceiver(CrossThreadMessageType.Info, " *!* Error: " + msg + " *!*");
                    break;
                case CrossThreadMessageType.Info:

                    if (txtInfo.LineCount > 0) { txtInfo.AppendText(Environment.NewLine); }
                    txtInfo.AppendText(DateTime.Now.ToString("d MMM H:mm:ss") + ": " + msg);

                    // The pain bit to keep the list to a manageable amount - must be a better way - comes from deleting things off the TextBox front end, but our approach adds
                    int extraLinesCount = txtInfo.LineCount - _maxUIInfoRows;
                    for (int i = 0; i < extraLinesCount; i++)
                    {
                        // The effective delete - take a line - easy.  MUST be a better way
                        txtInfo.Text = txtInfo.Text.Remove(0, txtInfo.GetLineLength(0));
                    }
                    break;
                default:
                    break;
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            try
            { 
                _currentClassLogger.Log(LogLevel.Info, "...Shutdown...");

                // Signals the processor loop, which stops after its current delay. Window_Closed
                // does not wait for the loop to finish.
                _cancelTokenSrc.Cancel();
                _currentClassLogger.Log(LogLevel.Info, "--------------------------------");
            }
            catch (Exception ex)
            {
                _currentClassLogger.Log(LogLevel.Error, ex);
            }
        }

       
    }
}
