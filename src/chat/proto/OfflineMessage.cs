/*
 * Protobuf-net message pairing a RoleInfo at field 1 with a list of Content at field 2.
 */
namespace chat.proto
{
  using ProtoBuf;
  using System.Collections.Generic;

  [ProtoContract()]
  public class OfflineMessage
  {
    public OfflineMessage()
    {
      // The list is created here and has a private setter, so Contents starts non-null.
      this.Contents = new List<Content>();
    }

    private RoleInfo __pbn__roleInfo;
    [ProtoMember(1)]
    public RoleInfo roleInfo
    {
      get { return __pbn__roleInfo; }
      set { __pbn__roleInfo = value; }
    }
    [ProtoMember(2, Name=@"content")]
    public List<Content> Contents { get; private set; }

  }

}
