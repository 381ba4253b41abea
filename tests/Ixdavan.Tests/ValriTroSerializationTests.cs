/*
 * Checks the text codec of the _SR message classes. Each message is written by its Serialize
 * method into UTF-8 text, then read back by Deserialize into a new instance built with its
 * parameterless constructor. The round-trip theories compare the copy with Equals, CompareTo and
 * GetHashCode, and also encode the copy again. The documented-text theory fixes exact encodings.
 * The list, malformed and truncated cases check where readers stop and how they fail. Every test
 * goes through Write and Read. Read decodes on a pool task under a 5-second limit and requires
 * that the whole text is consumed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using ValriTro.Serialization;
using Xunit;

namespace Ixdavan.Tests
{
    /// <summary>
    /// Encode and decode the VRA/DSS wire messages ("&lt;hex&gt;" fields, "&lt;...&gt;"
    /// structures, "[...]" lists, "{...}" maps, &lt;"text"&gt; strings).
    /// </summary>
    public class ValriTroSerializationTests
    {
        /// <summary>
        /// Derives the instance id from the VM id, so one string yields two distinct ids, for
        /// example "vm-1" and "vm-1-instance".
        /// </summary>
        static DiskLocationParams_SR Dlp(string vm, uint controller, uint unit)
        {
            return new DiskLocationParams_SR(new VmUuids_SR(vm, vm + "-instance"), controller, unit);
        }

        /// <summary>A fixed pattern (i * 7 mod 256, so every byte value), long enough for three 3072-byte chunks.</summary>
        static byte[] Bytes(int length)
        {
            var data = new byte[length];
            // The cast keeps only the low 8 bits of i * 7. For example, i = 40 gives 280, which is
            // stored as 24. Because 7 is odd, any 256 consecutive values of i cover every byte
            // value.
            for (int i = 0; i < length; i++) data[i] = (byte)(i * 7);
            return data;
        }

        /// <summary>
        /// Encodes a message exactly as a caller of Serialize would see it on the wire. The result
        /// is compared as text by the theories and fed to Read.
        /// </summary>
        static string Write(BaseSerializable message)
        {
            using (var stream = new MemoryStream())
            {
                // A StreamWriter built over a stream writes UTF-8 without a byte order mark. The
                // bytes therefore decode to the message text with no leading marker character.
                var writer = new StreamWriter(stream);
                message.Serialize(writer);
                // StreamWriter buffers its output. Without this flush, ToArray could return an
                // empty or partial encoding.
                writer.Flush();
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// Decodes text into a new instance of type on another task, so a reader that loops for
        /// ever fails the test instead of hanging it; the whole text must be consumed.
        /// </summary>
        static BaseSerializable Read(Type type, string text)
        {
            // Activator requires a public parameterless constructor on every tested type. The
            // instance is created here and filled in on the task, so it is returned even after a
            // successful decode.
            var message = (BaseSerializable)Activator.CreateInstance(type);
            var task = Task.Run(() =>
            {
                using (var reader = new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(text))))
                {
                    message.Deserialize(reader);
                    // Peek returns -1 only at the end of the stream. Any character left after the
                    // message, such as a stray '>', fails the test.
                    Assert.Equal(-1, reader.Peek());
                }
            });
            // WhenAny finishes with whichever task ends first. If the 5-second delay wins, the
            // assertion fails and names the text, while the stuck decode is left running in the
            // background.
            Assert.True(Task.WhenAny(task, Task.Delay(TimeSpan.FromSeconds(5))).Result == task,
                "Deserialize did not finish within 5s for " + text);
            // GetResult rethrows the decoder's own exception rather than an AggregateException.
            // This lets Assert.Throws<FormatException> in the malformed and truncated tests see
            // the real type.
            task.GetAwaiter().GetResult();
            return message;
        }

        /// <summary>
        /// Each row pairs a label, used only in failure messages, with a message built from
        /// boundary values (ulong.MaxValue, uint.MaxValue, long.MinValue, 1UL &lt;&lt; 40). The
        /// rows also cover nested messages, maps, lists, a 6149-byte array, and strings containing
        /// '/', '-', '.' and spaces.
        /// </summary>
        public static TheoryData<string, BaseSerializable> RoundTripMessages = new TheoryData<string, BaseSerializable>
        {
            { "mirror", new MirrorInfoV2_SR(0x1122334455667788UL,
                new MirrorSettingsV2_SR(true, false, ProtectionGroupPriority_SR.PG_PRIORITY__HIGH, true, 30, 0x80000001),
                42UL, Dlp("vm-1", 1, 3), true, "3f2504e0-4f89-11d3-9a0c-0305e82c3301") },
            { "volume", new VolumeStatusV2_SR(17, 1, 2, 3, 4, ulong.MaxValue, Dlp("vm-2", 0, 15), false,
                VolumeRole_SR.VOLUME_ROLE__LOG, 1UL << 40, ObjectState_SR.OBJECT_STATE__PAUSED, true,
                ReturnCode_SR.RC__STORAGE_ERROR, 5, 6, uint.MaxValue, 7, true,
                ProtectionGroupPriority_SR.PG_PRIORITY__MEDIUM, true) },
            { "checkpoint", new SendCheckpoints_SR(
                new Dictionary<ulong, ulong> { { 1, 100 }, { ulong.MaxValue, 2 } }, long.MinValue, uint.MaxValue) },
            { "sync/bitmap", new BitmapRegion_SR(1UL << 33, 6149, Bytes(6149)) },
            { "view", new CreateViewV2_SR(26, ViewType_SR.VIEW_TYPE__PROMOTE, 16, Dlp("vm-3", 2, 1),
                new AwsDiskParams_SR("vol-0abc/disk 1"), true, 0UL, 10U, 4096) },
            { "restore", new CreateRestore_SR(9, Dlp("vm-4", 3, 0)) },
            { "peer VRA", new QueryPeerVrasRsp_SR(ReturnCode_SR.RC__PARTIAL_SUCCESS,
                new Dictionary<ulong, PeerVraStatus_SR>
                {
                    { 255, new PeerVraStatus_SR(255, new PeerVraNetworkSettings_SR("10.0.0.2", 4005, 4006, -1, 9080),
                        VraConnectionStatus_SR.VRA_CONNECTION_STATUS__NOT_COMPATIBLE) },
                }) },
            { "tweak", new GetAllTweaksMetadataRsp_SR(new List<TweakMetadata_SR>
                {
                    new TweakMetadata_SR("LogLevel", "int"), new TweakMetadata_SR("t_dataPath", "string"),
                }) },
            { "DSS", new DssRepositoryListObjectsRsp_SR(new List<DssRepositoryListObjectsEntry_SR>
                {
                    new DssRepositoryListObjectsEntry_SR("pool/a", true), new DssRepositoryListObjectsEntry_SR("pool/b/", false),
                }, "iterator-1", ReturnCode_SR.RC__ABORTED) },
            { "grain pool", new QueryAllGrainPoolsRsp_SR(new Dictionary<ulong, GrainPoolStatus_SR>
                {
                    { 5, new GrainPoolStatus_SR(4096, new List<VolumeIdAndFreeSpace_SR>
                        {
                            new VolumeIdAndFreeSpace_SR(1, 100), new VolumeIdAndFreeSpace_SR(2, 0),
                        }, true) },
                }) },
        };

        /// <summary>
        /// Checks that decoding the encoded text yields a message that equals, compares equal to,
        /// and re-encodes identically to the original.
        /// </summary>
        [Theory]
        [MemberData(nameof(RoundTripMessages))]
        public void MessageSurvivesStreamRoundTrip(string family, BaseSerializable original)
        {
            var text = Write(original);
            var copy = Read(original.GetType(), text);

            // Puts the encoded text in the failure message, so a mismatch shows which field went
            // wrong on the wire.
            Assert.True(original.Equals(copy), family + ": " + text);
            // Checks CompareTo separately from Equals, so the two must agree on every carried
            // field.
            Assert.Equal(0, original.CompareTo(copy));
            // Also catches a field that is carried but left out of CompareTo.
            Assert.Equal(text, Write(copy));
        }

        /// <summary>
        /// Checks that the hash depends on values rather than on the identity of the contained
        /// collections.
        /// </summary>
        [Theory]
        [MemberData(nameof(RoundTripMessages))]
        public void DecodedCopyHashesLikeItsOriginal(string family, BaseSerializable original)
        {
            // A copy held in separate lists, maps and arrays must hash alike, or hash sets miss it.
            var copy = Read(original.GetType(), Write(original));
            // Equality is asserted first because the hash check only means something for equal
            // objects.
            Assert.True(original.Equals(copy), family);
            Assert.Equal(original.GetHashCode(), copy.GetHashCode());
        }

        /// <summary>Expected texts follow each class's Serialize code and its comments.</summary>
        public static TheoryData<BaseSerializable, string> DocumentedTexts = new TheoryData<BaseSerializable, string>
        {
            { new MirrorSettingsV2_SR(true, false, ProtectionGroupPriority_SR.PG_PRIORITY__HIGH, true, 30, 0xABC),
                "<<1><0><2><1><1E><ABC>>" },
            { new VolumeState_SR(new VolumeStateInfo_SR(true, false, BitmapModeReasons_SR.BM_MODE_REASON__OUT_OF_USER_MEM)),
                "<<1><<1><0><3>>>" },
            { new SendCheckpoints_SR(new Dictionary<ulong, ulong> { { 1, 2 } }, -1, 10),
                "<{<1><2>}<FFFFFFFFFFFFFFFF><A>>" },
            { new BitmapRegion_SR(16, 2, new byte[] { 0xAB, 0x01 }), "<<10><2><1>[<2>AB01]>" },
            { new CreateViewV2_SR(255, ViewType_SR.VIEW_TYPE__TEST, 16, null, null, false, null, null, 4096),
                "<<FF><2><10><0><0><0><0><0><1000>>" },
            { new CreateBackup_SR(1, 255), "<<1><FF>>" },
            { new PeerVraStatus_SR(255, new PeerVraNetworkSettings_SR("10.0.0.1", 4005, 4006, 4007, 9080),
                VraConnectionStatus_SR.VRA_CONNECTION_STATUS__CONNECTED),
                "<<FF><<\"10.0.0.1\"><FA5><FA6><FA7><2378>><1>>" },
            { new SetTweak_SR("LogLevel", "3", ""), "<<\"LogLevel\"><\"3\"><\"\">>" },
            { new DssRepositoryWriteObjectReq_SR(new RepPath_SR(7, "pool/a"), new byte[] { 0x00, 0x7F, 0xFF }),
                "<<<7><\"pool/a\">><1>[<3>007FFF]>" },
            { new CreateGrainPool_SR(JournalRole_SR.JOURNAL_ROLE_FO, 26, true, new List<LogSegment_SR> { new LogSegment_SR(2, 4096) }),
                "<<2><1A><1>[<<2><1000>>]>" },
        };

        /// <summary>
        /// Pins exact encodings. Numbers are uppercase hex without leading zeros, so 30 becomes
        /// &lt;1E&gt; and 4096 becomes &lt;1000&gt;. The long -1 is written as its 64-bit pattern
        /// FFFFFFFFFFFFFFFF. Booleans are written as &lt;1&gt; and &lt;0&gt;, and null sub-messages
        /// as &lt;0&gt;. A byte array is written as &lt;1&gt; followed by [ a length field and two
        /// hex digits per byte ], so { 0xAB, 0x01 } becomes &lt;1&gt;[&lt;2&gt;AB01].
        /// </summary>
        [Theory]
        [MemberData(nameof(DocumentedTexts))]
        public void MessageEncodesToDocumentedTextAndDecodesFromIt(BaseSerializable message, string expected)
        {
            Assert.Equal(expected, Write(message));
            // Decoding the fixed text must rebuild a message equal to the one that produced it.
            // Assert.Equal compares the two through Equals.
            Assert.Equal(message, Read(message.GetType(), expected));
        }

        [Fact]
        public void ListOfSubMessagesEndsAtContainerEndChar()
        {
            // The block reader meets ']' in place of a block's '<', returns false and the fields
            // after the list are read from the next char on.
            var two = Read(typeof(SendSyncBlocks_SR), "<<7>[<<1><8><\"a\">><<9><8><\"b\">>]<10><3>>");
            // The count 16 appears in the text as <10>, because every number field is hex.
            var expected = new SendSyncBlocks_SR(7,
                new List<SyncBlock_SR> { new SyncBlock_SR(1, 8, "a"), new SyncBlock_SR(9, 8, "b") }, 16, 3);
            Assert.Equal(expected, two);

            // An empty list is just "[]", and decoding it must give an empty list rather than
            // null.
            var none = Read(typeof(SendSyncBlocks_SR), "<<7>[]<10><3>>");
            Assert.Equal(new SendSyncBlocks_SR(7, new List<SyncBlock_SR>(), 16, 3), none);

            using (var reader = new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes("]<10>"))))
            {
                // Called directly with ']' as the container end character, the block reader must
                // report that no block was read.
                Assert.False(new SyncBlock_SR().Deserialize(reader, ']'));
                // Only the ']' is consumed, so the next field's '<' is still waiting in the
                // stream.
                Assert.Equal('<', (char)reader.Peek());
            }
        }

        /// <summary>
        /// Each row breaks the grammar at one point, as its comment says. None of the texts is cut
        /// short; those cases are in TruncatedTexts.
        /// </summary>
        public static TheoryData<Type, string> MalformedTexts = new TheoryData<Type, string>
        {
            { typeof(ActivateMirror_SR), "[<FF>]" },          // message does not start with '<'
            { typeof(ActivateMirror_SR), "*" },               // end marker where a message is required
            { typeof(ActivateMirror_SR), "<(FF)>" },          // field does not start with '<'
            { typeof(ActivateMirror_SR), "<<FG>>" },          // field is not a hex number
            { typeof(ActivateMirror_SR), "<<FF>]" },          // message does not end with '>'
            { typeof(DeleteTweak_SR), "<<abc\">>" },          // string without its opening quote
            { typeof(SendSyncBlocks_SR), "<<7>(]<10><3>>" },  // list does not start with '['
            { typeof(SendSyncBlocks_SR), "<<7>[<<1><8><\"a\">>><10><3>>" }, // list closed by '>' not ']'
        };

        [Theory]
        [MemberData(nameof(MalformedTexts))]
        public void MalformedTextThrowsFormatException(Type type, string text)
        {
            // Assert.Throws accepts exactly FormatException. A derived exception, or some other
            // exception raised while parsing, fails the row.
            Assert.Throws<FormatException>(() => Read(type, text));
        }

        /// <summary>
        /// Each row ends the stream at a different point of the grammar, starting with an empty
        /// stream.
        /// </summary>
        public static TheoryData<Type, string> TruncatedTexts = new TheoryData<Type, string>
        {
            { typeof(ActivateMirror_SR), "" },
            { typeof(ActivateMirror_SR), "<<FF" },                        // inside a number
            { typeof(ActivateMirror_SR), "<<FF>" },                       // before the closing '>'
            { typeof(DeleteTweak_SR), "<<\"abc" },                        // inside a string
            { typeof(BitmapRegion_SR), "<<10><2><1>[<2>AB" },             // inside a byte array
            { typeof(SendSyncBlocks_SR), "<<7>[<<1><8><\"a\">>" },        // inside a list
            { typeof(QueryAllGrainPoolsRsp_SR), "<{<5>" },                // inside a map
        };

        [Theory]
        [MemberData(nameof(TruncatedTexts))]
        public void TruncatedTextThrowsFormatExceptionWithoutHanging(Type type, string text)
        {
            // At end of stream Peek returns -1 for ever. A reader that keeps waiting for a
            // delimiter would spin, and Read's 5-second guard turns that into a test failure
            // instead of a hang.
            Assert.Throws<FormatException>(() => Read(type, text));
        }
    }
}
