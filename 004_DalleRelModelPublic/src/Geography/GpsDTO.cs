/*
 * Holds one position with the name of its source and an optional creation time.
 */
using System;

namespace Dallerel.Model.Public.Geography
{
    public class GPSDTO
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string SourceName { get; set; }
        public DateTime? CreatedDate { get; set; }
    }
}
