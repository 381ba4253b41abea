using System.IO;
using System.Runtime.Serialization;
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
            var serializer = new DataContractSerializer(typeof(LogSelectionsDescription));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, original);
                stream.Position = 0;
                var copy = (LogSelectionsDescription)serializer.ReadObject(stream);
                Assert.Equal(original, copy);
                Assert.Equal(original.ToString(), copy.ToString());
            }
        }
    }
}
