// Stand-in for the client's framework (O.Common.Public): form and XML helpers, the framework exception, number formatting.
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace O.Common.Public
{
    public static class FormHelper
    {
        public static bool IsDesignMode() => LicenseManager.UsageMode == LicenseUsageMode.Designtime;

        // yyyymmdd → date; 0 or less (no date) gives DateTime.MinValue.
        public static DateTime IntToDate(this int date) =>
            date <= 0 ? DateTime.MinValue : new DateTime(date / 10000, date / 100 % 100, date % 100);

        public static T XmlDeserializeObject<T>(string xml)
        {
            using (var reader = new StringReader(xml)) return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }

        public static string ObjectSerializeXml<T>(T obj)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, obj);
                return writer.ToString();
            }
        }
    }

    public class OException : Exception
    {
        public OException(string message, string detail) : base(message) { Detail = detail; }
        public OException(string message, Exception inner) : base(message, inner) { }
        public OException(string message, Exception inner, bool showInnerMessage) : base(message, inner) { ShowInnerMessage = showInnerMessage; }

        public string Detail { get; }
        public bool ShowInnerMessage { get; }
    }

    public enum MoneyShowStyle { MoreUnitBigNumber }
    public enum DisplayType { SmallNumber, MoneyValue }
    public enum RoundMode { Round, RoundDown }

    public static class NumberHelper
    {
        public static string DisplayNumber(long value, MoneyShowStyle style, int digits) => DisplayNumber(value, style, digits, RoundMode.Round);

        public static string DisplayNumber(long value, MoneyShowStyle style, int digits, RoundMode roundMode) =>
            Math.Abs(value) < 10000 ? value.ToString() : Display(value, digits, roundMode);

        public static string DisplayMoney(decimal value, MoneyShowStyle style, int digits) => Display(value, digits, RoundMode.Round);

        public static string DisplayMoney(double value, int digits) => Rounded((decimal)value, digits, RoundMode.Round).ToString("N" + digits);

        // MoreUnitBigNumber: 亿 from 1e8, 万 from 1e4, the plain number below.
        private static string Display(decimal value, int digits, RoundMode mode)
        {
            decimal abs = Math.Abs(value);
            if (abs >= 100000000m) return Rounded(value / 100000000m, digits, mode).ToString("F" + digits) + "亿";
            if (abs >= 10000m) return Rounded(value / 10000m, digits, mode).ToString("F" + digits) + "万";
            return Rounded(value, digits, mode).ToString("F" + digits);
        }

        private static decimal Rounded(decimal value, int digits, RoundMode mode)
        {
            if (mode == RoundMode.Round) return Math.Round(value, digits, MidpointRounding.AwayFromZero);
            decimal scale = (decimal)Math.Pow(10, digits);
            return Math.Floor(value * scale) / scale;
        }
    }

    public static class ChineseNumberHelper
    {
        private static readonly string[] BigUnits = { "", "万", "亿", "万亿", "亿亿" };

        public static string DisplayValue(decimal value, DisplayType type, string unit)
        {
            string sign = value < 0 ? "负" : "";
            value = Math.Abs(value);
            if (type == DisplayType.SmallNumber)
            {
                string text = Numerals((long)decimal.Truncate(value), "零一二三四五六七八九", "十百千");
                if (text.StartsWith("一十")) text = text.Substring(1);
                return sign + text + unit;
            }
            string yuan = string.IsNullOrEmpty(unit) ? "元" : unit;
            long cents = (long)Math.Round(value * 100, MidpointRounding.AwayFromZero);
            long whole = cents / 100;
            int jiao = (int)(cents / 10 % 10), fen = (int)(cents % 10);
            const string digits = "零壹贰叁肆伍陆柒捌玖";
            var sb = new StringBuilder(sign);
            if (whole > 0 || cents == 0) sb.Append(Numerals(whole, digits, "拾佰仟")).Append(yuan);
            if (jiao == 0 && fen == 0) return sb.Append("整").ToString();
            if (jiao > 0) sb.Append(digits[jiao]).Append('角');
            else if (whole > 0) sb.Append('零');
            if (fen > 0) sb.Append(digits[fen]).Append('分');
            return sb.ToString();
        }

        // Integer in Chinese numerals: digits[0..9], smallUnits = 十百千 (or 拾佰仟); one 零 per run of zeros.
        private static string Numerals(long n, string digits, string smallUnits)
        {
            if (n == 0) return digits[0].ToString();
            string s = n.ToString();
            var sb = new StringBuilder();
            bool zero = false, groupHasDigit = false;
            for (int i = 0; i < s.Length; i++)
            {
                int d = s[i] - '0', pos = s.Length - 1 - i, unitPos = pos % 4;
                if (d == 0) zero = true;
                else
                {
                    if (zero) sb.Append(digits[0]);
                    zero = false;
                    groupHasDigit = true;
                    sb.Append(digits[d]);
                    if (unitPos > 0) sb.Append(smallUnits[unitPos - 1]);
                }
                if (unitPos == 0)
                {
                    if (groupHasDigit) sb.Append(BigUnits[pos / 4]);
                    groupHasDigit = false;
                }
            }
            return sb.ToString();
        }
    }
}
