namespace LoopFilterTool.Classes
{
    using System;
    using System.Globalization;

    /// <summary>
    /// Numbers written with a metric prefix letter, such as "4.7k" or "10n"
    /// </summary>
    class MetricDouble
    {
        // Each letter stands for a power of 1000; the space in the middle is no prefix.
        private const String prefixes = "fpnum kMG";

        /// <summary>
        /// Gives the number of a text, or -1.0 if it cannot be read
        /// </summary>
        public static Double GetNumericValue(String text)
        {
            Double value;
            int p = (text.Length > 0) ? prefixes.IndexOf(text[text.Length - 1]) : -1;

            // The prefix becomes a decimal exponent, so that "2.2p" reads exactly as 2.2E-12.
            if (p >= 0)
                text = text.Substring(0, text.Length - 1) + "E" + (3 * (p - 5));

            if (!Double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return -1.0;

            return value;
        }

        /// <summary>
        /// Gives the short text of a number, with a metric prefix letter
        /// </summary>
        public static String GetStringValue(Double value)
        {
            int p = 5;
            if (value != 0)
                p = Math.Max(0, Math.Min(8, 5 + (int)Math.Floor(Math.Log10(Math.Abs(value)) / 3)));

            int power = 3 * (p - 5);
            Double scaled = (power < 0) ? value * Math.Pow(10, -power) : value / Math.Pow(10, power);
            String text;
            int digits = 15;

            // Fifteen digits hide the rounding of the scaling; more are taken only when the text
            // would not read back to the same value.
            do
                text = scaled.ToString("G" + digits++, CultureInfo.InvariantCulture) + prefixes[p].ToString().Trim();
            while ((GetNumericValue(text) != value) && (digits <= 17));

            return text;
        }
    }
}
