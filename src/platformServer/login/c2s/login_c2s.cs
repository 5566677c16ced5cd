/*
 * Defines the request messages a client sends to the platform server: guest, phone-number and
 * code-based logon, phone registration, check-number requests, password reset, an app ID lookup
 * and logout. Most requests open with the same machineID, appID and channelID trio. In it,
 * machineID is required, and the other two are optional with defaults left off the wire when
 * unchanged. GetCheckNum and ResetPwd number phoneNum as tag 1 and machineID as tag 2, the reverse
 * of the others, so tags must be read per class. Several class names repeat the response classes'
 * names; namespaces keep them apart, and the binary form carries only tag numbers.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace platformServer.login.c2s
{
    /// <summary>
    /// 访客登陆
    /// </summary>
    [Serializable, ProtoContract(Name = @"GuestLogon")]
    public class GuestLogon : IExtensible
    {
        /// <summary>
        /// machineID has no initializer and is required, so it stays null until set. Once set, it
        /// is written under tag 1 even when it is an empty string.
        /// </summary>
        private string _machineID;
        /// <summary>
        /// appID and channelID start at values equal to their DefaultValue attributes. A request
        /// that never sets them sends neither tag 2 nor tag 3, and the receiver reads back 0 and ""
        /// from these same initializers.
        /// </summary>
        private int _appID = 0;
        private string _channelID = "";

        [ProtoMember(1, IsRequired = true, Name = @"machineID", DataFormat = DataFormat.Default)]
        public string machineID
        {
            get { return _machineID; }
            set { _machineID = value; }
        }

        [DefaultValue(0), ProtoMember(2, IsRequired = false, Name = @"appID", DataFormat = DataFormat.TwosComplement)]
        public int appID
        {
            get { return _appID; }
            set { _appID = value; }
        }

        [DefaultValue(""), ProtoMember(3, IsRequired = false, Name = @"channelID", DataFormat = DataFormat.Default)]
        public string channelID
        {
            get { return _channelID; }
            set { _channelID = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 手机账号登陆
    /// </summary>
    [Serializable, ProtoContract(Name = @"PhoneLogon")]
    public class PhoneLogon : IExtensible
    {
        /// <summary>
        /// PhoneLogon uses the same trio at tags 1 to 3 as GuestLogon, so a receiver finds those
        /// fields at the same numbers. The phone number and password follow as required tags 4 and
        /// 5.
        /// </summary>
        private string _machineID;
        private int _appID = 0;
        private string _channelID = "";
        private string _phoneNum;
        private string _pwd;

        [ProtoMember(1, IsRequired = true, Name = @"machineID", DataFormat = DataFormat.Default)]
        public string machineID
        {
            get { return _machineID; }
            set { _machineID = value; }
        }

        [DefaultValue(0), ProtoMember(2, IsRequired = false, Name = @"appID", DataFormat = DataFormat.TwosComplement)]
        public int appID
        {
            get { return _appID; }
            set { _appID = value; }
        }

        [DefaultValue(""), ProtoMember(3, IsRequired = false, Name = @"channelID", DataFormat = DataFormat.Default)]
        public string channelID
        {
            get { return _channelID; }
            set { _channelID = value; }
        }

        [ProtoMember(4, IsRequired = true, Name = @"phoneNum", DataFormat = DataFormat.Default)]
        public string phoneNum
        {
            get { return _phoneNum; }
            set { _phoneNum = value; }
        }

        [ProtoMember(5, IsRequired = true, Name = @"pwd", DataFormat = DataFormat.Default)]
        public string pwd
        {
            get { return _pwd; }
            set { _pwd = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 手机号注册
    /// </summary>
    [Serializable, ProtoContract(Name = @"PhoneRegister")]
    public class PhoneRegister : IExtensible
    {
        /// <summary>
        /// PhoneRegister matches PhoneLogon tag for tag through tag 5 and adds checkNum as required
        /// tag 6. Its body is a PhoneLogon body plus one extra field.
        /// </summary>
        private string _machineID;
        private int _appID = 0;
        private string _channelID = "";
        private string _phoneNum;
        private string _pwd;
        private int _checkNum;

        [ProtoMember(1, IsRequired = true, Name = @"machineID", DataFormat = DataFormat.Default)]
        public string machineID
        {
            get { return _machineID; }
            set { _machineID = value; }
        }

        [DefaultValue(0), ProtoMember(2, IsRequired = false, Name = @"appID", DataFormat = DataFormat.TwosComplement)]
        public int appID
        {
            get { return _appID; }
            set { _appID = value; }
        }

        [DefaultValue(""), ProtoMember(3, IsRequired = false, Name = @"channelID", DataFormat = DataFormat.Default)]
        public string channelID
        {
            get { return _channelID; }
            set { _channelID = value; }
        }

        [ProtoMember(4, IsRequired = true, Name = @"phoneNum", DataFormat = DataFormat.Default)]
        public string phoneNum
        {
            get { return _phoneNum; }
            set { _phoneNum = value; }
        }

        [ProtoMember(5, IsRequired = true, Name = @"pwd", DataFormat = DataFormat.Default)]
        public string pwd
        {
            get { return _pwd; }
            set { _pwd = value; }
        }

        /// <summary>
        /// checkNum is an int written as a plain varint, so leading zeros in its text form are lost
        /// before it reaches the wire: 0123 and 123 encode the same.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name = @"checkNum", DataFormat = DataFormat.TwosComplement)]
        public int checkNum
        {
            get { return _checkNum; }
            set { _checkNum = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 获取验证码
    /// </summary>
    [Serializable, ProtoContract(Name = @"GetCheckNum")]
    public class GetCheckNum : IExtensible
    {
        /// <summary>
        /// Here phoneNum takes tag 1 and machineID tag 2, swapped relative to the logon requests.
        /// Code that maps fields between these types must follow property names, not tag positions.
        /// </summary>
        private string _phoneNum;
        private string _machineID;
        private int _appID = 0;
        private string _channelID = "";
        private int _useType;

        [ProtoMember(1, IsRequired = true, Name = @"phoneNum", DataFormat = DataFormat.Default)]
        public string phoneNum
        {
            get { return _phoneNum; }
            set { _phoneNum = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"machineID", DataFormat = DataFormat.Default)]
        public string machineID
        {
            get { return _machineID; }
            set { _machineID = value; }
        }

        [DefaultValue(0), ProtoMember(3, IsRequired = false, Name = @"appID", DataFormat = DataFormat.TwosComplement)]
        public int appID
        {
            get { return _appID; }
            set { _appID = value; }
        }

        [DefaultValue(""), ProtoMember(4, IsRequired = false, Name = @"channelID", DataFormat = DataFormat.Default)]
        public string channelID
        {
            get { return _channelID; }
            set { _channelID = value; }
        }

        /// <summary>
        /// The contract only fixes useType as a required int, so a value of 0 is still written
        /// under tag 5.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"useType", DataFormat = DataFormat.TwosComplement)]
        public int useType
        {
            get { return _useType; }
            set { _useType = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 重置密码
    /// </summary>
    [Serializable, ProtoContract(Name = @"ResetPwd")]
    public class ResetPwd : IExtensible
    {
        /// <summary>
        /// ResetPwd uses the same phoneNum-first numbering as GetCheckNum, with pwd and checkNum as
        /// required tags 5 and 6.
        /// </summary>
        private string _phoneNum;
        private string _machineID;
        private int _appID = 0;
        private string _channelID = "";
        private string _pwd;
        private int _checkNum;

        [ProtoMember(1, IsRequired = true, Name = @"phoneNum", DataFormat = DataFormat.Default)]
        public string phoneNum
        {
            get { return _phoneNum; }
            set { _phoneNum = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"machineID", DataFormat = DataFormat.Default)]
        public string machineID
        {
            get { return _machineID; }
            set { _machineID = value; }
        }

        [DefaultValue(0), ProtoMember(3, IsRequired = false, Name = @"appID", DataFormat = DataFormat.TwosComplement)]
        public int appID
        {
            get { return _appID; }
            set { _appID = value; }
        }

        [DefaultValue(""), ProtoMember(4, IsRequired = false, Name = @"channelID", DataFormat = DataFormat.Default)]
        public string channelID
        {
            get { return _channelID; }
            set { _channelID = value; }
        }

        [ProtoMember(5, IsRequired = true, Name = @"pwd", DataFormat = DataFormat.Default)]
        public string pwd
        {
            get { return _pwd; }
            set { _pwd = value; }
        }

        [ProtoMember(6, IsRequired = true, Name = @"checkNum", DataFormat = DataFormat.TwosComplement)]
        public int checkNum
        {
            get { return _checkNum; }
            set { _checkNum = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 微信登陆
    /// </summary>
    [Serializable, ProtoContract(Name = @"WeixinLogon")]
    public class WeixinLogon : IExtensible
    {
        private string _machineID;
        private int _appID = 0;
        private string _channelID = "";
        /// <summary>
        /// code is required and has no initializer, so it is null until assigned. It travels under
        /// tag 4 after the shared trio.
        /// </summary>
        private string _code;

        [ProtoMember(1, IsRequired = true, Name = @"machineID", DataFormat = DataFormat.Default)]
        public string machineID
        {
            get { return _machineID; }
            set { _machineID = value; }
        }

        [DefaultValue(0), ProtoMember(2, IsRequired = false, Name = @"appID", DataFormat = DataFormat.TwosComplement)]
        public int appID
        {
            get { return _appID; }
            set { _appID = value; }
        }

        [DefaultValue(""), ProtoMember(3, IsRequired = false, Name = @"channelID", DataFormat = DataFormat.Default)]
        public string channelID
        {
            get { return _channelID; }
            set { _channelID = value; }
        }

        /// <summary>
        /// 用户登录态
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"code", DataFormat = DataFormat.Default)]
        public string code
        {
            get { return _code; }
            set { _code = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 获取微信AppID
    /// </summary>
    [Serializable, ProtoContract(Name = @"QueryWeixinAppID")]
    public class QueryWeixinAppID : IExtensible
    {
        /// <summary>
        /// Here appID is required with no DefaultValue, unlike the optional appID of the other
        /// requests. A value of 0 is still written under tag 1, whereas the same 0 in GuestLogon
        /// leaves tag 2 out.
        /// </summary>
        private int _appID;

        [ProtoMember(1, IsRequired = true, Name = @"appID", DataFormat = DataFormat.TwosComplement)]
        public int appID
        {
            get { return _appID; }
            set { _appID = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Logout
    /// </summary>
    [Serializable, ProtoContract(Name = @"Logout")]
    public class Logout : IExtensible
    {

        /// <summary>
        /// Logout declares no fields, so its body is empty unless the extension object holds
        /// unknown fields read earlier.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
