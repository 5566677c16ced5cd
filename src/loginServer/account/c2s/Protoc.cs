/*
 * Defines the protobuf-net message contracts for two areas. For the login server, there is a
 * request to bind a phone with a password and check number, and a request to get a check number
 * for a phone. For the game server, there is a per-scene tower entry and a config that holds those
 * entries plus a list of float multipliers. Each class implements IExtensible and keeps fields
 * with unknown tags in a lazily created extension object, so they survive a decode and re-encode.
 * Required members are written even when they hold default values.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace loginServer.account.c2s
{

    /// <summary>
    /// Carries three required fields numbered 1 to 3. The tag numbers, not the property names,
    /// identify each field on the wire, so changing a number breaks compatibility with the peer
    /// that encodes or decodes this message.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = @"BindingPhone")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "docs TBC")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
    public class BindingPhone : global::ProtoBuf.IExtensible
    {
        private string _phoneNum;
        /// <summary>
        /// DataFormat.Default for a string means a length-prefixed UTF-8 value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"phoneNum", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string phoneNum
        {
            get { return _phoneNum; }
            set { _phoneNum = value; }
        }
        private string _pwd;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"pwd", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string pwd
        {
            get { return _pwd; }
            set { _pwd = value; }
        }
        private int _checkNum;
        /// <summary>
        /// TwosComplement encodes the int as a plain varint, so negative values are costly: -1
        /// takes ten bytes, where ZigZag would take one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"checkNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int checkNum
        {
            get { return _checkNum; }
            set { _checkNum = value; }
        }
        /// <summary>
        /// Holds fields whose tags this contract does not declare. GetExtensionObject creates it
        /// only when createIfMissing is true; otherwise it may return null.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Has a single required field at tag 1, the same tag that phoneNum uses in BindingPhone.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = @"GetCheckNum")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "docs TBC")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
    public class GetCheckNum : global::ProtoBuf.IExtensible
    {
        private string _phoneNum;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"phoneNum", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string phoneNum
        {
            get { return _phoneNum; }
            set { _phoneNum = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}
namespace gameServer.tower.s2c
{

    /// <summary>
    /// One entry of TowerConfig.list. All five fields are required and numbered 1 to 5.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = @"Tower")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "docs TBC")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
    public class Tower : global::ProtoBuf.IExtensible
    {
        private int _sceneID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"sceneID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sceneID
        {
            get { return _sceneID; }
            set { _sceneID = value; }
        }
        private string _sceneName;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"sceneName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string sceneName
        {
            get { return _sceneName; }
            set { _sceneName = value; }
        }
        private long _score;
        /// <summary>
        /// The long is encoded as a plain varint, so a negative score always takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long score
        {
            get { return _score; }
            set { _score = value; }
        }
        private int _bulletMultiple;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"bulletMultiple", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bulletMultiple
        {
            get { return _bulletMultiple; }
            set { _bulletMultiple = value; }
        }
        private int _maxTimes;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"maxTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxTimes
        {
            get { return _maxTimes; }
            set { _maxTimes = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Neither member is marked required, so an empty list writes nothing and decodes back as an
    /// empty list.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = @"TowerConfig")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "docs TBC")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
    public class TowerConfig : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is created once and exposed only through a getter, so decoding adds items to it
        /// rather than replacing it. Merging into an instance that already has entries therefore
        /// accumulates them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<gameServer.tower.s2c.Tower> _list = new global::System.Collections.Generic.List<gameServer.tower.s2c.Tower>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<gameServer.tower.s2c.Tower> list => _list;

        private readonly global::System.Collections.Generic.List<float> _vipMulti = new global::System.Collections.Generic.List<float>();
        /// <summary>
        /// FixedSize writes each float as four raw bytes. The field is not packed, so each element
        /// also carries its own one-byte tag: three multipliers take 3 × 5 = 15 bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"vipMulti", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public global::System.Collections.Generic.List<float> vipMulti => _vipMulti;

        /// <summary>
        /// Serves the same role as in the other contracts, keeping fields with unknown tags for
        /// this message.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
