/*
 * A list of report text entries, each giving the report name, a sequence number, a caption and its
 * text.
 */
using System.Collections.Generic;

namespace Dallerel.Model.Data.ReportTexts
{
    public class ReportTextsRDTO
    {
        public List<ReportTextRDTO> ReportTexts { get; set; }
    }

    public class ReportTextRDTO
    {
        public string ReportName { get; set; }
        public int Seq { get; set; }
        public string Caption { get; set; }
        public string Text { get; set; }
    }
}
