using ProtoBuf;
using ProtoBuf.Meta;

using UnityEngine;

/// <summary> 主机信息协议类 </summary>
[ProtoContract]
public class proShipInfo
{
    /// <summary> 编号 </summary>
    [ProtoMember(1)]
    public int Idx;
    /// <summary> ID </summary>
    [ProtoMember(2)]
    public int Id;
    /// <summary> 是否已锁定 </summary>
    [ProtoMember(3)]
    public bool IsLocked;
    /// <summary> 武器ID </summary>
    [ProtoMember(4)]
    public int WeaponId;
    /// <summary> 能力ID </summary>
    [ProtoMember(5)]
    public int AbilityId;
    /// <summary> 炸弹ID </summary>
    [ProtoMember(6)]
    public int BombId;

}
