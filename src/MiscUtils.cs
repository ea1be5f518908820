/*
 * Linear searches over a LitJson table for the first row whose field, picked by key or by
 * position, reads as the given string.
 */
using LitJson;

public class MiscUtils
{
    /// <summary>
    /// 在表数据中查找字段 key 的值等于 value 的那一行（按字符串比较，数字和字符串都可以），找不到(或没有表)返回 null。
    /// </summary>
    public static JsonData MathJsonByIndex(JsonData rows, string value, string key)
    {
        for (int i = 0; rows != null && i < rows.Count; i++)
        {
            JsonData row = rows[i];
            // Rows lacking the key are skipped, and when several rows match, only the first one is
            // returned.
            if (row.ContainsKey(key) && row[key] != null && row[key].ToString() == value)
            {
                return row;
            }
        }
        return null;
    }

    /// <summary>
    /// 在表数据中查找第 index 个字段的值等于 value 的那一行（按字符串比较），找不到(或没有表)返回 null，isLog 时记录错误。
    /// </summary>
    public static JsonData MathJsonByIndex(JsonData rows, string value, int index = 0, bool isLog = true)
    {
        for (int i = 0; rows != null && i < rows.Count; i++)
        {
            JsonData row = rows[i];
            // A row with fewer than index + 1 fields is skipped rather than indexed; for example,
            // index 2 on a two-field row is skipped.
            if (index < row.Count && row[index] != null && row[index].ToString() == value)
            {
                return row;
            }
        }
        if (isLog)
        {
            LogUtils.LogError(string.Format("表数据中没有第{0}个字段等于{1}的行", index, value));
        }
        return null;
    }
}
