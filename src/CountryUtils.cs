/*
 * Turns a country and province name into a 1-based index into a fixed list of Chinese province
 * names, with a fallback value. It also holds two purchase-confirmation format strings.
 */
using UnityEngine;

public class CountryUtils  {
    /// <summary>
    /// Order matters because getCityIndex returns position plus one, so inserting or reordering
    /// entries shifts every returned index.
    /// </summary>
    public static string[] provinces = {
        "北京市",
        "天津市",
        "上海市",
        "重庆市",
        "河北省",
        "河南省",
        "云南省",
        "辽宁省",
        "黑龙江省",
        "湖南省",
        "安徽省",
        "山东省",
        "新疆维吾尔",
        "江苏省",
        "浙江省",
        "江西省",
        "湖北省",
        "广西壮族",
        "甘肃省",
        "山西省",
        "内蒙古",
        "陕西省",
        "吉林省",
        "福建省",
        "贵州省",
        "广东省",
        "青海省",
        "西藏",
        "四川省",
        "宁夏回族",
        "海南省",
        "台湾省",
        "香港特别行政区",
        "澳门特别行政区",
    };
    //주요기체 확인창 메시지
    public static string mainPlaneRMBMsg = "要购买[8ccdf5]{0}[-]吗\n价格[ffcd23]{1}[-]人民币";
    /// <summary>
    /// Same layout as the line above, with {0} as the item name and {1} as the price; only the
    /// currency word differs.
    /// </summary>
    public static string mainPlaneGLODMsg = "要购买[8ccdf5]{0}[-]吗\n价格[ffcd23]{1}[-]金币";


    /// <summary>
    /// Returns one plus the position of the first entry that starts with province, but only when
    /// country is "中国". For example, province "河北" matches entry 4 and returns 5. Any other
    /// country, or no match, returns 40; an empty province matches the first entry and returns 1.
    /// </summary>
    public static int getCityIndex(string country, string province)
    {
        if (country == "中国")
        {
            for (int i = 0; i < provinces.Length; i++)
            {
                if (provinces[i].StartsWith(province))
                {
                    return (i + 1);
                }
            }
        }
        return 40;
    }
}
