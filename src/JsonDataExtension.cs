/*
 * Extension methods that read one field from a LitJson table row; each first checks for a missing
 * row, a missing key or a null value and returns the caller's default in those cases.
 */
using System.Globalization;
using LitJson;

/// <summary>
/// 读取表数据的字段，表里的值可能是字符串也可能是数字；行或字段不存在、为 null 时返回默认值。
/// </summary>
public static class JsonDataExtension
{
    public static string TryGetString(this JsonData json, string key, string defaultValue = "")
    {
        if (json == null || !json.ContainsKey(key) || json[key] == null)
        {
            return defaultValue;
        }
        // 小数不随设备地区写成字符串，例如 1.5 总是 "1.5"，表里的小数按 InvariantCulture 读回。
        return json[key].IsDouble ? ((double) json[key]).ToString(CultureInfo.InvariantCulture) : json[key].ToString();
    }

    /// <summary>
    /// 字符串不是整数（例如空字符串）时也返回默认值。
    /// </summary>
    public static int TryGetInt(this JsonData json, string key, int defaultValue = 0)
    {
        if (json == null || !json.ContainsKey(key) || json[key] == null)
        {
            return defaultValue;
        }
        // Only a value stored as int is cast directly; long, double and string values go through
        // the string parse below, so "12" gives 12, while 2.5 or "" gives the default.
        if (json[key].IsInt)
        {
            return (int) json[key];
        }
        int result;
        return int.TryParse(json[key].ToString(), out result) ? result : defaultValue;
    }

    /// <summary>
    /// "1"（或数字 1）为 true，其他值为 false。
    /// </summary>
    public static bool TryGetBoolBy_1_0(this JsonData json, string key, bool defaultValue = false)
    {
        if (json == null || !json.ContainsKey(key) || json[key] == null)
        {
            return defaultValue;
        }
        // Compares the text form, so both the string "1" and the number 1 match, while "01" or
        // "1.0" do not.
        return json[key].ToString() == "1";
    }
}
