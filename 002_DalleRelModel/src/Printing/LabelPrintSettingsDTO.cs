/*
 * Label print settings: whether to send to a service bus queue and which queue entry is the
 * default, whether to log to the database, and the template, output format and DPI.
 */
using DalleRel.Model.Label;
using DalleRel.Model.Message;
using System.Collections.Generic;

namespace DalleRel.Model.Printing
{
    public class LabelPrintSettingsDTO
    {
        public bool SendToServiceBusQueue { get; set; }
        /// <summary>
        /// This is an index into ServiceBusQueueSettings, and nothing here checks it against the
        /// list's bounds.
        /// </summary>
        public int DefaultServiceBusSettingIndex { get; set; }
        public List<ServiceBusQueueConnectionInfoDM> ServiceBusQueueSettings { get; set; }
        public bool LogToDatabase { get; set; }
        public string LabelTemplate { get; set; }
        public Label.enLabelOutputFormat LabelOutputFormat { get; set; }
        public int LabelDPI { get; set; }
    }
}
