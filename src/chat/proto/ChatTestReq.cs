/*
 * Protobuf-net message with one optional int, Cmd, at field 1, named "cmd" in the schema and read
 * as 0 when unset.
 */
namespace chat.proto
{
  using ProtoBuf;

  [ProtoContract()]
  public class ChatTestReq
  {
    public ChatTestReq() {}
    
    private int? __pbn__Cmd;
    [ProtoMember(1, Name=@"cmd")]
    public int Cmd
    {
      get { return __pbn__Cmd ?? default(int); }
      set { __pbn__Cmd = value; }
    }
    public bool ShouldSerializeCmd() => __pbn__Cmd != null;
    public void ResetCmd() => __pbn__Cmd = null;

  }

}
