/*
 * Defines the reply to a sign-in claim: a required result code, optional text, and two optional
 * nested messages for the award and the VIP multiple, each written length-prefixed inside this
 * one.
 */
namespace loginServer.exchange.s2c
{
    /// <summary>
    /// A claimed sign-in award, with the VIP multiple applied.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DoSign")]
    public class DoSign : global::ProtoBuf.IExtensible
    {
        public DoSign() {}

        private DoSign.RetCode _code;
        /// <summary>
        /// Required, so RC_OK (0) is still written. Read code before using sign or vipInfo.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DoSign.RetCode code
        {
            get { return _code; }
            set { _code = value; }
        }

        private string _msg = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        private SignAward _sign;
        /// <summary>
        /// Null when the field is absent, and a null value is also skipped on write because of the
        /// DefaultValue of null. Callers must check for null before reading the award.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SignAward sign
        {
            get { return _sign; }
            set { _sign = value; }
        }

        private VipSignMulti _vipInfo;
        /// <summary>
        /// Like sign, this is a separate optional message. A reply may carry either, both or
        /// neither, so each must be null-checked on its own.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"vipInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public VipSignMulti vipInfo
        {
            get { return _vipInfo; }
            set { _vipInfo = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Nested, so this RetCode is a different type from the RetCode of every other reply, even
        /// though the numbers match.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"RetCode")]
        public enum RetCode
        {
            [global::ProtoBuf.ProtoEnum(Name=@"RC_OK", Value=0)]
            RC_OK = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"RC_ERROR", Value=1)]
            RC_ERROR = 1
        }
    }
}
