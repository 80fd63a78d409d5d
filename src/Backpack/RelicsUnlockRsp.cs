/*
 * Protobuf-net message whose only field is an optional int at number 1; reading Code before it is
 * set yields 0.
 */
namespace Backpack
{
  using ProtoBuf;

  [ProtoContract()]
  public class RelicsUnlockRsp
  {
    public RelicsUnlockRsp() {}
    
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
