/*
 * Describes one soldier as a protobuf-net message: a string id, three optional integers for config
 * id, level and HP percent, and a repeated list of BuffInfo entries. Scalar fields use nullable
 * backing storage so unset values read as empty or 0 and are left out when writing, while the buff
 * list is created in the constructor and written as one field-5 entry per buff.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
[global::ProtoBuf.ProtoContract()]
public class Soldier
{
    public Soldier()
    {
        // Created up front so deserialization and callers append to the same list; the private
        // setter stops it being swapped or nulled from outside.
        this.buffInfoes = new List<BuffInfo>();
    }

    private string __pbn__soldierId;
    private int? __pbn__configSoldierId;
    private int? __pbn__soldierLv;
    private int? __pbn__hpPercent;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"soldierId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string soldierId
    {
        get { return __pbn__soldierId ?? ""; }
        set { __pbn__soldierId = value; }
    }
    public bool ShouldSerializesoldierId() { return __pbn__soldierId != null; }
    public void ResetsoldierId() { __pbn__soldierId = null; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"configSoldierId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int configSoldierId
    {
        get { return __pbn__configSoldierId ?? default(int); }
        set { __pbn__configSoldierId = value; }
    }
    public bool ShouldSerializeconfigSoldierId() { return __pbn__configSoldierId != null; }
    public void ResetconfigSoldierId() { __pbn__configSoldierId = null; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"soldierLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int soldierLv
    {
        get { return __pbn__soldierLv ?? default(int); }
        set { __pbn__soldierLv = value; }
    }
    public bool ShouldSerializesoldierLv() { return __pbn__soldierLv != null; }
    public void ResetsoldierLv() { __pbn__soldierLv = null; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"hpPercent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hpPercent
    {
        // Nothing here limits hpPercent to 0..100; any int is stored and sent, and a negative
        // value costs ten bytes as a TwosComplement varint.
        get { return __pbn__hpPercent ?? default(int); }
        set { __pbn__hpPercent = value; }
    }
    public bool ShouldSerializehpPercent() { return __pbn__hpPercent != null; }
    public void ResethpPercent() { __pbn__hpPercent = null; }

    [global::ProtoBuf.ProtoMember(5, Name=@"buffInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<BuffInfo> buffInfoes { get; private set; }
}
