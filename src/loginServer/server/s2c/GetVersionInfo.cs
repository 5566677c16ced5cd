/*
 * Protobuf-net message returning a RetCode, an optional msg, an optional appVersion and a required
 * status string. code and status are written even at their defaults; msg and appVersion are
 * skipped while they equal "", and both start as "" so an omitted field still reads as an empty
 * string.
 */
using System;
using ProtoBuf;

namespace loginServer.server.s2c
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GetVersionInfo")]
    public class GetVersionInfo : global::ProtoBuf.IExtensible
    {
        private GetVersionInfo.RetCode _code;
        private string _msg = "";
        private string _appVersion = "";
        /// <summary>
        /// status has no initializer, unlike msg and appVersion, so it stays null until set or read
        /// from the wire.
        /// </summary>
        private string _status;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public GetVersionInfo.RetCode code
        {
            get { return _code; }
            set { _code = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"appVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string appVersion
        {
            get { return _appVersion; }
            set { _appVersion = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// Values 1 and 2 only; a fresh instance has code 0, which names neither member.
        /// </summary>
        [ProtoContract(Name = @"RetCode")]
        public enum RetCode
        {
            [ProtoEnum(Name = @"RC_OK", Value = 1)]
            RC_OK = 1,
            [ProtoEnum(Name = @"RC_ERROR", Value = 2)]
            RC_ERROR = 2
        }

        /// <summary>
        /// Lets protobuf-net keep fields with numbers other than 1 to 4 from a newer sender instead
        /// of dropping them.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
