/*
 * Holds the protobuf-net messages the login server sends: a node list whose items each nest a list
 * of server entries, per-server online counts, a defense list with one ip string, and a server
 * time value. The classes only hold data. protobuf-net writes each property under its ProtoMember
 * tag number, so the numbers, not property names or Name strings, fix the binary layout both ends
 * share. Lists sit behind getter-only properties over readonly fields, so they are never null and
 * are filled in place. Each class also keeps an extension object for fields it does not declare.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace loginServer.server.s2c
{
    /// <summary>
    /// 获取分服列表
    /// </summary>
    [Serializable, ProtoContract(Name = @"NodeList")]
    public class NodeList : IExtensible
    {
        /// <summary>
        /// This list is created with the object, so list is never null. An empty list writes
        /// nothing for tag 1, and a NodeList with no nodes reads back as an empty list.
        /// </summary>
        private readonly List<NodeItem> _list = new List<NodeItem>();
        /// <summary>
        /// There is no setter, so protobuf-net fills this member by calling Add on the list the
        /// getter returns. Deserializing into an instance that already holds nodes appends to them
        /// rather than replacing them.
        /// </summary>
        [ProtoMember(1, DataFormat = DataFormat.Default, Name = @"list")]
        public List<NodeItem> list
        {
            get { return _list; }
        }

        [Serializable, ProtoContract(Name = @"NodeItem")]
        public class NodeItem : IExtensible
        {
            /// <summary>
            /// Every NodeItem member except serverList is marked IsRequired, so protobuf-net writes
            /// each one even at its default. A fresh item sends nodeID 0 and kindID 0 instead of
            /// leaving those tags out.
            /// </summary>
            private uint _nodeID;
            private uint _kindID;
            private string _name;
            private uint _onlineCount;
            private uint _fullCount;
            private readonly List<ServerItem> _serverList = new List<ServerItem>();
            /// <summary>
            /// TwosComplement stores an unsigned value as a plain varint with seven bits per byte.
            /// A nodeID of 300 takes two bytes after the tag, and any value below 128 takes one.
            /// </summary>
            [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name = @"nodeID")]
            public uint nodeID
            {
                get { return _nodeID; }
                set { _nodeID = value; }
            }

            [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name = @"kindID")]
            public uint kindID
            {
                get { return _kindID; }
                set { _kindID = value; }
            }

            [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.Default, Name = @"name")]
            public string name
            {
                get { return _name; }
                set { _name = value; }
            }

            /// <summary>
            /// onlineCount and fullCount are independent fields on the wire; nothing in this class
            /// ties one to the other.
            /// </summary>
            [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name = @"onlineCount")]
            public uint onlineCount
            {
                get { return _onlineCount; }
                set { _onlineCount = value; }
            }

            [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name = @"fullCount")]
            public uint fullCount
            {
                get { return _fullCount; }
                set { _fullCount = value; }
            }

            /// <summary>
            /// Each ServerItem is written as its own length-delimited nested message under tag 6,
            /// repeated once per entry. Like list, it has no setter, starts empty and is filled
            /// through Add.
            /// </summary>
            [ProtoMember(6, DataFormat = DataFormat.Default, Name = @"serverList")]
            public List<ServerItem> serverList
            {
                get { return _serverList; }
            }

            [Serializable, ProtoContract(Name = @"ServerItem")]
            public class ServerItem : IExtensible
            {
                private uint _serverID;
                private uint _serverType;
                private string _serverAddr;
                private uint _serverPort;
                private string _serverName;
                /// <summary>
                /// The long fields below use TwosComplement, which sign-extends negatives to 64
                /// bits: a cellScore of -1 costs ten varint bytes, while 1 costs one. Switching a
                /// member to ZigZag would change its bytes on the wire, so both ends must keep the
                /// same DataFormat for each tag.
                /// </summary>
                private long _cellScore;
                private long _maxEnterScore;
                private long _minEnterScore;
                private long _minEnterMember;
                private long _maxEnterMember;
                private uint _onlineCount;
                private uint _fullCount;
                private int _serviceScore = 0;	// 服务费
                [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name = @"serverID")]
                public uint serverID
                {
                    get { return _serverID; }
                    set { _serverID = value; }
                }

                [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name = @"serverType")]
                public uint serverType
                {
                    get { return _serverType; }
                    set { _serverType = value; }
                }

                [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.Default, Name = @"serverAddr")]
                public string serverAddr
                {
                    get { return _serverAddr; }
                    set { _serverAddr = value; }
                }

                [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name = @"serverPort")]
                public uint serverPort
                {
                    get { return _serverPort; }
                    set { _serverPort = value; }
                }

                [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.Default, Name = @"serverName")]
                public string serverName
                {
                    get { return _serverName; }
                    set { _serverName = value; }
                }

                [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name = @"cellScore")]
                public long cellScore
                {
                    get { return _cellScore; }
                    set { _cellScore = value; }
                }

                [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name = @"maxEnterScore")]
                public long maxEnterScore
                {
                    get { return _maxEnterScore; }
                    set { _maxEnterScore = value; }
                }

                [ProtoMember(8, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name = @"minEnterScore")]
                public long minEnterScore
                {
                    get { return _minEnterScore; }
                    set { _minEnterScore = value; }
                }

                [ProtoMember(9, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name = @"minEnterMember")]
                public long minEnterMember
                {
                    get { return _minEnterMember; }
                    set { _minEnterMember = value; }
                }

                [ProtoMember(10, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name = @"maxEnterMember")]
                public long maxEnterMember
                {
                    get { return _maxEnterMember; }
                    set { _maxEnterMember = value; }
                }

                [ProtoMember(11, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name = @"onlineCount")]
                public uint onlineCount
                {
                    get { return _onlineCount; }
                    set { _onlineCount = value; }
                }

                [ProtoMember(12, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name = @"fullCount")]
                public uint fullCount
                {
                    get { return _fullCount; }
                    set { _fullCount = value; }
                }

                /// <summary>
                /// Unlike the required members, this one is optional with DefaultValue(0).
                /// protobuf-net leaves tag 13 out when the value is 0, and a message without tag 13
                /// keeps the initializer's 0. The initializer and DefaultValue must stay equal, or
                /// an omitted value would read back differently from what was sent.
                /// </summary>
                [DefaultValue(0), ProtoMember(13, IsRequired = false, DataFormat = DataFormat.TwosComplement, Name = @"serviceScore")]
                public int serviceScore
                {
                    get { return _serviceScore; }
                    set { _serviceScore = value; }
                }

                /// <summary>
                /// This field starts null. Extensible.GetExtensionObject creates the store only
                /// when createIfMissing is true, which protobuf-net asks for when it reads a tag
                /// this contract does not declare. Those bytes are kept here and written out again
                /// when the same object is serialized.
                /// </summary>
                private IExtension extensionObject;
                IExtension IExtensible.GetExtensionObject(bool createIfMissing)
                { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
            }

            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 服务器在线人数
    /// </summary>
    [Serializable, ProtoContract(Name = @"ServerOnline")]
    public class ServerOnline : IExtensible
    {
        /// <summary>
        /// This follows the same getter-only pattern as NodeList.list: never null and filled
        /// through Add. An empty ServerOnline writes no bytes for tag 1.
        /// </summary>
        private readonly List<Item> _list = new List<Item>();
        [ProtoMember(1, DataFormat = DataFormat.Default, Name = @"list")]
        public List<Item> list
        {
            get { return _list; }
        }


        [Serializable, ProtoContract(Name = @"Item")]
        public class Item : IExtensible
        {
            private uint _serverID;
            private uint _onLineCount;
            [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name = @"serverID")]
            public uint serverID
            {
                get { return _serverID; }
                set { _serverID = value; }
            }

            /// <summary>
            /// Both Item members are required, so a count of zero still goes out as an explicit
            /// onLineCount 0 under tag 2.
            /// </summary>
            [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name = @"onLineCount")]
            public uint onLineCount
            {
                get { return _onLineCount; }
                set { _onLineCount = value; }
            }

            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 获取防御列表
    /// </summary>
    [Serializable, ProtoContract(Name = @"DefenseList")]
    public class DefenseList : IExtensible
    {
        /// <summary>
        /// The field starts as "" to match DefaultValue("") below. An empty ip is not written at
        /// all, and a reader that finds no tag 1 keeps "" rather than null.
        /// </summary>
        private string _ip = "";


        [DefaultValue(""), ProtoMember(1, IsRequired = false, DataFormat = DataFormat.Default, Name = @"ip")]
        public string ip
        {
            get { return _ip; }
            set { _ip = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 服务器时间
    /// </summary>
    [Serializable, ProtoContract(Name = @"ServerTime")]
    public class ServerTime : IExtensible
    {
        private int _servernow;

        /// <summary>
        /// servernow is a signed int written with TwosComplement, so a negative value is
        /// sign-extended and takes ten bytes. Because it is required, it is written even when it is
        /// 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement, Name = @"servernow")]
        public int servernow
        {
            get { return _servernow; }
            set { _servernow = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
