/*
 * Protobuf-net message with one optional int, Code, at field 1; ShouldSerializeCode keeps it off
 * the wire until it is assigned.
 */
namespace chat.proto
{
  using ProtoBuf;

  [ProtoContract()]
  public class ChatTestRsp
  {
    public ChatTestRsp() {}
    
    private int? __pbn__Code;
    [ProtoMember(1, Name=@"code")]
    public int Code
    {
      get { return __pbn__Code ?? default(int); }
      set { __pbn__Code = value; }
    }
    public bool ShouldSerializeCode() => __pbn__Code != null;
    public void ResetCode() => __pbn__Code = null;

  }

}
