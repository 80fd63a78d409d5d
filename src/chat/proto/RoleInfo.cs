/*
 * Protobuf-net message with six optional fields: roleId, roleName and uniqueFlag as strings, and
 * roleLv, roleAvatar and rankScore as ints. Each field keeps a nullable backing value, so
 * protobuf-net writes only what has been assigned, while the getters hide absence behind "" or 0.
 * OfflineMessage, PushMessageRsp and PushBottleMessageRsp embed it.
 */
namespace chat.proto
{
  using ProtoBuf;
  using System.ComponentModel;

  [ProtoContract()]
  public class RoleInfo
  {
    public RoleInfo() {}
    
    /// <summary>
    /// Setting this to null through the setter unsets it just like ResetroleId, so a later
    /// serialization omits field 1.
    /// </summary>
    private string __pbn__roleId;
    [ProtoMember(1)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string roleId
    {
      get { return __pbn__roleId ?? ""; }
      set { __pbn__roleId = value; }
    }
    public bool ShouldSerializeroleId() => __pbn__roleId != null;
    public void ResetroleId() => __pbn__roleId = null;

    private string __pbn__roleName;
    [ProtoMember(2)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string roleName
    {
      get { return __pbn__roleName ?? ""; }
      set { __pbn__roleName = value; }
    }
    public bool ShouldSerializeroleName() => __pbn__roleName != null;
    public void ResetroleName() => __pbn__roleName = null;

    /// <summary>
    /// roleLv, roleAvatar and rankScore all read 0 when unset; use their ShouldSerialize methods to
    /// tell an absent value from an explicit 0.
    /// </summary>
    private int? __pbn__roleLv;
    [ProtoMember(3)]
    public int roleLv
    {
      get { return __pbn__roleLv ?? default(int); }
      set { __pbn__roleLv = value; }
    }
    public bool ShouldSerializeroleLv() => __pbn__roleLv != null;
    public void ResetroleLv() => __pbn__roleLv = null;

    private int? __pbn__roleAvatar;
    [ProtoMember(4)]
    public int roleAvatar
    {
      get { return __pbn__roleAvatar ?? default(int); }
      set { __pbn__roleAvatar = value; }
    }
    public bool ShouldSerializeroleAvatar() => __pbn__roleAvatar != null;
    public void ResetroleAvatar() => __pbn__roleAvatar = null;

    /// <summary>
    /// Field 5 has no explicit Name, so its schema name comes from the property name uniqueFlag.
    /// </summary>
    private string __pbn__uniqueFlag;
    [ProtoMember(5)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string uniqueFlag
    {
      get { return __pbn__uniqueFlag ?? ""; }
      set { __pbn__uniqueFlag = value; }
    }
    public bool ShouldSerializeuniqueFlag() => __pbn__uniqueFlag != null;
    public void ResetuniqueFlag() => __pbn__uniqueFlag = null;

    private int? __pbn__rankScore;
    [ProtoMember(6)]
    public int rankScore
    {
      get { return __pbn__rankScore ?? default(int); }
      set { __pbn__rankScore = value; }
    }
    public bool ShouldSerializerankScore() => __pbn__rankScore != null;
    public void ResetrankScore() => __pbn__rankScore = null;

  }

}
