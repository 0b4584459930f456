using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;

/// <summary> 成就信息协议类 </summary>
[ProtoContract]
public class proChengJiuInfo
{
    /// <summary> 游玩时间成就已获取数量 </summary>
    [ProtoMember(1)]
    public int CurrentPlayTimeGet;
    /// <summary> 获取核心成就已获取数量 </summary>
    [ProtoMember(2)]
    public int CurrentCoreGet;
    /// <summary> 获取星魂成就已获取数量 </summary>
    [ProtoMember(3)]
    public int CurrentCrystalGet;
    /// <summary> 获取核心当前总数 </summary>
    [ProtoMember(4)]
    public int CurrentTotalCore;
    /// <summary> 获取星魂当前总数 </summary>
    [ProtoMember(5)]
    public int CurrentTotalCrystal;
    /// <summary> 摧毁飞机成就已获取数量 </summary>
    [ProtoMember(6)]
    public int CurrentPlaneDestroyGet;
    /// <summary> 击杀boss成就已获取数量 </summary>
    [ProtoMember(7)]
    public int CurrentBossDestroyGet;
    /// <summary> 获取体力成就已获取数量 </summary>
    [ProtoMember(8)]
    public int CurrentTiliGet;
    /// <summary> 获取体力当前总数 </summary>
    [ProtoMember(9)]
    public int CurrentTiliTotal;
    /// <summary> 摧毁飞机最多计数 </summary>
    [ProtoMember(10)]
    public int CurrentPlaneDestroyOnceGet;
    
}
