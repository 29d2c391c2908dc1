/*
 * Order header with lists of SelectableDTO choices for packer, checker, carrier, city and suburb.
 * The lists start null, so a caller must create each one before adding entries to it.
 */
using Dallerel.Model.Public.Common;
using System;
using System.Collections.Generic;

namespace Dallerel.Model.Public.Store
{
    public class OrderDetailsDTO
    {
        public string OrderNo { get; set; }
        public DateTime OrderDate { get; set; }
        public string Status { get; set; }
        public string Accout { get; set; }


        public List<SelectableDTO> PackerOptions { get; set; }
        public List<SelectableDTO> CheckerOptions { get; set; }


        public List<SelectableDTO> CarrierOptions { get; set; }
        public List<SelectableDTO> CityOptions { get; set; }
        public List<SelectableDTO> SuburbOptions { get; set; }
    }


}
