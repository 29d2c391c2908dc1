/*
 * Holds one medical transport leg flattened for display. It carries the patient's name and date of
 * birth, ready time, from and to points and distance. It also holds clinical choices such as
 * acuity, diagnosis, equipment and escort, yes/no flags, and a delay with its reason.
 */
using System;

namespace Dallerel.Model.Public.Jobs
{
    public class MedLegDTO
    {
        public Int64 PkId { get; set; }
        public string CaseNo { get; set; }
        public string Status { get; set; }
        public string PatName { get; set; }
        public string PatLastName { get; set; }
        /// <summary>
        /// The date of birth is kept as text, unlike the ready time, which is a nullable DateTime.
        /// </summary>
        public string PatDOB { get; set; }
        public DateTime? PatReadyTime { get; set; }
        public string From { get; set; }
        public string To { get; set; }
        public int? KM { get; set; }
        public string Acuity { get; set; }
        public string Appointment { get; set; }
        public string Diagnosis { get; set; }
        public string Equipment { get; set; }
        public string Escort { get; set; }
        public bool WaitAndReturn { get; set; }
        public bool Infectious { get; set; }
        public bool MultiLoad { get; set; }
        public bool PTOCar { get; set; }
        /// <summary>
        /// Not nullable, so a leg with no recorded delay reads as zero.
        /// </summary>
        public int Delay { get; set; }
        public string DelayReason { get; set; }
        public string Notes { get; set; }
    }
}
