/*
 * Protobuf-net message with Cmd as an optional int at field 1 and three optional strings: bottleId
 * at 2, Content at 3 and toRoleId at 4. Each backing field stays null until set, and
 * ShouldSerialize reports that to protobuf-net.
 */
namespace chat.proto
{
  using ProtoBuf;
  using System.ComponentModel;

  [ProtoContract()]
  public class sendBottleMessageReq
  {
    public sendBottleMessageReq() {}
    
    private int? __pbn__Cmd;
    [ProtoMember(1, Name=@"cmd")]
    public int Cmd
    {
      get { return __pbn__Cmd ?? default(int); }
      set { __pbn__Cmd = value; }
    }
    public bool ShouldSerializeCmd() => __pbn__Cmd != null;
    public void ResetCmd() => __pbn__Cmd = null;

    /// <summary>
    /// bottleId reads "" both when unset and when set to empty; ShouldSerializebottleId is the only
    /// way to tell them apart.
    /// </summary>
    private string __pbn__bottleId;
    [ProtoMember(2)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string bottleId
    {
      get { return __pbn__bottleId ?? ""; }
      set { __pbn__bottleId = value; }
    }
    public bool ShouldSerializebottleId() => __pbn__bottleId != null;
    public void ResetbottleId() => __pbn__bottleId = null;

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

    /// <summary>
    /// toRoleId sits at field 4 here but at field 1 in SendChatMessageReq, so the two layouts do
    /// not match.
    /// </summary>
    private string __pbn__toRoleId;
    [ProtoMember(4)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string toRoleId
    {
      get { return __pbn__toRoleId ?? ""; }
      set { __pbn__toRoleId = value; }
    }
    public bool ShouldSerializetoRoleId() => __pbn__toRoleId != null;
    public void ResettoRoleId() => __pbn__toRoleId = null;

  }

}
