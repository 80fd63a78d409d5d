/*
 * Protobuf-net message with four optional scalar fields numbered 1 to 4, each backed by a nullable
 * value that records whether it was set. Getters fall back to 0 or "" when unset, so callers
 * reading only the properties cannot see presence without the ShouldSerialize methods.
 */
namespace Backpack
{
  using ProtoBuf;
  using System.ComponentModel;

  [ProtoContract()]
  public class ItemMakeReq
  {
    public ItemMakeReq() {}
    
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
      // Assigning null here clears presence the same way ResetroleId does, and the getter then
      // returns "".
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

    private int? __pbn__Count;
    [ProtoMember(4, Name=@"count")]
    public int Count
    {
      get { return __pbn__Count ?? default(int); }
      set { __pbn__Count = value; }
    }
    public bool ShouldSerializeCount() => __pbn__Count != null;
    public void ResetCount() => __pbn__Count = null;

  }

}
