/*
 * Checks that the integer and double list marshallers write exactly SizeOf bytes and decode what
 * they wrote, for an empty list and for one with edge values. It also checks that Decode rejects a
 * negative count and a count longer than the data. Both marshallers are called with null for their
 * last two arguments.
 */
using System.Collections.Generic;
using System.IO;
using Ixvera.IFace.Flogi;
using Xunit;

namespace Flogi.Tests
{
    public class ListMarshallerTests
    {
        [Fact]
        public void IntegerListsRoundTripAndBadCountsAreRefused()
        {
            foreach (var list in new[] { new List<int>(), new List<int> { 3, -1, int.MaxValue } })
            {
                var stream = new MemoryStream();
                IntegerListMarshaller.Encode(new BinaryWriter(stream), list, null, null);
                // The stream length must equal SizeOf exactly, so any over- or under-estimate
                // fails.
                Assert.Equal(IntegerListMarshaller.SizeOf(list), stream.Length);
                stream.Position = 0;
                Assert.Equal(list, IntegerListMarshaller.Decode(new BinaryReader(stream), null, null));
            }
            // A count of -1 fails as invalid data, while a count of 3 followed by only two ints
            // runs off the end of the stream.
            Assert.Throws<InvalidDataException>(() => IntegerListMarshaller.Decode(Ints(-1), null, null));
            Assert.Throws<EndOfStreamException>(() => IntegerListMarshaller.Decode(Ints(3, 1, 2), null, null));
        }

        [Fact]
        public void DoubleListsRoundTripAndBadCountsAreRefused()
        {
            foreach (var list in new[] { new List<double>(), new List<double> { 0.5, -1e300, double.NaN } })
            {
                var stream = new MemoryStream();
                DoubleListMarshaller.Encode(new BinaryWriter(stream), list, null, null);
                Assert.Equal(DoubleListMarshaller.SizeOf(list), stream.Length);
                stream.Position = 0;
                // NaN passes here because double.Equals treats NaN as equal to itself.
                Assert.Equal(list, DoubleListMarshaller.Decode(new BinaryReader(stream), null, null));
            }
            Assert.Throws<InvalidDataException>(() => DoubleListMarshaller.Decode(Ints(-1), null, null));
            // Here the count 3 is followed by 8 bytes, enough for one double only, so reading the
            // second runs out.
            Assert.Throws<EndOfStreamException>(() => DoubleListMarshaller.Decode(Ints(3, 1, 2), null, null));
        }

        static BinaryReader Ints(params int[] values)
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            foreach (int value in values)
            {
                // BinaryWriter writes each int as 4 little-endian bytes.
                writer.Write(value);
            }
            // Rewound so the returned reader starts at the first value.
            stream.Position = 0;
            return new BinaryReader(stream);
        }
    }
}
