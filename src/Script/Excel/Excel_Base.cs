/*
 * Generic base for config tables, with one lazily created instance per T. Subclasses override
 * LoadData to parse their table. Text is split into non-empty lines, and each line is split into
 * tab-separated columns.
 */
using System;

//配置表基类:单例,按行(ReadExcelLine)和列(ReadExcelRow)读表;
public class Excel_Base<T> where T : new()
{
    private static T instance;
    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new T();
            }
            return instance;
        }
    }

    public virtual void LoadData(string fileTxt)
    {
    }

    //行,第一行为表头
    public string[] ReadExcelLine(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            // Null or empty text gives zero lines instead of throwing.
            return new string[0];
        }
        // Blank lines are dropped, so row indexes skip them.
        return str.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
    }

    //列,制表符分隔
    public string[] ReadExcelRow(string str)
    {
        // Empty cells stay as empty strings, keeping later columns at their positions.
        return str.Split('\t');
    }
}
