/*
 * Protobuf-net message with one optional string, AddRoleId, at field 1; it is written only when
 * assigned a non-null value and reads as "" otherwise.
 */
namespace chat.proto
{
  using ProtoBuf;
  using System.ComponentModel;

  [ProtoContract()]
  public class AddFriendReq
  {
    public AddFriendReq() {}
    
    private string __pbn__AddRoleId;
    [ProtoMember(1)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string AddRoleId
    {
      get { return __pbn__AddRoleId ?? ""; }
      set { __pbn__AddRoleId = value; }
    }
    public bool ShouldSerializeAddRoleId() => __pbn__AddRoleId != null;
    public void ResetAddRoleId() => __pbn__AddRoleId = null;

  }

}
