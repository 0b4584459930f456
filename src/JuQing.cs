/*
 * Holds a fixed table of text lines keyed by integer ids, reached through a lazily created shared
 * instance. The constructor calls Init, which fills m_JuQings once with one string array per key.
 * Keys in the 100000 range and the four-digit keys each map to a single line, while keys 0 to 12
 * map to arrays of one to four lines. Callers look a key up and walk its array in order.
 */
using UnityEngine;
using System.Collections.Generic;

public class JuQing 
{
    /// <summary>
    /// Public and static, so code outside the Instance getter can also set or replace the shared
    /// instance.
    /// </summary>
    public static JuQing m_Instance;

    /// <summary>
    /// Each value is an ordered array of lines for its key; an array's length is how many lines
    /// that key has.
    /// </summary>
    public Dictionary<int, string[]> m_JuQings = new Dictionary<int, string[]>();

    /// <summary>
    /// The constructor is public, so each new JuQing builds its own full copy of the table apart
    /// from Instance.
    /// </summary>
    public JuQing()
    {
        Init();
    }

    public static JuQing Instance
    {
        get
        {
            // Created on first access, and the same object is returned on every later access.
            if (m_Instance == null)
            {
                m_Instance = new JuQing();
            }
            return m_Instance;
        }
    }

    void Init()
    {
        // Dictionary.Add throws on a repeated key, so every key added below must be distinct.
        string[] temp0 = { "蜘蛛巨人要出现了，它佩戴的武器很厉害，密集度很高，你要小心"};
        m_JuQings.Add(100101, temp0);
        string[] temp1 = { "旋转死神是一款老战舰了，他的乱射器应该已经老化，你要尽量躲开" };
        m_JuQings.Add(100201, temp1);
        string[] temp2 = { "宇宙追踪者可以准确的追踪你的战舰，要小心它的死角攻击" };
        m_JuQings.Add(100301, temp2);
        string[] temp3 = { "红色恶魔的配件情报我方还未获取到，不过根据报告说他的攻击是没有规律的，必要时多带些炸弹吧" };
        m_JuQings.Add(100102, temp3);
        string[] temp4 = { "见到雷神之怒的队员都没有活着回来，如果你不能躲开他的攻击，那就试着以攻为守吧" };
        m_JuQings.Add(100202, temp4);
        string[] temp5 = { "战舰噩梦正如它的名字一般是所有战舰的噩梦，唯一击败它的只有欺诈者号，躲避恶魔旋转是赢得胜利的关键" };
        m_JuQings.Add(100302, temp5);
        string[] temp6 = { "快撤退~！！！！！，超翼RK的攻击到目前都没有人可以躲过，干掉他的副炮才是上策" };
        m_JuQings.Add(100103, temp6);
        string[] temp7 = { "地狱终结者是古老的战舰，因为曾经它在宇宙飞行了数年都完好无损所以被称为可以将地狱终结的战舰" };
        m_JuQings.Add(100203, temp7);
        string[] temp8 = { "炮舰S型的杀伤力虽然很大，但是血量不多，只要你的攻击够大就可以在它向你发动攻击前击落它" };
        m_JuQings.Add(100303, temp8);
        string[] temp9 = { "在黑暗的宇宙中可以感知一切的战舰，暗黑AR4来了" };
        m_JuQings.Add(100104, temp9);

        // These five entries use four-digit keys, separate from the six-digit ones above.
        string[] temp10 = { "不光速度快过重装机甲，突击机甲的威力也远远大于重装机甲" };
        m_JuQings.Add(1101, temp10);
        string[] temp11 = { "被闪电机甲看中的敌人没有可以逃跑的，闪电机甲上安装了智能追踪系统" };
        m_JuQings.Add(1011, temp11);
        string[] temp12 = { "天使机甲曾只凭借一己之力就摧毁了敌方100架机甲" };
        m_JuQings.Add(1002, temp12);
        string[] temp13 = { "不要被他的名字欺骗，海牛机甲是第一个配置导弹系统的机甲，凶猛异常" };
        m_JuQings.Add(1102, temp13);
        string[] temp14 = { "雷霆机甲的武器算是目前最好的，他结合了智能追踪与导弹系统的双优点，是最高级战舰" };
        m_JuQings.Add(1111, temp14);

        // From key 0 on, entries hold several lines each, to be shown one after another in array
        // order.
        string[] temp15 = {"敌军已经逼近，特勤小队的队员速度出击。", "我们的基地正在沦陷。驾驶重装机甲去战斗吧！！！" };
        m_JuQings.Add(0, temp15);

        string[] temp16 = { "你已经学会了初步的战斗技巧，我们来看看成就奖励", "每当积累一定经验，都能获得丰厚的报酬", "你的初次飞行非常出色，可以获得一项奖励，快领取吧"};
        m_JuQings.Add(1, temp16);

        string[] temp17 = { "这次获得了50金币的报酬哦","接下来我们去机库看看你的机甲吧！"};
        m_JuQings.Add(2, temp17);

        string[] temp18 = { "在远处看到重装机甲的英姿了吗，准备出征的机甲就停在这里", "我们再深入一些，看看其他的机甲吧"};
        m_JuQings.Add(3, temp18);

        string[] temp19 = { "所有机甲都停在这里，但是现在你只有驾驶重装机甲的权限", "其他的机甲需要你在这里证明你的价值才能获得驾驶资格哦", "为了不落后于其他人，我们先来提升一下重装机甲的威力"};
        m_JuQings.Add(4, temp19);

        string[] temp20 = { "每加机甲都有三种提升威力的方式，攻击威力炸弹威力以及防御力", "攻击力故名思议是子弹射击的威力，炸弹威力则是提升大招伤害", "防御力比较特殊，防御力越高，被一击击杀的概率会降低", "让我们来提升一下重装机甲的攻击力，以便在之后的战斗中获得更好的成绩"};
        m_JuQings.Add(5, temp20);

        string[] temp21 = { "成功了！现在重装机甲将更具威力", "我知道你很想再提升一次，但是我们没有金币了……", "没关系！我们可以到商店里兑换金币，跟我来", "首先我们必须回到机库" };
        m_JuQings.Add(6, temp21);

        string[] temp22 = { "接下来我们去商店看看" };
        m_JuQings.Add(7, temp22);

        string[] temp23 = { "很遗憾，我只能提供一次免费兑换机会给你。", "去兑换金币吧" };
        m_JuQings.Add(8, temp23);

        string[] temp24 = { "很好，我们兑换到了金币", "可是……这些还是不够升级威力或者购买机甲", "我有一个更好的主意了，战斗中可以夺取敌方的资源，跟我来！"};
        m_JuQings.Add(9, temp24);

        string[] temp25 = { "首先返回甲板" };
        m_JuQings.Add(10, temp25);

        string[] temp26 = { "然后进入机舱" };
        m_JuQings.Add(11, temp26);

        string[] temp27 = { "接下来的战斗需要你自己去完成，记得不要逞强", "我会一直在这里等你" };
        m_JuQings.Add(12, temp27);
    }
}
