/*
 * Protobuf-net message with a single optional int, Code, at field 1, omitted from output unless
 * assigned and read as 0 when absent.
 */
namespace Backpack
{
  using ProtoBuf;

  [ProtoContract()]
  public class RelicsUpgradeRsp
  {
    public RelicsUpgradeRsp() {}
    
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
