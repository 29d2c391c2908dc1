/*
 * Checks that JobRefDTO parses a hyphen-separated job, item and leg reference and throws a
 * FormatException naming the part that fails. Also checks SystemGeneratedNoDTO's text form.
 */
using System;
using Dallerel.Model.Public.Jobs;
using Dallerel.Model.Public.Orders;
using Xunit;

namespace Tests.Public
{
    public class PublicDTOTests
    {
        [Fact]
        public void JobRefParsesJobItemAndLeg()
        {
            var full = new JobRefDTO("123-2-1");
            Assert.Equal(new object[] { 123L, 2, 1 }, new object[] { full.JobId, full.ItemNo, full.LegNo });

            // A job-only reference leaves the item and leg numbers null.
            var jobOnly = new JobRefDTO("123");
            Assert.Equal(new object[] { 123L, null, null }, new object[] { jobOnly.JobId, jobOnly.ItemNo, jobOnly.LegNo });
        }

        [Theory]
        [InlineData("x-1", "JobId")]
        [InlineData("1-a", "ItemNo")]
        [InlineData("1-2-b", "LegNo")]
        public void JobRefWithABadPartThrowsFormatException(string reference, string part)
        {
            // Each case breaks one part, and the message names that part.
            var e = Assert.Throws<FormatException>(() => new JobRefDTO(reference));
            Assert.Contains("of " + part + " has been provided", e.Message);
        }

        [Fact]
        public void SystemGeneratedNoIsPrefixThenCode()
        {
            // The prefix comes first and the code keeps its leading zeros.
            Assert.Equal("INV0042", new SystemGeneratedNoDTO("0042", "INV").ToString());
        }
    }
}
