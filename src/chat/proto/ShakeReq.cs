/*
 * Protobuf-net message with three optional strings: roleId at field 1, Token at field 2 and
 * Version at field 3. Each is written only when non-null and reads as "" otherwise. The getter
 * alone therefore cannot tell a missing field from an empty one.
 */
namespace chat.proto
{
  using System;
  using ProtoBuf;
  using System.ComponentModel;

  [ProtoContract()]
  public class ShakeReq
  {
    public ShakeReq() {}
    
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

    /// <summary>
    /// The Name gives the lower-case schema name "token" while the C# property is Token, so
    /// renaming the property leaves that name intact.
    /// </summary>
    private string __pbn__Token;
    [ProtoMember(2, Name=@"token")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string Token
    {
      get { return __pbn__Token ?? ""; }
      set { __pbn__Token = value; }
    }
    public bool ShouldSerializeToken() => __pbn__Token != null;
    public void ResetToken() => __pbn__Token = null;

    private string __pbn__Version;
    [ProtoMember(3, Name=@"version")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string Version
    {
      get { return __pbn__Version ?? ""; }
      set { __pbn__Version = value; }
    }
    public bool ShouldSerializeVersion() => __pbn__Version != null;
    public void ResetVersion() => __pbn__Version = null;

  }

}
