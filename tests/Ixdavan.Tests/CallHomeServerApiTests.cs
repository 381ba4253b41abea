/*
 * Checks that a LogSelectionsDescription comes back equal, with the same ToString text, after a
 * data contract round trip.
 */
using CallHomeServerAPI;
using Xunit;

namespace Ixdavan.Tests
{
    public class CallHomeServerApiTests
    {
        [Fact]
        public void LogSelectionsDescriptionSurvivesDataContractRoundTrip()
        {
            var original = new LogSelectionsDescription(2, 3, 4, true, 1);
            var copy = ZcmCommonTests.RoundTrip(original);
            Assert.Equal(original, copy);
            Assert.Equal(original.ToString(), copy.ToString());
        }
    }
}
