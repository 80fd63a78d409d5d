/*
 * Protobuf-net message holding a single optional int under field 1, written only when set; an
 * unset Code reads as 0.
 */
namespace Backpack
{
  using ProtoBuf;

  [ProtoContract()]
  public class ItemCompoundRsp
  {
    public ItemCompoundRsp() {}
    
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
