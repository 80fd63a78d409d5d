/*
 * Protobuf-net message pairing an optional string Message at field 1 with an optional long
 * occurTime at field 2. OfflineMessage, PushMessageRsp and PushBottleMessageRsp embed it.
 */
namespace chat.proto
{
  using ProtoBuf;
  using System.ComponentModel;

  [ProtoContract()]
  public class Content
  {
    public Content() {}
    
    private string __pbn__Message;
    [ProtoMember(1, Name=@"message")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string Message
    {
      get { return __pbn__Message ?? ""; }
      set { __pbn__Message = value; }
    }
    public bool ShouldSerializeMessage() => __pbn__Message != null;
    public void ResetMessage() => __pbn__Message = null;

    /// <summary>
    /// Unset reads as 0; ShouldSerializeoccurTime checks for null, so an explicit 0 still counts as
    /// set.
    /// </summary>
    private long? __pbn__occurTime;
    [ProtoMember(2)]
    public long occurTime
    {
      get { return __pbn__occurTime ?? default(long); }
      set { __pbn__occurTime = value; }
    }
    public bool ShouldSerializeoccurTime() => __pbn__occurTime != null;
    public void ResetoccurTime() => __pbn__occurTime = null;

  }

}
