/*
 * Parcel is a test entity that implements the trace interfaces and keeps an in-memory change
 * history. Notes and Qty are marked for traceable update, Colour is not. The tests check how Trace
 * values are built from a booking or a name and copied onto an entity by SetTrace. They also check
 * how RunTracableUpdate copies allowed changes and records ChangeTrace entries, which
 * CheckIfChanged then inspects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Exchange;
using Infrastructure.Traceability;
using Xunit;

namespace Tests.Infrastructure
{
    public class Parcel : ICanTraceChanges, ITraceable, IPublicTraceable, ISuportDTOForFilteredResponse<string>
    {
        public long? PkId { get; set; }
        /// <summary>
        /// Every ChangeTrace recorded for a Parcel carries this entity type, 50.
        /// </summary>
        public int EntityType { get { return 50; } }
        /// <summary>
        /// Only members with this attribute are copied by RunTracableUpdate; Colour stays as
        /// stored.
        /// </summary>
        [AllowTraceableUpdate] public string Notes { get; set; }
        [AllowTraceableUpdate] public int Qty { get; set; }
        public string Colour { get; set; }

        public List<ChangeTrace> History { get; } = new List<ChangeTrace>();
        public IEnumerable<ChangeTrace> ChangesHistory { get { return History; } }
        /// <summary>
        /// Appends in the order given, so History keeps changes in the order they were reported.
        /// </summary>
        public void AddHistory(IEnumerable<ChangeTrace> changesTrace) { History.AddRange(changesTrace); }

        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastUpdatedOn { get; set; }
        public string LastUpdatedBy { get; set; }

        /// <summary>
        /// Supplies the element that the filter tests map a response to.
        /// </summary>
        public string ToDTOForFilteredResponse() { return Notes; }
    }

    public class TraceTests
    {
        private class Booking : INewTraceable
        {
            public DateTime? BookedOn { get; set; }
            public string BookedBy { get; set; }
            public DateTime? LastUpdatedOn { get; set; }
            public string LastUpdatedBy { get; set; }
        }

        [Fact]
        public void TracesStampNewAndBookedRecordsAndSetTraceCopiesThem()
        {
            var booked = new DateTime(2024, 3, 5, 9, 0, 0);
            // With a booked time, the booker becomes both creator and last updater at that time,
            // and the name argument is not used.
            var fromBooking = new Trace(new Booking { BookedOn = booked, BookedBy = "web" }, "jo");
            var parcel = new Parcel();

            // SetTrace returns the entity itself, so calls can be chained.
            Assert.Same(parcel, parcel.SetTrace(new Trace(fromBooking)));

            Assert.Equal(("web", booked, "web", booked), (parcel.CreatedBy, parcel.CreatedOn, parcel.LastUpdatedBy, parcel.LastUpdatedOn));
            // Without a booked time, the booking's user is ignored too: the name argument becomes
            // creator and updater, and the time is now.
            var fresh = new Trace(new Booking { BookedBy = "web" }, "jo");
            Assert.Equal(("jo", "jo", DateTime.Today), (fresh.CreatedBy, fresh.LastUpdatedBy, fresh.LastUpdatedOn.Date));
        }

        [Fact]
        public void RunTracableUpdateCopiesTheAllowedChangesAndRecordsThem()
        {
            var when = new DateTime(2024, 3, 5, 9, 0, 0, DateTimeKind.Utc);
            var stored = new Parcel { PkId = 7, Notes = "fragile", Qty = 1, Colour = "red" };
            var edited = new Parcel { PkId = 7, Notes = "keep dry", Qty = 1, Colour = "blue", LastUpdatedBy = "jo", LastUpdatedOn = when };

            // Notes and Colour both differ, but only Notes is allowed and recorded; Qty is equal,
            // so it adds nothing.
            stored.RunTracableUpdate(edited);

            Assert.Equal(("keep dry", "red"), (stored.Notes, stored.Colour));
            ChangeTrace change = Assert.Single(stored.History);
            // From and To hold the values in quoted form, and the identity and time come from the
            // edited entity's last-update fields.
            Assert.Equal((7L, "Notes", 50, "\"fragile\"", "\"keep dry\"", "jo", when),
                         (change.EntityPkId, change.PropertyName, change.EntityType, change.From, change.To, change.Identity, change.ModifiedTimeUTC));
            // Once History holds a real property change, CheckIfChanged is true.
            Assert.True(stored.CheckIfChanged());
        }

        [Fact]
        public void HistoryRules()
        {
            var trace = new Trace("jo");
            var stored = new Parcel { PkId = 7, Notes = "fragile", Qty = 1 };
            var edited = new Parcel { PkId = 7, Notes = "keep dry", Qty = 2, LastUpdatedBy = "jo" };
            edited.History.Add(new ChangeTrace(7, "Notes", 50, "\"fragile\"", "\"keep dry\"", trace));

            // A change the edit already carries is merged in, not recorded twice.
            stored.RunTracableUpdate(edited);
            // The carried Notes entry comes first, then Qty, which the update records itself.
            Assert.Equal(new[] { "Notes", "Qty" }, stored.History.Select(c => c.PropertyName));
            Assert.Equal(("keep dry", 2), (stored.Notes, stored.Qty));

            // Only the update stamps changed: no change.
            var stamped = new Parcel();
            stamped.History.Add(new ChangeTrace(7, "LastUpdatedBy", 50, "ann", "jo", trace));
            stamped.History.Add(new ChangeTrace(7, "LastUpdatedOn", 50, null, null, trace));
            Assert.False(stamped.CheckIfChanged());
            // A null From is stored as the text 'null'.
            Assert.Equal("null", stamped.History[1].From);

            // Updating a Parcel whose PkId differs from the edit's, here null against 7, throws
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => new Parcel().RunTracableUpdate(edited));
        }
    }
}
