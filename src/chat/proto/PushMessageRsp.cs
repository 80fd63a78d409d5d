/*
 * Protobuf-net message with optional ints Code and messageType at fields 1 and 2, plus a nested
 * Content at field 3 and a nested RoleInfo at field 4.
 */
namespace chat.proto
{
  using ProtoBuf;

  [ProtoContract()]
  public class PushMessageRsp
  {
    public PushMessageRsp() {}
    
    private int? __pbn__Code;
    [ProtoMember(1, Name=@"code")]
    public int Code
    {
      get { return __pbn__Code ?? default(int); }
      set { __pbn__Code = value; }
    }
    public bool ShouldSerializeCode() => __pbn__Code != null;
    public void ResetCode() => __pbn__Code = null;

    private int? __pbn__messageType;
    [ProtoMember(2)]
    public int messageType
    {
      get { return __pbn__messageType ?? default(int); }
      set { __pbn__messageType = value; }
    }
    public bool ShouldSerializemessageType() => __pbn__messageType != null;
    public void ResetmessageType() => __pbn__messageType = null;

    /// <summary>
    /// Unlike the scalar fields, Content has no default fallback, so callers must check for null
    /// before reading Message or occurTime.
    /// </summary>
    private Content __pbn__Content;
    [ProtoMember(3, Name=@"content")]
    public Content Content
    {
      get { return __pbn__Content; }
      set { __pbn__Content = value; }
    }

    private RoleInfo __pbn__roleInfo;
    [ProtoMember(4)]
    public RoleInfo roleInfo
    {
      get { return __pbn__roleInfo; }
      set { __pbn__roleInfo = value; }
    }

  }

}
