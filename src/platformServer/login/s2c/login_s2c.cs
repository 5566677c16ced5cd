/*
 * Defines the platform server's responses for logon, app ID lookup and logout. Each response
 * carries its own nested RetCode enum whose ProtoEnum values are the numbers sent as varints. The
 * codes are per message, so the value 2 means different things in WeixinLogon and
 * QueryWeixinAppID. msg and the other optional strings default to "" and are omitted when empty.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace platformServer.login.s2c
{
    /// <summary>
    /// 登录响应
    /// </summary>
    [Serializable, ProtoContract(Name = @"WeixinLogon")]
    public class WeixinLogon : IExtensible
    {
        private RetCode _code;
        /// <summary>
        /// msg starts as "" to match its DefaultValue, so a response without a message leaves tag 2
        /// out and the reader still sees "".
        /// </summary>
        private string _msg = "";
        private string _sessionID;

        [ProtoMember(1, IsRequired = true, Name = @"code", DataFormat = DataFormat.TwosComplement)]
        public RetCode code
        {
            get { return _code; }
            set { _code = value; }
        }

        [DefaultValue(""), ProtoMember(2, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        /// <summary>
        /// sessionID is required, so once set it is written under tag 3 whatever code holds.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"sessionID", DataFormat = DataFormat.Default)]
        public string sessionID
        {
            get { return _sessionID; }
            set { _sessionID = value; }
        }

        /// <summary>
        /// Changing a Value here changes the number on the wire. Renaming a member or its Name
        /// string does not, since the binary form carries only numbers.
        /// </summary>
        [ProtoContract(Name = @"RetCode")]
        public enum RetCode
        {

            [ProtoEnum(Name = @"RC_OK", Value = 1)]
            RC_OK = 1,

            [ProtoEnum(Name = @"RC_INVALID_MACHINEID", Value = 2)]
            RC_INVALID_MACHINEID = 2,

            [ProtoEnum(Name = @"RC_EXPIRES_TIME", Value = 3)]
            RC_EXPIRES_TIME = 3,

            [ProtoEnum(Name = @"RC_LOGIN_CLOSED", Value = 4)]
            RC_LOGIN_CLOSED = 4,

            [ProtoEnum(Name = @"RC_INVALID_APPID", Value = 5)]
            RC_INVALID_APPID = 5,

            [ProtoEnum(Name = @"RC_WX_INVALID", Value = 6)]
            RC_WX_INVALID = 6,

            [ProtoEnum(Name = @"RC_OTHER", Value = 7)]
            RC_OTHER = 7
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
        private RetCode _code;
        private string _msg = "";
        private int _appID = 0;
        private string _wxAppID = "";

        [ProtoMember(1, IsRequired = true, Name = @"code", DataFormat = DataFormat.TwosComplement)]
        public RetCode code
        {
            get { return _code; }
            set { _code = value; }
        }

        [DefaultValue(""), ProtoMember(2, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        /// <summary>
        /// appID in this response is optional with DefaultValue(0), whereas the request sends it as
        /// required. A reply with appID 0 omits tag 3 and reads back as 0.
        /// </summary>
        [DefaultValue(0), ProtoMember(3, IsRequired = false, Name = @"appID", DataFormat = DataFormat.TwosComplement)]
        public int appID
        {
            get { return _appID; }
            set { _appID = value; }
        }

        /// <summary>
        /// 微信AppId，不存在则返回“”
        /// </summary>
        [DefaultValue(""), ProtoMember(4, IsRequired = false, Name = @"wxAppID", DataFormat = DataFormat.Default)]
        public string wxAppID
        {
            get { return _wxAppID; }
            set { _wxAppID = value; }
        }

        [ProtoContract(Name = @"RetCode")]
        public enum RetCode
        {

            [ProtoEnum(Name = @"RC_OK", Value = 1)]
            RC_OK = 1,

            [ProtoEnum(Name = @"RC_ERROR", Value = 2)]
            RC_ERROR = 2
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 退出响应
    /// </summary>
    [Serializable, ProtoContract(Name = @"Logout")]
    public class Logout : IExtensible
    {
        /// <summary>
        /// _code starts at 0, which is RC_OK, the only member of this RetCode. A fresh Logout
        /// response therefore already reports RC_OK, and because code is required it is still
        /// written as a 0 varint.
        /// </summary>
        private RetCode _code;

        [ProtoMember(1, IsRequired = true, Name = @"code", DataFormat = DataFormat.TwosComplement)]
        public RetCode code
        {
            get { return _code; }
            set { _code = value; }
        }

        [ProtoContract(Name = @"RetCode")]
        public enum RetCode
        {

            [ProtoEnum(Name = @"RC_OK", Value = 0)]
            RC_OK = 0
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
