/*
 * Protobuf-net message with an optional int Code and three repeated fields. friendMessages and
 * bottleMessages hold OfflineMessage entries, and friendStatus holds FriendStatus entries.
 */
namespace chat.proto
{
  using ProtoBuf;
  using System.Collections.Generic;

  [ProtoContract()]
  public class PushOfflineMessageRsp
  {
    public PushOfflineMessageRsp()
    {
      // All three lists are created here and have private setters, so callers add to them rather
      // than replace them; an empty list writes nothing.
      this.friendMessages = new List<OfflineMessage>();
      this.bottleMessages = new List<OfflineMessage>();
      this.friendStatus = new List<FriendStatus>();
    }

    private int? __pbn__Code;
    [ProtoMember(1, Name=@"code")]
    public int Code
    {
      get { return __pbn__Code ?? default(int); }
      set { __pbn__Code = value; }
    }
    public bool ShouldSerializeCode() => __pbn__Code != null;
    public void ResetCode() => __pbn__Code = null;

    [ProtoMember(2, Name=@"friendMessage")]
    public List<OfflineMessage> friendMessages { get; private set; }

    [ProtoMember(3, Name=@"bottleMessage")]
    public List<OfflineMessage> bottleMessages { get; private set; }

    [ProtoMember(4)]
    public List<FriendStatus> friendStatus { get; private set; }

  }

}
