using ProtoBuf;
using ProtoBuf.Meta;

using UnityEngine;

/// <summary> 法器信息协议类 </summary>
[ProtoContract]
public class proSubShipInfo
{
    /// <summary> 编号 </summary>
    [ProtoMember(1)]
    public int Idx;
    /// <summary> ID </summary>
    [ProtoMember(2)]
    public int Id;
    /// <summary> 等级ID </summary>
    [ProtoMember(3)]
    public int LevelId;
    /// <summary> 是否已锁定 </summary>
    [ProtoMember(4)]
    public bool IsLocked;
}
