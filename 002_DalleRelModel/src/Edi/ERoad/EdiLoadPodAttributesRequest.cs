/*
 * Attribute list payload in which each entry has a key, value, status and a UTC timestamp kept as
 * a string.
 */
using System;
using System.Collections.Generic;


namespace DalleRel.Model.EDI.ERoad
{
    public class Data
    {
        public List<Attribute> attributes { get; set; }
    }

    public class Attribute
    {
        public string key { get; set; }
        public string value { get; set; }
        public string status { get; set; }
        public string utcTimestamp { get; set; }
    }
}
