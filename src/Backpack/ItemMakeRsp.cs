/*
 * Protobuf-net message with one optional int at field 1; Code reads 0 when unset and is serialized
 * only after being assigned.
 */
namespace Backpack
{
  using ProtoBuf;

  [ProtoContract()]
  public class ItemMakeRsp
  {
    public ItemMakeRsp() {}
    
    private int? __pbn__Code;
    [ProtoMember(1, Name=@"code")]
    public int Code
    {
      get { return __pbn__Code ?? default(int); }
      set { __pbn__Code = value; }
    }
    public bool ShouldSerializeCode() => __pbn__Code != null;
    public void ResetCode() => __pbn__Code = null;

  }

}
