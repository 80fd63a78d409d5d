/*
 * Protobuf-net message with toRoleId at field 1, messageType at field 2 and Content at field 3,
 * all optional. Here Content is a plain string, unlike the nested Content message type the push
 * messages in this namespace use.
 */
namespace chat.proto
{
  using ProtoBuf;
  using System.ComponentModel;

  [ProtoContract()]
  public class SendChatMessageReq
  {
    public SendChatMessageReq() {}
    
    private string __pbn__toRoleId;
    [ProtoMember(1)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string toRoleId
    {
      get { return __pbn__toRoleId ?? ""; }
      set { __pbn__toRoleId = value; }
    }
    public bool ShouldSerializetoRoleId() => __pbn__toRoleId != null;
    public void ResettoRoleId() => __pbn__toRoleId = null;

    /// <summary>
    /// messageType reads 0 when unset, so a 0 from the getter does not show whether a value was
    /// assigned.
    /// </summary>
    private int? __pbn__messageType;
    [ProtoMember(2)]
    public int messageType
    {
      get { return __pbn__messageType ?? default(int); }
      set { __pbn__messageType = value; }
    }
    public bool ShouldSerializemessageType() => __pbn__messageType != null;
    public void ResetmessageType() => __pbn__messageType = null;

    private string __pbn__Content;
    [ProtoMember(3, Name=@"content")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string Content
    {
      get { return __pbn__Content ?? ""; }
      set { __pbn__Content = value; }
    }
    public bool ShouldSerializeContent() => __pbn__Content != null;
    public void ResetContent() => __pbn__Content = null;

  }

}
