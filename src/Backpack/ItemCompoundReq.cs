/*
 * Protobuf-net message with four optional scalar fields numbered 1 to 4. Each field keeps a
 * nullable backing value, so an unset field can be told apart from one set to zero or empty. Each
 * property reads back a default when unset, and the paired ShouldSerialize and Reset methods
 * expose and clear that presence.
 */
namespace Backpack
{
  using ProtoBuf;
  using System.ComponentModel;

  [ProtoContract()]
  public class ItemCompoundReq
  {
    public ItemCompoundReq() {}
    
    /// <summary>
    /// Null means never set: ShouldSerializeCmd then returns false, and ResetCmd restores that
    /// state. The getter still returns 0, so read presence through ShouldSerializeCmd rather than
    /// through the value.
    /// </summary>
    private int? __pbn__Cmd;
    [ProtoMember(1, Name=@"cmd")]
    public int Cmd
    {
      get { return __pbn__Cmd ?? default(int); }
      set { __pbn__Cmd = value; }
    }
    public bool ShouldSerializeCmd() => __pbn__Cmd != null;
    public void ResetCmd() => __pbn__Cmd = null;

    private string __pbn__roleId;
    [ProtoMember(2)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string roleId
    {
      get { return __pbn__roleId ?? ""; }
      set { __pbn__roleId = value; }
    }
    public bool ShouldSerializeroleId() => __pbn__roleId != null;
    public void ResetroleId() => __pbn__roleId = null;

    private int? __pbn__itemId;
    [ProtoMember(3)]
    public int itemId
    {
      get { return __pbn__itemId ?? default(int); }
      set { __pbn__itemId = value; }
    }
    public bool ShouldSerializeitemId() => __pbn__itemId != null;
    public void ResetitemId() => __pbn__itemId = null;

    private int? __pbn__compoundTimes;
    [ProtoMember(4)]
    public int compoundTimes
    {
      get { return __pbn__compoundTimes ?? default(int); }
      set { __pbn__compoundTimes = value; }
    }
    public bool ShouldSerializecompoundTimes() => __pbn__compoundTimes != null;
    public void ResetcompoundTimes() => __pbn__compoundTimes = null;

  }

}
