/*
 * Static helpers that parse text with the invariant culture and return the caller's default,
 * instead of throwing, when the text is null, empty, malformed or out of range for the type.
 */
using System.Globalization;

//字符串转换,转换失败时返回默认值;
public class typeParser
{
    public static int intParse(string str, int defaultValue = 0)
    {
        int result;
        if (int.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
        {
            return result;
        }
        return defaultValue;
    }

    public static float floatParse(string str, float defaultValue = 0)
    {
        float result;
        // NumberStyles.Float accepts a sign, a decimal point and an exponent but no thousands
        // separator, so "1.5" gives 1.5 on any device locale while "1,5" gives the default.
        if (float.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out result))
        {
            return result;
        }
        return defaultValue;
    }

    public static double doubleParse(string str, double defaultValue = 0)
    {
        double result;
        if (double.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out result))
        {
            return result;
        }
        return defaultValue;
    }

    public static long Int64Parse(string str, long defaultValue = 0)
    {
        long result;
        if (long.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
        {
            return result;
        }
        return defaultValue;
    }
}
