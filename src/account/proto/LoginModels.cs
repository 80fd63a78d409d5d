/*
 * Defines protobuf-net message contracts for request/response pairs: account login and token
 * flows, daily activity rewards, and arena PvP results and rankings. Every request puts an int cmd
 * in field 1, and every response puts an int code in field 1. Each optional scalar sits in a
 * nullable backing field, and its public getter turns null into 0 or "". The ShouldSerializeX and
 * ResetX pairs follow protobuf-net naming conventions, so only values that were actually assigned
 * get written. Only field numbers reach the wire. Changing a number breaks any peer using the old
 * layout, but renaming a property does not.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace account.proto
{
    // 令牌刷新请求
    [ProtoBuf.ProtoContract()]
    public  class TokenRefreshReq
    {
        /// <summary>
        /// Null means Cmd was never assigned. A fresh TokenRefreshReq reports Cmd as 0 and
        /// ShouldSerializeCmd as false, so field 1 is left out. After Cmd = 0 the field is written
        /// as the two bytes 0x08 0x00, because the tag is (1 &lt;&lt; 3) | 0 = 8 and the varint 0
        /// is one byte.
        /// </summary>
        private int? _Cmd;
        /// <summary>
        /// TwosComplement writes a plain varint. Small non-negative values take one or two bytes,
        /// while a negative int always takes ten bytes because it is sign-extended to 64 bits.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Cmd
        {
            get { return _Cmd ?? default(int); }
            set { _Cmd = value; }
        }
        /// <summary>
        /// protobuf-net finds this method by its name, so the suffix must match the property name
        /// exactly, including case.
        /// </summary>
        public bool ShouldSerializeCmd() => _Cmd != null;
        /// <summary>
        /// Puts the member back in the unset state, so the next serialization leaves field 1 out
        /// and a reader's getter again yields 0.
        /// </summary>
        public void ResetCmd() => _Cmd = null;
        
        /// <summary>
        /// The getter returns "" both when the token was never set and when it was set to "". Only
        /// ShouldSerializerefreshToken tells the two apart.
        /// </summary>
        private string _refreshToken;
        /// <summary>
        /// A string is length-delimited (wire type 2), so field 2 starts with tag byte 0x12. For
        /// example, the value "ab" is written as 0x12 0x02 0x61 0x62.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"refreshToken", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string refreshToken
        {
            get { return _refreshToken ?? ""; }
            set { _refreshToken = value; }
        }
        /// <summary>
        /// The lower-case suffix matches the lower-case property name, and protobuf-net needs that
        /// exact match to find the method.
        /// </summary>
        public bool ShouldSerializerefreshToken() => _refreshToken != null;
        public void ResetrefreshToken() => _refreshToken = null;
    }
    
    // 令牌刷新响应
    [ProtoBuf.ProtoContract()]
    public  class TokenRefreshRsp
    {
        /// <summary>
        /// Unlike the other response codes in this file, this one also carries DefaultValue(0).
        /// Presence is still tracked through the nullable field, so an unset code and an explicit 0
        /// both read back as 0.
        /// </summary>
        private int? _Code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Code
        {
            get { return _Code?? default(int); }
            set { _Code = value; }
        }
        /// <summary>
        /// A caller that must tell "no code sent" from "code 0 sent" has to check this method,
        /// because Code alone returns 0 in both cases.
        /// </summary>
        public bool ShouldSerializeCode() => _Code != null;
        public void ResetCode() => _Code = null;
        
        /// <summary>
        /// This is field 2 here. A missing token reads back as "", so an empty-string check cannot
        /// show whether a token was issued.
        /// </summary>
        private string _accessToken;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"accessToken", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string accessToken
        {
            get { return _accessToken ?? ""; }
            set { _accessToken = value; }
        }
        public bool ShouldSerializeaccessToken() => _accessToken != null;
        public void ResetaccessToken() => _accessToken = null;
        
        /// <summary>
        /// This response puts refreshToken in field 3, while TokenRefreshReq uses field 2 for it.
        /// Field numbers are scoped to each message, so the two do not clash.
        /// </summary>
        private string _refreshToken;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"refreshToken", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string refreshToken
        {
            get { return _refreshToken ?? ""; }
            set { _refreshToken = value; }
        }
        public bool ShouldSerializerefreshToken() => _refreshToken != null;
        public void ResetrefreshToken() => _refreshToken = null;
    }

    // 登录相关协议
    [ProtoContract()]
    public class SmsCodeGetReq
    {
        /// <summary>
        /// Same unset-means-zero cmd pattern as the token request.
        /// </summary>
        private int? _Cmd;
        [ProtoMember(1, IsRequired = false, Name = @"cmd", DataFormat = DataFormat.TwosComplement)]
        public int Cmd
        {
            get { return _Cmd ?? default(int); }
            set { _Cmd = value; }
        }
        public bool ShouldSerializeCmd() => _Cmd != null;
        public void ResetCmd() => _Cmd = null;

        /// <summary>
        /// A null account is skipped on the wire, and a receiver reading it gets "".
        /// </summary>
        private string _Account;
        [ProtoMember(2, IsRequired = false, Name = @"account", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string Account
        {
            get { return _Account ?? ""; }
            set { _Account = value; }
        }
        public bool ShouldSerializeAccount() => _Account != null;
        public void ResetAccount() => _Account = null;

        /// <summary>
        /// Field 3 is an int varint. When it is absent the receiver sees codeType 0, the same as an
        /// explicit 0, unless it checks ShouldSerializecodeType.
        /// </summary>
        private int? _codeType;
        [ProtoMember(3, IsRequired = false, Name = @"codeType", DataFormat = DataFormat.TwosComplement)]
        public int codeType
        {
            get { return _codeType ?? default(int); }
            set { _codeType = value; }
        }
        public bool ShouldSerializecodeType() => _codeType != null;
        public void ResetcodeType() => _codeType = null;
    }

    /// <summary>
    /// Carries only the result code. A message with nothing assigned serializes to zero bytes, and
    /// reading that back gives Code 0.
    /// </summary>
    [ProtoContract()]
    public class SmsCodeGetRsp
    {
        private int? _Code;
        [ProtoMember(1, IsRequired = false, Name = @"code", DataFormat = DataFormat.TwosComplement)]
        public int Code
        {
            get { return _Code ?? default(int); }
            set { _Code = value; }
        }
        public bool ShouldSerializeCode() => _Code != null;
        public void ResetCode() => _Code = null;
    }

    /// <summary>
    /// Uses fields 1 to 5 in order: cmd, visitorAccount, account, password and smsCode. Each string
    /// field is sent only if it was assigned, including when it was assigned "".
    /// </summary>
    [ProtoContract()]
    public class PhoneNumberBindReq
    {
        private int? _Cmd;
        [ProtoMember(1, IsRequired = false, Name = @"cmd", DataFormat = DataFormat.TwosComplement)]
        public int Cmd
        {
            get { return _Cmd ?? default(int); }
            set { _Cmd = value; }
        }
        public bool ShouldSerializeCmd() => _Cmd != null;
        public void ResetCmd() => _Cmd = null;

        /// <summary>
        /// Field 2 is kept separate from the account in field 3, so both identifiers can travel in
        /// one message.
        /// </summary>
        private string _visitorAccount;
        [ProtoMember(2, IsRequired = false, Name = @"visitorAccount", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string visitorAccount
        {
            get { return _visitorAccount ?? ""; }
            set { _visitorAccount = value; }
        }
        public bool ShouldSerializevisitorAccount() => _visitorAccount != null;
        public void ResetvisitorAccount() => _visitorAccount = null;

        /// <summary>
        /// Field 3 holds the account string. Swapping its number with visitorAccount would make old
        /// and new peers read each other's values crosswise.
        /// </summary>
        private string _Account;
        [ProtoMember(3, IsRequired = false, Name = @"account", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string Account
        {
            get { return _Account ?? ""; }
            set { _Account = value; }
        }
        public bool ShouldSerializeAccount() => _Account != null;
        public void ResetAccount() => _Account = null;

        /// <summary>
        /// The password travels as an ordinary length-delimited string in field 4. Nothing in this
        /// class transforms it.
        /// </summary>
        private string _Password;
        [ProtoMember(4, IsRequired = false, Name = @"password", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string Password
        {
            get { return _Password ?? ""; }
            set { _Password = value; }
        }
        public bool ShouldSerializePassword() => _Password != null;
        public void ResetPassword() => _Password = null;

        /// <summary>
        /// The code is a string in field 5, so any leading zeros are kept as typed.
        /// </summary>
        private string _smsCode;
        [ProtoMember(5, IsRequired = false, Name = @"smsCode", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string smsCode
        {
            get { return _smsCode ?? ""; }
            set { _smsCode = value; }
        }
        public bool ShouldSerializesmsCode() => _smsCode != null;
        public void ResetsmsCode() => _smsCode = null;
    }

    /// <summary>
    /// A bare result code, with the same unset-reads-as-zero behaviour as the other responses.
    /// </summary>
    [ProtoContract()]
    public class PhoneNumberBindRsp
    {
        private int? _Code;
        [ProtoMember(1, IsRequired = false, Name = @"code", DataFormat = DataFormat.TwosComplement)]
        public int Code
        {
            get { return _Code ?? default(int); }
            set { _Code = value; }
        }
        public bool ShouldSerializeCode() => _Code != null;
        public void ResetCode() => _Code = null;
    }

    /// <summary>
    /// Same shape as the bind request, but field 2 is account, field 3 is password and field 4 is
    /// newPassword. These fields are matched by number, not by position or name.
    /// </summary>
    [ProtoContract()]
    public class PasswordResetReq
    {
        private int? _Cmd;
        [ProtoMember(1, IsRequired = false, Name = @"cmd", DataFormat = DataFormat.TwosComplement)]
        public int Cmd
        {
            get { return _Cmd ?? default(int); }
            set { _Cmd = value; }
        }
        public bool ShouldSerializeCmd() => _Cmd != null;
        public void ResetCmd() => _Cmd = null;

        /// <summary>
        /// A null account is left out entirely, while "" is written as a zero-length field (0x12
        /// 0x00).
        /// </summary>
        private string _Account;
        [ProtoMember(2, IsRequired = false, Name = @"account", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string Account
        {
            get { return _Account ?? ""; }
            set { _Account = value; }
        }
        public bool ShouldSerializeAccount() => _Account != null;
        public void ResetAccount() => _Account = null;

        /// <summary>
        /// Field 3 here, where the bind request uses field 4 for password. Moving a property
        /// between these classes without renumbering would change its layout.
        /// </summary>
        private string _Password;
        [ProtoMember(3, IsRequired = false, Name = @"password", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string Password
        {
            get { return _Password ?? ""; }
            set { _Password = value; }
        }
        public bool ShouldSerializePassword() => _Password != null;
        public void ResetPassword() => _Password = null;
        
        /// <summary>
        /// No DataFormat is given here. For a string, protobuf-net still writes a length-delimited
        /// field, so the bytes match the fields that spell out DataFormat.Default.
        /// </summary>
        private string _newPassword;
        [ProtoMember(4, IsRequired = false, Name = @"newPassword")]
        [System.ComponentModel.DefaultValue("")]
        public string newPassword
        {
            get { return _newPassword ?? ""; }
            set { _newPassword = value; }
        }
        public bool ShouldSerializenewPassword() => _newPassword != null;
        public void ResetnewPassword() => _newPassword = null;
        
        /// <summary>
        /// Field 5, with the same implicit string format as newPassword above.
        /// </summary>
        private string _smsCode;
        [ProtoMember(5, IsRequired = false, Name = @"smsCode")]
        [System.ComponentModel.DefaultValue("")]
        public string smsCode
        {
            get { return _smsCode ?? ""; }
            set { _smsCode = value; }
        }
        public bool ShouldSerializesmsCode() => _smsCode != null;
        public void ResetsmsCode() => _smsCode = null;
    }
    
    /// <summary>
    /// A bare result code for the reset call.
    /// </summary>
    [ProtoContract()]
    public class PasswordResetRsp
    {
        private int? _Code;
        [ProtoMember(1, IsRequired = false, Name = @"code", DataFormat = DataFormat.TwosComplement)]
        public int Code
        {
            get { return _Code ?? default(int); }
            set { _Code = value; }
        }
        public bool ShouldSerializeCode() => _Code != null;
        public void ResetCode() => _Code = null;
    }

   
}
namespace Activity
{
    using ProtoBuf;
    using System.Collections.Generic;

    // 每日签到
    [ProtoContract()]
    public class DailySignInReq
    {
        /// <summary>
        /// Only cmd and roleId are sent. Unset values are omitted, so an empty request serializes
        /// to zero bytes.
        /// </summary>
        private int? _Cmd;
        [ProtoMember(1, IsRequired = false, Name = @"cmd", DataFormat = DataFormat.TwosComplement)]
        public int Cmd
        {
            get { return _Cmd ?? default(int); }
            set { _Cmd = value; }
        }
        public bool ShouldSerializeCmd() => _Cmd != null;
        public void ResetCmd() => _Cmd = null;

        /// <summary>
        /// A string role identifier in field 2. Both a missing value and "" read back as "".
        /// </summary>
        private string _roleId;
        [ProtoMember(2, IsRequired = false, Name = @"roleId", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string roleId
        {
            get { return _roleId ?? ""; }
            set { _roleId = value; }
        }
        public bool ShouldSerializeroleId() => _roleId != null;
        public void ResetroleId() => _roleId = null;
    }

    /// <summary>
    /// A bare result code for the sign-in call.
    /// </summary>
    [ProtoContract()]
    public class DailySignInRsp
    {
        private int? _Code;
        [ProtoMember(1, IsRequired = false, Name = @"code", DataFormat = DataFormat.TwosComplement)]
        public int Code
        {
            get { return _Code ?? default(int); }
            set { _Code = value; }
        }
        public bool ShouldSerializeCode() => _Code != null;
        public void ResetCode() => _Code = null;
    }

    // 登录奖励
    [ProtoContract()]
    public class LoginRewardGetReq
    {
        /// <summary>
        /// Has the same field layout as VitalityDispatchReq and UpgradeRewardGetReq. Equal values
        /// produce identical bytes, so the payload alone does not show which of the three was sent,
        /// and the cmd value has to tell them apart.
        /// </summary>
        private int? _Cmd;
        [ProtoMember(1, IsRequired = false, Name = @"cmd", DataFormat = DataFormat.TwosComplement)]
        public int Cmd
        {
            get { return _Cmd ?? default(int); }
            set { _Cmd = value; }
        }
        public bool ShouldSerializeCmd() => _Cmd != null;
        public void ResetCmd() => _Cmd = null;

        /// <summary>
        /// Field 2 holds the role id string, as in the other activity requests.
        /// </summary>
        private string _roleId;
        [ProtoMember(2, IsRequired = false, Name = @"roleId", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string roleId
        {
            get { return _roleId ?? ""; }
            set { _roleId = value; }
        }
        public bool ShouldSerializeroleId() => _roleId != null;
        public void ResetroleId() => _roleId = null;

        /// <summary>
        /// An int in field 3. If it is left unset the receiver reads activityId as 0, the same as
        /// an explicit 0.
        /// </summary>
        private int? _activityId;
        [ProtoMember(3, IsRequired = false, Name = @"activityId", DataFormat = DataFormat.TwosComplement)]
        public int activityId
        {
            get { return _activityId ?? default(int); }
            set { _activityId = value; }
        }
        public bool ShouldSerializeactivityId() => _activityId != null;
        public void ResetactivityId() => _activityId = null;
    }

    /// <summary>
    /// A bare result code for the login-reward call.
    /// </summary>
    [ProtoContract()]
    public class LoginRewardGetRsp
    {
        private int? _Code;
        [ProtoMember(1, IsRequired = false, Name = @"code", DataFormat = DataFormat.TwosComplement)]
        public int Code
        {
            get { return _Code ?? default(int); }
            set { _Code = value; }
        }
        public bool ShouldSerializeCode() => _Code != null;
        public void ResetCode() => _Code = null;
    }

    // 活力寄送
    [ProtoContract()]
    public class VitalityDispatchReq
    {
        /// <summary>
        /// The cmd in field 1 carries the only per-message distinction from the other activity
        /// requests with the same layout.
        /// </summary>
        private int? _Cmd;
        [ProtoMember(1, IsRequired = false, Name = @"cmd", DataFormat = DataFormat.TwosComplement)]
        public int Cmd
        {
            get { return _Cmd ?? default(int); }
            set { _Cmd = value; }
        }
        public bool ShouldSerializeCmd() => _Cmd != null;
        public void ResetCmd() => _Cmd = null;

        /// <summary>
        /// The role id in field 2, with the usual null-to-"" getter.
        /// </summary>
        private string _roleId;
        [ProtoMember(2, IsRequired = false, Name = @"roleId", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string roleId
        {
            get { return _roleId ?? ""; }
            set { _roleId = value; }
        }
        public bool ShouldSerializeroleId() => _roleId != null;
        public void ResetroleId() => _roleId = null;

        /// <summary>
        /// The activity id in field 3. ResetactivityId returns it to the omitted state.
        /// </summary>
        private int? _activityId;
        [ProtoMember(3, IsRequired = false, Name = @"activityId", DataFormat = DataFormat.TwosComplement)]
        public int activityId
        {
            get { return _activityId ?? default(int); }
            set { _activityId = value; }
        }
        public bool ShouldSerializeactivityId() => _activityId != null;
        public void ResetactivityId() => _activityId = null;
    }

    /// <summary>
    /// A bare result code for the dispatch call.
    /// </summary>
    [ProtoContract()]
    public class VitalityDispatchRsp
    {
        private int? _Code;
        [ProtoMember(1, IsRequired = false, Name = @"code", DataFormat = DataFormat.TwosComplement)]
        public int Code
        {
            get { return _Code ?? default(int); }
            set { _Code = value; }
        }
        public bool ShouldSerializeCode() => _Code != null;
        public void ResetCode() => _Code = null;
    }

    // 升级奖励
    [ProtoContract()]
    public class UpgradeRewardGetReq
    {
        /// <summary>
        /// Has the same three-field layout as the other activity reward requests.
        /// </summary>
        private int? _Cmd;
        [ProtoMember(1, IsRequired = false, Name = @"cmd", DataFormat = DataFormat.TwosComplement)]
        public int Cmd
        {
            get { return _Cmd ?? default(int); }
            set { _Cmd = value; }
        }
        public bool ShouldSerializeCmd() => _Cmd != null;
        public void ResetCmd() => _Cmd = null;

        /// <summary>
        /// The role id in field 2.
        /// </summary>
        private string _roleId;
        [ProtoMember(2, IsRequired = false, Name = @"roleId", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string roleId
        {
            get { return _roleId ?? ""; }
            set { _roleId = value; }
        }
        public bool ShouldSerializeroleId() => _roleId != null;
        public void ResetroleId() => _roleId = null;

        /// <summary>
        /// The activity id in field 3. A negative id would take ten bytes on the wire because of
        /// the TwosComplement encoding.
        /// </summary>
        private int? _activityId;
        [ProtoMember(3, IsRequired = false, Name = @"activityId", DataFormat = DataFormat.TwosComplement)]
        public int activityId
        {
            get { return _activityId ?? default(int); }
            set { _activityId = value; }
        }
        public bool ShouldSerializeactivityId() => _activityId != null;
        public void ResetactivityId() => _activityId = null;
    }


    /// <summary>
    /// A bare result code for the upgrade-reward call.
    /// </summary>
    [ProtoContract()]
    public class UpgradeRewardGetRsp
    {
        private int? _Code;
        [ProtoMember(1, IsRequired = false, Name = @"code", DataFormat = DataFormat.TwosComplement)]
        public int Code
        {
            get { return _Code ?? default(int); }
            set { _Code = value; }
        }
        public bool ShouldSerializeCode() => _Code != null;
        public void ResetCode() => _Code = null;
    }
}

// 竞技场相关类
namespace Logic
{
    using ProtoBuf;
    using System.Collections.Generic;

    // PVP战斗结果相关
    [ProtoContract()]
    public class PvpResultGetReq
    {
        /// <summary>
        /// Sends four values: cmd, a uniqueKey string, a roleId string and an int result, in fields
        /// 1 to 4.
        /// </summary>
        private int? _Cmd;
        [ProtoMember(1, IsRequired = false, Name = @"cmd", DataFormat = DataFormat.TwosComplement)]
        public int Cmd
        {
            get { return _Cmd ?? default(int); }
            set { _Cmd = value; }
        }
        public bool ShouldSerializeCmd() => _Cmd != null;
        public void ResetCmd() => _Cmd = null;

        /// <summary>
        /// Field 2 is a string, sent only when assigned, and read back as "" if missing.
        /// </summary>
        private string _uniqueKey;
        [ProtoMember(2, IsRequired = false, Name = @"uniqueKey", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string uniqueKey
        {
            get { return _uniqueKey ?? ""; }
            set { _uniqueKey = value; }
        }
        public bool ShouldSerializeuniqueKey() => _uniqueKey != null;
        public void ResetuniqueKey() => _uniqueKey = null;

        /// <summary>
        /// The role id is field 3 in this message, unlike the activity requests, where it is field
        /// 2.
        /// </summary>
        private string _roleId;
        [ProtoMember(3, IsRequired = false, Name = @"roleId", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string roleId
        {
            get { return _roleId ?? ""; }
            set { _roleId = value; }
        }
        public bool ShouldSerializeroleId() => _roleId != null;
        public void ResetroleId() => _roleId = null;

        /// <summary>
        /// An int in field 4. As with every nullable-backed member here, an unset result and an
        /// explicit 0 look the same through the getter.
        /// </summary>
        private int? _Result;
        [ProtoMember(4, IsRequired = false, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        public int Result
        {
            get { return _Result ?? default(int); }
            set { _Result = value; }
        }
        public bool ShouldSerializeResult() => _Result != null;
        public void ResetResult() => _Result = null;
    }

    /// <summary>
    /// Besides the code, it carries a result, a list of awards, a rank score and a win count.
    /// </summary>
    [ProtoContract()]
    public class PvpResultGetRsp
    {
        private int? _Code;
        [ProtoMember(1, IsRequired = false, Name = @"code", DataFormat = DataFormat.TwosComplement)]
        public int Code
        {
            get { return _Code ?? default(int); }
            set { _Code = value; }
        }
        public bool ShouldSerializeCode() => _Code != null;
        public void ResetCode() => _Code = null;

        /// <summary>
        /// Field 2 is an int. Field 4 holds Result in the request, but here field 2 does.
        /// </summary>
        private int? _Result;
        [ProtoMember(2, IsRequired = false, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        public int Result
        {
            get { return _Result ?? default(int); }
            set { _Result = value; }
        }
        public bool ShouldSerializeResult() => _Result != null;
        public void ResetResult() => _Result = null;

        /// <summary>
        /// A repeated field. Each ItemInfo in the list is written as its own field-3 entry, and an
        /// empty list writes nothing. The list starts empty and has a private setter, so Awards is
        /// never null for callers and is filled by adding to it.
        /// </summary>
        [ProtoMember(3, Name = @"award")]
        public List<ItemInfo> Awards { get; private set; } = new List<ItemInfo>();

        /// <summary>
        /// Field 4 holds the rank score, which is omitted when never assigned.
        /// </summary>
        private int? _rankScore;
        [ProtoMember(4, IsRequired = false, Name = @"rankScore", DataFormat = DataFormat.TwosComplement)]
        public int rankScore
        {
            get { return _rankScore ?? default(int); }
            set { _rankScore = value; }
        }
        public bool ShouldSerializerankScore() => _rankScore != null;
        public void ResetrankScore() => _rankScore = null;

        /// <summary>
        /// Field 5 holds the win count and reads as 0 when absent.
        /// </summary>
        private int? _winNum;
        [ProtoMember(5, IsRequired = false, Name = @"winNum", DataFormat = DataFormat.TwosComplement)]
        public int winNum
        {
            get { return _winNum ?? default(int); }
            set { _winNum = value; }
        }
        public bool ShouldSerializewinNum() => _winNum != null;
        public void ResetwinNum() => _winNum = null;
    }
}

namespace Logic
{
    using ProtoBuf;
    using System.Collections.Generic;

    // 竞技场排行相关类
    [ProtoContract()]
    public class RankingListGetReq
    {
        /// <summary>
        /// Holds just cmd and roleId, the same layout as DailySignInReq.
        /// </summary>
        private int? _Cmd;
        [ProtoMember(1, IsRequired = false, Name = @"cmd", DataFormat = DataFormat.TwosComplement)]
        public int Cmd
        {
            get { return _Cmd ?? default(int); }
            set { _Cmd = value; }
        }
        public bool ShouldSerializeCmd() => _Cmd != null;
        public void ResetCmd() => _Cmd = null;

        /// <summary>
        /// Field 2 holds the role id string.
        /// </summary>
        private string _roleId;
        [ProtoMember(2, IsRequired = false, Name = @"roleId", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string roleId
        {
            get { return _roleId ?? ""; }
            set { _roleId = value; }
        }
        public bool ShouldSerializeroleId() => _roleId != null;
        public void ResetroleId() => _roleId = null;
    }
    
    /// <summary>
    /// Describes one row of a ranking list. It has no cmd or code field, and it is sent only inside
    /// the RankingListGetRsp.Rankingdatas list.
    /// </summary>
    [ProtoContract()]
    public class RankingData
    {
        /// <summary>
        /// ProtoMember gives only the number here. protobuf-net then takes the name from the
        /// property, and strings keep their length-delimited format.
        /// </summary>
        private string _roleName;
        [ProtoMember(1)]
        [System.ComponentModel.DefaultValue("")]
        public string roleName
        {
            get { return _roleName ?? ""; }
            set { _roleName = value; }
        }
        public bool ShouldSerializeroleName() => _roleName != null;
        public void ResetroleName() => _roleName = null;
        
        /// <summary>
        /// Field 2 holds a string, with the same bare attribute as roleName.
        /// </summary>
        private string _roleAvatar;
        [ProtoMember(2)]
        [System.ComponentModel.DefaultValue("")]
        public string roleAvatar
        {
            get { return _roleAvatar ?? ""; }
            set { _roleAvatar = value; }
        }
        public bool ShouldSerializeroleAvatar() => _roleAvatar != null;
        public void ResetroleAvatar() => _roleAvatar = null;
        
        /// <summary>
        /// With no DataFormat, an int is still written as a plain varint, so this field encodes the
        /// same way as the explicitly formatted Ranking below.
        /// </summary>
        private int? _rankScore;
        [ProtoMember(3)]
        public int rankScore
        {
            get { return _rankScore ?? default(int); }
            set { _rankScore = value; }
        }
        public bool ShouldSerializerankScore() => _rankScore != null;
        public void ResetrankScore() => _rankScore = null;
        
        /// <summary>
        /// Field 4 is explicit TwosComplement and holds the position value of this row.
        /// </summary>
        private int? _Ranking;
        [ProtoMember(4, IsRequired = false, Name = @"ranking", DataFormat = DataFormat.TwosComplement)]
        public int Ranking
        {
            get { return _Ranking ?? default(int); }
            set { _Ranking = value; }
        }
        public bool ShouldSerializeRanking() => _Ranking != null;
        public void ResetRanking() => _Ranking = null;
    }
    
    /// <summary>
    /// Returns the caller's own score and position in fields 2 and 3, and the list of rows in field
    /// 4.
    /// </summary>
    [ProtoContract()]
    public class RankingListGetRsp
    {
        private int? _Code;
        [ProtoMember(1, IsRequired = false, Name = @"code", DataFormat = DataFormat.TwosComplement)]
        public int Code
        {
            get { return _Code ?? default(int); }
            set { _Code = value; }
        }
        public bool ShouldSerializeCode() => _Code != null;
        public void ResetCode() => _Code = null;
        
        /// <summary>
        /// A bare ProtoMember(2) on an int, encoded as a varint. Unset reads back as 0.
        /// </summary>
        private int? _roleRankScore;
        [ProtoMember(2)]
        public int roleRankScore
        {
            get { return _roleRankScore ?? default(int); }
            set { _roleRankScore = value; }
        }
        public bool ShouldSerializeroleRankScore() => _roleRankScore != null;
        public void ResetroleRankScore() => _roleRankScore = null;

        /// <summary>
        /// Field 3 is the caller's own position, sent only when assigned.
        /// </summary>
        private int? _roleRanking;
        [ProtoMember(3)]
        public int roleRanking
        {
            get { return _roleRanking ?? default(int); }
            set { _roleRanking = value; }
        }
        public bool ShouldSerializeroleRanking() => _roleRanking != null;
        public void ResetroleRanking() => _roleRanking = null;

        /// <summary>
        /// Each RankingData is written as a nested length-delimited message under field 4. The list
        /// starts empty and cannot be replaced from outside, and deserialized rows are added to it.
        /// </summary>
        [ProtoMember(4, Name = @"rankingdata")]
        public List<RankingData> Rankingdatas { get; private set; } = new List<RankingData>();
    }
    
    /// <summary>
    /// Holds cmd and roleId. On the wire it looks the same as RankingListGetReq and DailySignInReq.
    /// </summary>
    [ProtoContract()]
    public class ArenaBoxRewardGetReq
    {
        private int? _Cmd;
        [ProtoMember(1, IsRequired = false, Name = @"cmd", DataFormat = DataFormat.TwosComplement)]
        public int Cmd
        {
            get { return _Cmd ?? default(int); }
            set { _Cmd = value; }
        }
        public bool ShouldSerializeCmd() => _Cmd != null;
        public void ResetCmd() => _Cmd = null;

        /// <summary>
        /// Declared with a bare ProtoMember(2), but it encodes the same way as the role id fields
        /// that spell out Name and DataFormat.
        /// </summary>
        private string _roleId;
        [ProtoMember(2)]
        [System.ComponentModel.DefaultValue("")]
        public string roleId
        {
            get { return _roleId ?? ""; }
            set { _roleId = value; }
        }
        public bool ShouldSerializeroleId() => _roleId != null;
        public void ResetroleId() => _roleId = null;
    }

    /// <summary>
    /// A bare result code for the arena box reward call.
    /// </summary>
    [ProtoContract()]
    public class ArenaBoxRewardGetRsp
    {
        private int? _Code;
        [ProtoMember(1, IsRequired = false, Name = @"code", DataFormat = DataFormat.TwosComplement)]
        public int Code
        {
            get { return _Code ?? default(int); }
            set { _Code = value; }
        }
        public bool ShouldSerializeCode() => _Code != null;
        public void ResetCode() => _Code = null;
    }
}
