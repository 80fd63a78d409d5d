/*
 * Protobuf-net message holding an optional int Code at field 1 and an optional string soldierId at
 * field 2. Each field is tracked for presence by a nullable backing field.
 */
namespace Backpack
{
  using ProtoBuf;
  using System.ComponentModel;

  [ProtoContract()]
  public class SoldierUnlockRsp
  {
    public SoldierUnlockRsp() {}
    
    private int? __pbn__Code;
    [ProtoMember(1, Name=@"code")]
    public int Code
    {
      get { return __pbn__Code ?? default(int); }
      set { __pbn__Code = value; }
    }
    public bool ShouldSerializeCode() => __pbn__Code != null;
    public void ResetCode() => __pbn__Code = null;

    /// <summary>
    /// The DefaultValue attribute declares "", matching what the getter returns when this field is
    /// unset.
    /// </summary>
    private string __pbn__soldierId;
    [ProtoMember(2)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string soldierId
    {
      get { return __pbn__soldierId ?? ""; }
      set { __pbn__soldierId = value; }
    }
    public bool ShouldSerializesoldierId() => __pbn__soldierId != null;
    public void ResetsoldierId() => __pbn__soldierId = null;

  }

}
