/*
 * Protobuf-net message combining an optional int Code with four nested messages at fields 2 to 5.
 * bottleContent and Content are of type Content, and bottleOwner and roleInfo are of type
 * RoleInfo.
 */
namespace chat.proto
{
  using ProtoBuf;

  [ProtoContract()]
  public class PushBottleMessageRsp
  {
    public PushBottleMessageRsp() {}
    
    private int? __pbn__Code;
    [ProtoMember(1, Name=@"code")]
    public int Code
    {
      get { return __pbn__Code ?? default(int); }
      set { __pbn__Code = value; }
    }
    public bool ShouldSerializeCode() => __pbn__Code != null;
    public void ResetCode() => __pbn__Code = null;

    /// <summary>
    /// Message-typed fields have no ShouldSerialize or Reset helpers: a null reference is not
    /// written, and reading an absent one gives null, not an empty instance.
    /// </summary>
    private Content __pbn__bottleContent;
    [ProtoMember(2)]
    public Content bottleContent
    {
      get { return __pbn__bottleContent; }
      set { __pbn__bottleContent = value; }
    }

    private RoleInfo __pbn__bottleOwner;
    [ProtoMember(3)]
    public RoleInfo bottleOwner
    {
      get { return __pbn__bottleOwner; }
      set { __pbn__bottleOwner = value; }
    }

    private RoleInfo __pbn__roleInfo;
    [ProtoMember(4)]
    public RoleInfo roleInfo
    {
      get { return __pbn__roleInfo; }
      set { __pbn__roleInfo = value; }
    }

    private Content __pbn__Content;
    [ProtoMember(5, Name=@"content")]
    public Content Content
    {
      get { return __pbn__Content; }
      set { __pbn__Content = value; }
    }

  }

}
