/*
 * Wraps a single Server reference, One, as field 1; it is null until set or decoded.
 */
using ProtoBuf;
namespace gate.proto
{
    [global::ProtoBuf.ProtoContract()]
    public class Channel
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"one", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::gate.proto.Server One { get; set; }
    }
}
