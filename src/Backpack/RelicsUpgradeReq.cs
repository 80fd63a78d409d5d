/*
 * Protobuf-net message carrying Cmd, roleId and itemId as fields 1 to 3, the same numbers
 * RelicsUnlockReq uses. Presence lives in nullable backing fields: ShouldSerialize reports it to
 * protobuf-net and Reset clears it.
 */
namespace Backpack
{
  using ProtoBuf;
  using System.ComponentModel;

  [ProtoContract()]
  public class RelicsUpgradeReq
  {
    public RelicsUpgradeReq() {}
    
    /// <summary>
    /// Field numbers, not property names, identify values in the binary encoding, so renumbering
    /// breaks decoding by code still using the old numbers.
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

  }

}
