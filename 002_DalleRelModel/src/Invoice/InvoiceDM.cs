/*
 * Adds GSTNumber, GSTRate and company, contact and account fields to the job model, so one
 * instance carries a job together with its invoice header values.
 */
using System;
using System.ComponentModel.DataAnnotations;
using DalleRel.Model.Lookup;

namespace DalleRel.Model.Invoice
{
    public partial class InvoiceDM : DalleRel.Model.Task.JobDomainModel
    {
        public String GSTNumber { get; set; }
        public Decimal GSTRate { get; set; }
        public String CompanyName { get; set; }
        public String Fax { get; set; }
        public String Phone { get; set; }
        public String InvoiceAdress { get; set; }
        public String AccountCode { get; set; }
    }
}
