/*
 * Holds the leg-level fields: appointment, ready and completion times, flags, fleet type and a
 * distance.
 */
using System;

namespace Dallerel.Model.Public.Legs
{
    public class LegContextMedDTO
    {
        public string Appointment { get; set; }
        public DateTime? PatReadyTime { get; set; }
        /// <summary>
        /// CompletedDate and CompletedTime are separate fields; the time is kept as a string and is
        /// not merged into the date.
        /// </summary>
        public DateTime? CompletedDate { get; set; }
        public string CompletedTime { get; set; }
        /// <summary>
        /// These flags are plain bools and read false when unset.
        /// </summary>
        public bool Infectious { get; set; }
        public bool MultiLoad { get; set; }
        public bool PTOCar { get; set; }
        public string FleetType { get; set; }
        public int KM { get; set; }
    }
}
