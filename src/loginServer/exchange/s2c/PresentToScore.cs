/*
 * Defines a protobuf-net message that carries a result code, optional text, a score and a present
 * cost, and keeps any fields outside the contract in an extension store. Field numbers 1 to 4 in
 * the ProtoMember attributes set the wire layout.
 */
namespace loginServer.exchange.s2c
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::ProtoBuf;

    [Serializable, ProtoContract(Name=@"PresentToScore")]
    public class PresentToScore : IExtensible
    {
        /// <summary>
        /// Required field 1; with no initializer it starts at RC_OK, the enum's zero value.
        /// </summary>
        private PresentToScore.RetCode _code;
        /// <summary>
        /// Starts empty to match its DefaultValue, so an unchanged msg is treated as the default
        /// when written.
        /// </summary>
        private string _msg = "";
        private long _score = default(long);
        private long _costPresent = default(long);
        /// <summary>
        /// Holds fields with numbers not declared in this contract.
        /// </summary>
        private IExtension extensionObject;

        public PresentToScore() {}

        [ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = DataFormat.TwosComplement)]
        public PresentToScore.RetCode code
        {
            get { return _code; }
            set { _code = value; }
        }

        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name=@"msg", DataFormat = DataFormat.Default)]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        [DefaultValue(default(long))]
        [ProtoMember(3, IsRequired = false, Name=@"score", DataFormat = DataFormat.TwosComplement)]
        public long score
        {
            get { return _score; }
            set { _score = value; }
        }

        [DefaultValue(default(long))]
        [ProtoMember(4, IsRequired = false, Name=@"costPresent", DataFormat = DataFormat.TwosComplement)]
        public long costPresent
        {
            get { return _costPresent; }
            set { _costPresent = value; }
        }

        /// <summary>
        /// Extensible creates extensionObject through the ref only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Enum values match their wire numbers, 0 and 1.
        /// </summary>
        [ProtoContract(Name=@"RetCode")]
        public enum RetCode
        {

            [ProtoEnum(Name=@"RC_OK", Value=0)]
            RC_OK = 0,

            [ProtoEnum(Name=@"RC_ERROR", Value=1)]
            RC_ERROR = 1,
        }

    }

}
