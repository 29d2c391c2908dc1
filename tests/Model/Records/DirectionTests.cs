/*
 * Checks Direction, the from and to address pair of a leg: how it prints, how it copies onto a
 * LegRDTO and back, and how two directions are compared side by side.
 */
using Dallerel.Model.Data.Leg;
using DalleRel.Model._Common;
using Xunit;

namespace Tests.Model.Records
{
    public class DirectionTests
    {
        /// <summary>
        /// Builds a direction with only the to side filled, varying the consignee key, name and
        /// first address line over a fixed city and postcode.
        /// </summary>
        private static Direction To(long? consignee, string name, string add1)
        {
            return new Direction(null, consignee, null, null, null, null, null, null, null, name, add1, "Hamilton", null, "3200", null, null);
        }

        [Fact]
        public void BookedAddressesPrintAndCopyOntoARecordAndBack()
        {
            var booked = new Direction(1, 2, "Depot", "1 Quay St, Level 2", "Auckland", null, "1010", "AKL", "Y1", "Bob", "5 Main Rd", "Hamilton, East", "Waikato", "3200", "HLZ", "Y2");
            var leg = new LegRDTO();

            leg.SetDirections(booked);
            var copy = new Direction(leg);

            // The from side joins street, city and the country passed in, and skips the empty
            // state field.
            Assert.Equal("1 Quay St, Level 2, Auckland, NZ", booked.GetFromAsString("NZ"));
            // Per-line output turns the comma inside a field into a space and ends each line with
            // a comma and a break tag.
            Assert.Equal("5 Main Rd, <br />Hamilton  East, <br />Waikato", booked.GetToAsString(perLine: true));
            Assert.Equal((1L, 2L, null), (leg.FromConsigneePkId.Value, leg.ToConsigneePkId.Value, leg.ToDepot));
            Assert.True(copy.Equals(booked));
        }

        [Fact]
        public void ToSideMatchesOnKeyThenNameThenAddressAndFromSideOnEveryField()
        {
            // A differing key makes the to sides different. When one key is missing, names match
            // ignoring case and surrounding spaces. When a name is missing too, the first address
            // line must match exactly, case included.
            Assert.True(To(2, "Bob", "5 Main").IsDifferentTo(To(3, "Bob", "5 Main")));
            Assert.False(To(2, " bob ", "5 Main").IsDifferentTo(To(null, "BOB", "9 Side")));
            Assert.False(To(null, null, "5 Main").IsDifferentTo(To(4, "Bob", "5 Main")));
            Assert.True(To(null, null, "5 Main").IsDifferentTo(To(4, "Bob", "5 MAIN")));
            // The from side differs as soon as any field differs; here only the from consignee key
            // is set.
            Assert.True(To(null, null, "5 Main").IsDifferentFrom(new Direction(1, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null)));
            // On the to side a location matches by name although the keys differ. On the empty
            // from side, matching fails even though key 2 equals the to-side key.
            Assert.True(To(2, "Bob", "5 Main").IsEqualToLocation(Direction.enDirectionType.To, new Location { PkId = 7, Name = "Bob" }));
            Assert.False(To(2, "Bob", "5 Main").IsEqualToLocation(Direction.enDirectionType.From, new Location { PkId = 2, Name = "Bob" }));
        }
    }
}
