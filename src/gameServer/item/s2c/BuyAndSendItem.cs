/*
 * Carries the result of a buy-and-send request as a protobuf message handled by protobuf-net: a
 * return code, an optional text message and a required price. Optional members left at their
 * declared default are not written, so a successful reply with an empty message encodes only the
 * price field.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace gameServer.item.s2c
{
    [Serializable, ProtoContract(Name=@"BuyAndSendItem")]
    public class BuyAndSendItem : IExtensible
    {
        /// <summary>
        /// Starts at RC_OK, so a decoded message that lacks field 1 reads as success; because RC_OK
        /// also matches the DefaultValue, an RC_OK code is left out of the output.
        /// </summary>
        private BuyAndSendItem.RetCode _code = BuyAndSendItem.RetCode.RC_OK;
        [DefaultValue(BuyAndSendItem.RetCode.RC_OK)]
        [ProtoMember(1, IsRequired = false, Name=@"code", DataFormat = DataFormat.TwosComplement)]
        public BuyAndSendItem.RetCode code
        {
            get { return _code; }
            set { _code = value; }
        }
        private string _msg = "";
        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name=@"msg", DataFormat = DataFormat.Default)]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private int _price;
        /// <summary>
        /// Required, so it is written even when zero; with TwosComplement a negative price such as
        /// -1 takes ten varint bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"price", DataFormat = DataFormat.TwosComplement)]
        public int price
        {
            get { return _price; }
            set { _price = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
            [ProtoContract(Name=@"RetCode")]
            public enum RetCode
            {
                
                [ProtoEnum(Name=@"RC_OK", Value=0)]
                RC_OK = 0,
                [ProtoEnum(Name=@"RC_ERROR", Value=1)]
                RC_ERROR = 1
            }
            
    }
    
}
