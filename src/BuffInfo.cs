/*
 * Carries two optional integers, id and time, for protobuf-net, keeping each in a nullable field
 * so an unset value reads as 0 yet is left off the wire.
 */
using ProtoBuf;
[global::ProtoBuf.ProtoContract()]
public class BuffInfo
{
    private int? __pbn__Id;
    private int? __pbn__Time;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Id
    {
        get { return __pbn__Id ?? default(int); }
        set { __pbn__Id = value; }
    }
    /// <summary>
    /// True once Id has been assigned, even to 0, and protobuf-net then writes it; ResetId returns
    /// it to unset so it is skipped again.
    /// </summary>
    public bool ShouldSerializeId() { return __pbn__Id != null; }
    public void ResetId() { __pbn__Id = null; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Time
    {
        get { return __pbn__Time ?? default(int); }
        set { __pbn__Time = value; }
    }
    public bool ShouldSerializeTime() { return __pbn__Time != null; }
    public void ResetTime() { __pbn__Time = null; }
}
