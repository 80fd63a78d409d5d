/*
 * Protobuf-net message pairing an optional string roleId with an optional bool Status;
 * PushOfflineMessageRsp carries a list of these.
 */
namespace chat.proto
{
  using ProtoBuf;
  using System.ComponentModel;

  [ProtoContract()]
  public class FriendStatus
  {
    public FriendStatus() {}
    
    private string __pbn__roleId;
    [ProtoMember(1)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string roleId
    {
      get { return __pbn__roleId ?? ""; }
      set { __pbn__roleId = value; }
    }
    public bool ShouldSerializeroleId() => __pbn__roleId != null;
    public void ResetroleId() => __pbn__roleId = null;

    /// <summary>
    /// The nullable bool has three states: unset reads as false with ShouldSerializeStatus false,
    /// while an explicit false leaves ShouldSerializeStatus true.
    /// </summary>
    private bool? __pbn__Status;
    [ProtoMember(2, Name=@"status")]
    public bool Status
    {
      get { return __pbn__Status ?? default(bool); }
      set { __pbn__Status = value; }
    }
    public bool ShouldSerializeStatus() => __pbn__Status != null;
    public void ResetStatus() => __pbn__Status = null;

  }

}
