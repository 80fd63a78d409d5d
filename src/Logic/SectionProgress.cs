/*
 * Declares protobuf-net message contracts: section progress with its event and item records, and
 * request/response messages for login data, data changes, avatar changes, role info lookups and
 * lineup entries. Most scalar members share one pattern. A nullable backing field records whether
 * a value was ever assigned, and the public property reads it back with a 0, false or empty-string
 * fallback. A ShouldSerializeX/ResetX pair, which protobuf-net finds by name, lets the serializer
 * omit unset fields and lets callers clear them. List members are created in constructors so they
 * are never null, while array and nested-message members stay null until assigned or decoded.
 */
using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// Holds a progress record: a part id, a list of event records, two section numbers and an array of
/// item ids. Each member is written under its own field number.
/// </summary>
[global::ProtoBuf.ProtoContract()]
public  class SectionProgress
{
	/// <summary>
	/// A null backing field means "never set", which is not the same as an explicit 0. The
	/// ShouldSerialize methods test exactly this.
	/// </summary>
	private int? __pbn__partId;
	private int? __pbn__lastSection;
	private int? __pbn__selectSection;
	/// <summary>
	/// Creates Events up front so callers can add to it without a null check. Protobuf
	/// repeated-field merging appends decoded entries to this existing list, so deserializing twice
	/// into one instance concatenates the events.
	/// </summary>
	public SectionProgress()
	{
		this.Events = new List<Events>();
	}

	/// <summary>
	/// Field number 1 identifies this value on the wire; renumbering breaks compatibility with data
	/// already encoded. TwosComplement is plain varint encoding, so a negative value takes ten
	/// bytes rather than being zigzag-compressed.
	/// </summary>
	[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"partId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int partId
	{
		// Returns 0 when unset, so a reader cannot tell "absent" from "zero" through this property
		// alone. Call ShouldSerializepartId for that.
		get { return __pbn__partId ?? default(int); }
		set { __pbn__partId = value; }
	}
  /// <summary>
  /// protobuf-net calls this by naming convention before writing the field. It returns false only
  /// while the backing field is null, so assigning 0 explicitly still puts the field on the wire.
  /// </summary>
  public bool ShouldSerializepartId() => __pbn__partId != null;
  /// <summary>
  /// Returns the field to the unset state: it is skipped on the next serialize and the getter falls
  /// back to 0.
  /// </summary>
  public void ResetpartId() => __pbn__partId = null;


	/// <summary>
	/// A repeated message field. Each element is encoded as its own tag-2 entry holding an Events
	/// message.
	/// </summary>
	[global::ProtoBuf.ProtoMember(2, Name=@"events")]
	public List<Events> Events { get; private set; }

	/// <summary>
	/// Follows the same presence pattern as partId under field number 3. An unset value reads as 0
	/// and is not written.
	/// </summary>
	[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"lastSection", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int lastSection
	{
		get { return __pbn__lastSection ?? default(int); }
		set { __pbn__lastSection = value; }
	}
  public bool ShouldSerializelastSection() => __pbn__lastSection != null;
  public void ResetlastSection() => __pbn__lastSection = null;


	/// <summary>
	/// Field number 4 uses the same nullable pattern, so an unsent value reads back as 0.
	/// </summary>
	[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"selectSection", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int selectSection
	{
		get { return __pbn__selectSection ?? default(int); }
		set { __pbn__selectSection = value; }
	}
  public bool ShouldSerializeselectSection() => __pbn__selectSection != null;
  public void ResetselectSection() => __pbn__selectSection = null;


	/// <summary>
	/// Unlike the list above, this array is never created here. It stays null until assigned or
	/// until decoding sees field 5, so readers must null-check before iterating. The schema name is
	/// singular while the property is plural.
	/// </summary>
	[global::ProtoBuf.ProtoMember(5, Name=@"itemId")]
	public int[] itemIds { get; set; }

}
/// <summary>
/// One event entry inside a SectionProgress. It holds three optional integers, each tracked for
/// presence.
/// </summary>
[global::ProtoBuf.ProtoContract()]
public  class Events
{
	/// <summary>
	/// The three nullable fields mark which of the three values were actually set or received.
	/// </summary>
	private int? __pbn__eventId;
	private int? __pbn__partId;
	private int? __pbn__Status;
	/// <summary>
	/// Parameterless constructor that protobuf-net uses to create instances while decoding.
	/// </summary>
	public Events() {}

	[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"eventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int eventId
	{
		get { return __pbn__eventId ?? default(int); }
		set { __pbn__eventId = value; }
	}
  public bool ShouldSerializeeventId() => __pbn__eventId != null;
  public void ReseteventId() => __pbn__eventId = null;


	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"partId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int partId
	{
		get { return __pbn__partId ?? default(int); }
		set { __pbn__partId = value; }
	}
  public bool ShouldSerializepartId() => __pbn__partId != null;
  public void ResetpartId() => __pbn__partId = null;


	/// <summary>
	/// The property is named Status but its schema name is lowercase "status". The wire only
	/// carries tag 3, so either name can change without affecting encoded data.
	/// </summary>
	[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int Status
	{
		get { return __pbn__Status ?? default(int); }
		set { __pbn__Status = value; }
	}
  public bool ShouldSerializeStatus() => __pbn__Status != null;
  public void ResetStatus() => __pbn__Status = null;


}
/// <summary>
/// An item record with a count, an id and a type. It is reused by SectionProgress-free lists in
/// LoginDataGetRsp, under two different field numbers.
/// </summary>
[global::ProtoBuf.ProtoContract()]
public  class ItemInfo
{
	private int? __pbn__Count;
	private int? __pbn__itemId;
	private int? __pbn__itemType;
	public ItemInfo() {}

	/// <summary>
	/// An unset Count reads as 0, the same as an explicit zero count. ShouldSerializeCount tells
	/// the two apart.
	/// </summary>
	[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int Count
	{
		get { return __pbn__Count ?? default(int); }
		set { __pbn__Count = value; }
	}
  public bool ShouldSerializeCount() => __pbn__Count != null;
  public void ResetCount() => __pbn__Count = null;


	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int itemId
	{
		get { return __pbn__itemId ?? default(int); }
		set { __pbn__itemId = value; }
	}
  public bool ShouldSerializeitemId() => __pbn__itemId != null;
  public void ResetitemId() => __pbn__itemId = null;


	[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int itemType
	{
		get { return __pbn__itemType ?? default(int); }
		set { __pbn__itemType = value; }
	}
  public bool ShouldSerializeitemType() => __pbn__itemType != null;
  public void ResetitemType() => __pbn__itemType = null;


}
namespace Logic
{
  /// <summary>
  /// A request carrying a command number and a user id string, encoded as tag 1 varint and tag 2
  /// string.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class LoginDataGetReq
  {

    private int? __pbn__Cmd;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Cmd
    {
      get { return __pbn__Cmd ?? default(int); }
      set { __pbn__Cmd = value; }
    }
    public bool ShouldSerializeCmd() => __pbn__Cmd != null;
    public void ResetCmd() => __pbn__Cmd = null;

    /// <summary>
    /// For strings, null marks "unset". The getter turns that into "", so an explicitly assigned
    /// empty string is distinguishable only through ShouldSerializeuserId.
    /// </summary>
    private string __pbn__userId;
    /// <summary>
    /// No Name is given, so the property name serves as the schema name. DefaultValue("") declares
    /// the empty string as this member's default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2)]
    [global::System.ComponentModel.DefaultValue("")]
    public string userId
    {
      get { return __pbn__userId ?? ""; }
      set { __pbn__userId = value; }
    }
    public bool ShouldSerializeuserId() => __pbn__userId != null;
    public void ResetuserId() => __pbn__userId = null;

  }

  /// <summary>
  /// A large response message mixing scalar profile values, nested messages, string and message
  /// lists, and integer arrays under field numbers 1 to 42. Each member can be present or absent
  /// independently.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class LoginDataGetRsp
  {
    /// <summary>
    /// Creates every List member so none is ever null. The int[] members and the nested
    /// fightReconnectInfo and sectionProgress are not created here and remain null until set or
    /// decoded.
    /// </summary>
    public LoginDataGetRsp()
    {
      this.Soldiers = new List<Soldier>();
      this.lineupPVPs = new List<string>();
      this.itemInfoes = new List<ItemInfo>();
      this.infiniteSectionLineups = new List<string>();
      this.generalSectionLineups = new List<string>();
      this.friendLists = new List<RoleInfo>();
      this.friendApplyLists = new List<RoleInfo>();
      this.emailLists = new List<EmailData>();
      this.dispatchingSoldiers = new List<string>();
      this.loginAnnouncements = new List<Announcement>();
      this.taskLists = new List<TaskInfo>();
      this.dispatchTaskLists = new List<DispatchTaskInfo>();
      this.infiniteSectionItems = new List<ItemInfo>();
    }

    private int? __pbn__Code;
    /// <summary>
    /// This is the only member in the class that also declares DefaultValue(0). Presence is still
    /// decided by ShouldSerializeCode, which checks for null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Code
    {
      get { return __pbn__Code ?? default(int); }
      set { __pbn__Code = value; }
    }
    public bool ShouldSerializeCode() => __pbn__Code != null;
    public void ResetCode() => __pbn__Code = null;

    /// <summary>
    /// Like every string member here, it reads as "" when unset and is written only after an
    /// assignment.
    /// </summary>
    private string __pbn__roleId;
    [global::ProtoBuf.ProtoMember(2)]
    [global::System.ComponentModel.DefaultValue("")]
    public string roleId
    {
      get { return __pbn__roleId ?? ""; }
      set { __pbn__roleId = value; }
    }
    public bool ShouldSerializeroleId() => __pbn__roleId != null;
    public void ResetroleId() => __pbn__roleId = null;

    private string __pbn__accessToken;
    [global::ProtoBuf.ProtoMember(3)]
    [global::System.ComponentModel.DefaultValue("")]
    public string accessToken
    {
      get { return __pbn__accessToken ?? ""; }
      set { __pbn__accessToken = value; }
    }
    public bool ShouldSerializeaccessToken() => __pbn__accessToken != null;
    public void ResetaccessToken() => __pbn__accessToken = null;

    private string __pbn__refreshToken;
    [global::ProtoBuf.ProtoMember(4)]
    [global::System.ComponentModel.DefaultValue("")]
    public string refreshToken
    {
      get { return __pbn__refreshToken ?? ""; }
      set { __pbn__refreshToken = value; }
    }
    public bool ShouldSerializerefreshToken() => __pbn__refreshToken != null;
    public void ResetrefreshToken() => __pbn__refreshToken = null;

    private string __pbn__roleName;
    [global::ProtoBuf.ProtoMember(5)]
    [global::System.ComponentModel.DefaultValue("")]
    public string roleName
    {
      get { return __pbn__roleName ?? ""; }
      set { __pbn__roleName = value; }
    }
    public bool ShouldSerializeroleName() => __pbn__roleName != null;
    public void ResetroleName() => __pbn__roleName = null;

    /// <summary>
    /// The roleLv, roleExp and roleAvatar members that follow repeat the nullable-int pattern under
    /// tags 6 to 8.
    /// </summary>
    private int? __pbn__roleLv;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"roleLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int roleLv
    {
      get { return __pbn__roleLv ?? default(int); }
      set { __pbn__roleLv = value; }
    }
    public bool ShouldSerializeroleLv() => __pbn__roleLv != null;
    public void ResetroleLv() => __pbn__roleLv = null;

    private int? __pbn__roleExp;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"roleExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int roleExp
    {
      get { return __pbn__roleExp ?? default(int); }
      set { __pbn__roleExp = value; }
    }
    public bool ShouldSerializeroleExp() => __pbn__roleExp != null;
    public void ResetroleExp() => __pbn__roleExp = null;

    private int? __pbn__roleAvatar;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"roleAvatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int roleAvatar
    {
      get { return __pbn__roleAvatar ?? default(int); }
      set { __pbn__roleAvatar = value; }
    }
    public bool ShouldSerializeroleAvatar() => __pbn__roleAvatar != null;
    public void ResetroleAvatar() => __pbn__roleAvatar = null;

    /// <summary>
    /// Gold, Diamond and Vitality use tags 9, 10 and 11 in this message. DataModifyRsp numbers the
    /// same names differently.
    /// </summary>
    private int? __pbn__Gold;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Gold
    {
      get { return __pbn__Gold ?? default(int); }
      set { __pbn__Gold = value; }
    }
    public bool ShouldSerializeGold() => __pbn__Gold != null;
    public void ResetGold() => __pbn__Gold = null;

    private int? __pbn__Diamond;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Diamond
    {
      get { return __pbn__Diamond ?? default(int); }
      set { __pbn__Diamond = value; }
    }
    public bool ShouldSerializeDiamond() => __pbn__Diamond != null;
    public void ResetDiamond() => __pbn__Diamond = null;

    private int? __pbn__Vitality;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"vitality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Vitality
    {
      get { return __pbn__Vitality ?? default(int); }
      set { __pbn__Vitality = value; }
    }
    public bool ShouldSerializeVitality() => __pbn__Vitality != null;
    public void ResetVitality() => __pbn__Vitality = null;

    /// <summary>
    /// The schema name is singular "soldier" while the property is plural. Elements accumulate in
    /// the list created by the constructor.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, Name = @"soldier")]
    public List<Soldier> Soldiers { get; private set; }

    /// <summary>
    /// A nested message with no backing field or ShouldSerialize pair. Absence shows up as null
    /// rather than as a default instance.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13)]
    public FightReconnectInfo fightReconnectInfo { get; set; }

    /// <summary>
    /// The lineup, friend and section lists from here on are filled by appending decoded elements.
    /// Each one starts empty rather than null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, Name = @"lineupPVP")]
    public List<string> lineupPVPs { get; private set; }

    [global::ProtoBuf.ProtoMember(15, Name = @"itemInfo")]
    public List<ItemInfo> itemInfoes { get; private set; }

    [global::ProtoBuf.ProtoMember(16, Name = @"infiniteSectionLineup")]
    public List<string> infiniteSectionLineups { get; private set; }

    [global::ProtoBuf.ProtoMember(17, Name = @"generalSectionLineup")]
    public List<string> generalSectionLineups { get; private set; }

    [global::ProtoBuf.ProtoMember(18, Name = @"friendList")]
    public List<RoleInfo> friendLists { get; private set; }

    private string __pbn__uniqueFlag;
    [global::ProtoBuf.ProtoMember(19)]
    [global::System.ComponentModel.DefaultValue("")]
    public string uniqueFlag
    {
      get { return __pbn__uniqueFlag ?? ""; }
      set { __pbn__uniqueFlag = value; }
    }
    public bool ShouldSerializeuniqueFlag() => __pbn__uniqueFlag != null;
    public void ResetuniqueFlag() => __pbn__uniqueFlag = null;

    private int? __pbn__rankScore;
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"rankScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rankScore
    {
      get { return __pbn__rankScore ?? default(int); }
      set { __pbn__rankScore = value; }
    }
    public bool ShouldSerializerankScore() => __pbn__rankScore != null;
    public void ResetrankScore() => __pbn__rankScore = null;

    private int? __pbn__Sex;
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Sex
    {
      get { return __pbn__Sex ?? default(int); }
      set { __pbn__Sex = value; }
    }
    public bool ShouldSerializeSex() => __pbn__Sex != null;
    public void ResetSex() => __pbn__Sex = null;

    private int? __pbn__Badge;
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"badge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Badge
    {
      get { return __pbn__Badge ?? default(int); }
      set { __pbn__Badge = value; }
    }
    public bool ShouldSerializeBadge() => __pbn__Badge != null;
    public void ResetBadge() => __pbn__Badge = null;

    [global::ProtoBuf.ProtoMember(23, Name = @"friendApplyList")]
    public List<RoleInfo> friendApplyLists { get; private set; }

    [global::ProtoBuf.ProtoMember(24, Name = @"emailList")]
    public List<EmailData> emailLists { get; private set; }

    private int? __pbn__currentSignId;
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name = @"currentSignId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int currentSignId
    {
      get { return __pbn__currentSignId ?? default(int); }
      set { __pbn__currentSignId = value; }
    }
    public bool ShouldSerializecurrentSignId() => __pbn__currentSignId != null;
    public void ResetcurrentSignId() => __pbn__currentSignId = null;

    /// <summary>
    /// A nullable bool gives the same presence tracking as the ints. An unset value reads as false,
    /// identical to an explicit false, until ShouldSerializeSign is checked.
    /// </summary>
    private bool? __pbn__Sign;
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name = @"sign")]
    public bool Sign
    {
      get { return __pbn__Sign ?? default(bool); }
      set { __pbn__Sign = value; }
    }
    public bool ShouldSerializeSign() => __pbn__Sign != null;
    public void ResetSign() => __pbn__Sign = null;

    private int? __pbn__loginDay;
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name = @"loginDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int loginDay
    {
      get { return __pbn__loginDay ?? default(int); }
      set { __pbn__loginDay = value; }
    }
    public bool ShouldSerializeloginDay() => __pbn__loginDay != null;
    public void ResetloginDay() => __pbn__loginDay = null;

    /// <summary>
    /// Each of these int arrays is null, not empty, when the response carries no elements for its
    /// tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(28, Name = @"getLoginReward")]
    public int[] getLoginRewards { get; set; }

    [global::ProtoBuf.ProtoMember(29, Name = @"getUpgradeReward")]
    public int[] getUpgradeRewards { get; set; }

    [global::ProtoBuf.ProtoMember(30, Name = @"getVitalityReward")]
    public int[] getVitalityRewards { get; set; }

    [global::ProtoBuf.ProtoMember(31)]
    public List<string> dispatchingSoldiers { get; private set; }

    /// <summary>
    /// No Name or DataFormat is given. The property name becomes the schema name, and the bool uses
    /// its default encoding.
    /// </summary>
    private bool? __pbn__shieldStatus;
    [global::ProtoBuf.ProtoMember(32)]
    public bool shieldStatus
    {
      get { return __pbn__shieldStatus ?? default(bool); }
      set { __pbn__shieldStatus = value; }
    }
    public bool ShouldSerializeshieldStatus() => __pbn__shieldStatus != null;
    public void ResetshieldStatus() => __pbn__shieldStatus = null;

    [global::ProtoBuf.ProtoMember(33, Name = @"loginAnnouncement")]
    public List<Announcement> loginAnnouncements { get; private set; }

    /// <summary>
    /// Omits DataFormat. For int, protobuf-net's default is the same varint encoding that
    /// TwosComplement names explicitly elsewhere, so the wire form matches the other int members.
    /// </summary>
    private int? __pbn__taskBoxId;
    [global::ProtoBuf.ProtoMember(34)]
    public int taskBoxId
    {
      get { return __pbn__taskBoxId ?? default(int); }
      set { __pbn__taskBoxId = value; }
    }
    public bool ShouldSerializetaskBoxId() => __pbn__taskBoxId != null;
    public void ResettaskBoxId() => __pbn__taskBoxId = null;

    [global::ProtoBuf.ProtoMember(35, Name = @"taskList")]
    public List<TaskInfo> taskLists { get; private set; }

    [global::ProtoBuf.ProtoMember(36, Name = @"dispatchTaskList")]
    public List<DispatchTaskInfo> dispatchTaskLists { get; private set; }

    /// <summary>
    /// cardUnlockLists and relicsUnlockLists follow the array pattern under tags 37 and 38.
    /// </summary>
    [global::ProtoBuf.ProtoMember(37, Name = @"cardUnlockList")]
    public int[] cardUnlockLists { get; set; }

    [global::ProtoBuf.ProtoMember(38, Name = @"relicsUnlockList")]
    public int[] relicsUnlockLists { get; set; }

    private int? __pbn__winNum;
    [global::ProtoBuf.ProtoMember(39)]
    public int winNum
    {
      get { return __pbn__winNum ?? default(int); }
      set { __pbn__winNum = value; }
    }
    public bool ShouldSerializewinNum() => __pbn__winNum != null;
    public void ResetwinNum() => __pbn__winNum = null;


    /// <summary>
    /// Embeds the SectionProgress message defined above. It is null unless assigned or present in
    /// the decoded data.
    /// </summary>
    [global::ProtoBuf.ProtoMember(40)]
    public SectionProgress sectionProgress { get; set; }
    /// <summary>
    /// Uses the same ItemInfo type as itemInfoes (tag 15) but is a separate list under tag 41.
    /// Entries decoded for one never land in the other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(41)]
    public List<ItemInfo> infiniteSectionItems { get; private set; }
    
    /// <summary>
    /// The newest member, at tag 42. Like the others, it reads as 0 when the sender omits it.
    /// </summary>
    private int? __pbn__challengeSectionType;
    [global::ProtoBuf.ProtoMember(42)]
    public int challengeSectionType
    {
      get { return __pbn__challengeSectionType ?? default(int); }
      set { __pbn__challengeSectionType = value; }
    }
    public bool ShouldSerializechallengeSectionType() => __pbn__challengeSectionType != null;
    public void ResetchallengeSectionType() => __pbn__challengeSectionType = null;
  }

  /// <summary>
  /// A request with a command, a role id string and two integers, count and dataType. All four are
  /// optional on the wire.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class DataModifyReq
  {

    private int? __pbn__Cmd;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Cmd
    {
      get { return __pbn__Cmd ?? default(int); }
      set { __pbn__Cmd = value; }
    }
    public bool ShouldSerializeCmd() => __pbn__Cmd != null;
    public void ResetCmd() => __pbn__Cmd = null;

    private string __pbn__roleId;
    [global::ProtoBuf.ProtoMember(2)]
    [global::System.ComponentModel.DefaultValue("")]
    public string roleId
    {
      get { return __pbn__roleId ?? ""; }
      set { __pbn__roleId = value; }
    }
    public bool ShouldSerializeroleId() => __pbn__roleId != null;
    public void ResetroleId() => __pbn__roleId = null;

    private int? __pbn__Count;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Count
    {
      get { return __pbn__Count ?? default(int); }
      set { __pbn__Count = value; }
    }
    public bool ShouldSerializeCount() => __pbn__Count != null;
    public void ResetCount() => __pbn__Count = null;

    /// <summary>
    /// Unset reads as 0, so a sender that forgets to assign dataType produces a message
    /// indistinguishable from one sending 0 through the property alone.
    /// </summary>
    private int? __pbn__dataType;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"dataType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dataType
    {
      get { return __pbn__dataType ?? default(int); }
      set { __pbn__dataType = value; }
    }
    public bool ShouldSerializedataType() => __pbn__dataType != null;
    public void ResetdataType() => __pbn__dataType = null;

  }

  /// <summary>
  /// A response with a code and three currency-like integers. Here gold is tag 2, vitality tag 3
  /// and diamond tag 4. Copying between this and LoginDataGetRsp must go property by property,
  /// since the same names carry different tag numbers.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class DataModifyRsp
  {

    private int? __pbn__Code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Code
    {
      get { return __pbn__Code ?? default(int); }
      set { __pbn__Code = value; }
    }
    public bool ShouldSerializeCode() => __pbn__Code != null;
    public void ResetCode() => __pbn__Code = null;

    private int? __pbn__Gold;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Gold
    {
      get { return __pbn__Gold ?? default(int); }
      set { __pbn__Gold = value; }
    }
    public bool ShouldSerializeGold() => __pbn__Gold != null;
    public void ResetGold() => __pbn__Gold = null;

    private int? __pbn__Vitality;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"vitality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Vitality
    {
      get { return __pbn__Vitality ?? default(int); }
      set { __pbn__Vitality = value; }
    }
    public bool ShouldSerializeVitality() => __pbn__Vitality != null;
    public void ResetVitality() => __pbn__Vitality = null;

    private int? __pbn__Diamond;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Diamond
    {
      get { return __pbn__Diamond ?? default(int); }
      set { __pbn__Diamond = value; }
    }
    public bool ShouldSerializeDiamond() => __pbn__Diamond != null;
    public void ResetDiamond() => __pbn__Diamond = null;

  }

  /// <summary>
  /// A request with a command, a role id and the new avatar number.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class RoleAvatarChangeReq
  {
    private int? __pbn__Cmd;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Cmd
    {
      get { return __pbn__Cmd ?? default(int); }
      set { __pbn__Cmd = value; }
    }
    public bool ShouldSerializeCmd() => __pbn__Cmd != null;
    public void ResetCmd() => __pbn__Cmd = null;

    private string __pbn__roleId;
    [global::ProtoBuf.ProtoMember(2)]
    [global::System.ComponentModel.DefaultValue("")]
    public string roleId
    {
      get { return __pbn__roleId ?? ""; }
      set { __pbn__roleId = value; }
    }
    public bool ShouldSerializeroleId() => __pbn__roleId != null;
    public void ResetroleId() => __pbn__roleId = null;

    /// <summary>
    /// Tag 3 here. An unset value reads as 0, so a request that never assigns it looks like a
    /// request for 0 unless ShouldSerializenewRoleAvatar is checked.
    /// </summary>
    private int? __pbn__newRoleAvatar;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"newRoleAvatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int newRoleAvatar
    {
      get { return __pbn__newRoleAvatar ?? default(int); }
      set { __pbn__newRoleAvatar = value; }
    }
    public bool ShouldSerializenewRoleAvatar() => __pbn__newRoleAvatar != null;
    public void ResetnewRoleAvatar() => __pbn__newRoleAvatar = null;

  }

  /// <summary>
  /// A response carrying only a code. An unset code reads as 0.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class RoleAvatarChangeRsp
  {

    private int? __pbn__Code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Code
    {
      get { return __pbn__Code ?? default(int); }
      set { __pbn__Code = value; }
    }
    public bool ShouldSerializeCode() => __pbn__Code != null;
    public void ResetCode() => __pbn__Code = null;

  }

  /// <summary>
  /// Has the same wire layout as LoginDataGetReq (tag 1 varint, tag 2 string). Bytes encoded as one
  /// decode without error as the other, with userId landing in roleId.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class RoleInfoGetReq
  {

    private int? __pbn__Cmd;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Cmd
    {
      get { return __pbn__Cmd ?? default(int); }
      set { __pbn__Cmd = value; }
    }
    public bool ShouldSerializeCmd() => __pbn__Cmd != null;
    public void ResetCmd() => __pbn__Cmd = null;

    private string __pbn__roleId;
    [global::ProtoBuf.ProtoMember(2)]
    [global::System.ComponentModel.DefaultValue("")]
    public string roleId
    {
      get { return __pbn__roleId ?? ""; }
      set { __pbn__roleId = value; }
    }
    public bool ShouldSerializeroleId() => __pbn__roleId != null;
    public void ResetroleId() => __pbn__roleId = null;

  }

  /// <summary>
  /// A lineup entry pairing a soldier config id with a level. Both are optional integers under tags
  /// 1 and 2.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class Lineup
  {

    private int? __pbn__configSoldierId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"configSoldierId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int configSoldierId
    {
      get { return __pbn__configSoldierId ?? default(int); }
      set { __pbn__configSoldierId = value; }
    }
    public bool ShouldSerializeconfigSoldierId() => __pbn__configSoldierId != null;
    public void ResetconfigSoldierId() => __pbn__configSoldierId = null;

    /// <summary>
    /// An absent level reads as 0. Use ShouldSerializesoldierLv to tell whether a level was
    /// actually sent.
    /// </summary>
    private int? __pbn__soldierLv;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"soldierLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int soldierLv
    {
      get { return __pbn__soldierLv ?? default(int); }
      set { __pbn__soldierLv = value; }
    }
    public bool ShouldSerializesoldierLv() => __pbn__soldierLv != null;
    public void ResetsoldierLv() => __pbn__soldierLv = null;

  }
}
