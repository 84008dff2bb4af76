/*
 * Extension helpers the Commons code calls: enum descriptions, the ECG double placeholders, reading
 * bytes and little-endian ints from a packet, parsing Holter strings, and logging an exception
 * through the ILoggerService the app hands in.
 */
using System;
using System.Globalization;
using System.Reflection;
using LiveCaptureCommons.Interfaces;

namespace LiveCaptureCommons.Extensions
{
    [AttributeUsage(AttributeTargets.Field)]
    public class DescriptionAttribute : Attribute
    {
        public string Description { get; }

        public DescriptionAttribute(string description) => Description = description;
    }

    public static class DescriptionExtension
    {
        /// <summary>
        /// The text of the value's Description attribute, or the value's name when it has none.
        /// </summary>
        public static string Description(this Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            return field?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString();
        }
    }

    public static class DoubleValues
    {
        /// <summary>
        /// Placeholder stored in a lead that the device does not record.
        /// </summary>
        public const double EcgNotFilteredEmpty = 0.0;

        /// <summary>
        /// Offset of a raw sample's zero line.
        /// </summary>
        public const double SCORE = 0.0;
    }

    public static class ByteExtension
    {
        public static byte ReadByteAt(this byte[] bytes, ref int index) => bytes[index++];

        /// <summary>
        /// Reads four bytes, low byte first, and moves index past them.
        /// </summary>
        public static int ReadIntAt(this byte[] bytes, ref int index)
        {
            int value = bytes[index] | bytes[index + 1] << 8 | bytes[index + 2] << 16 | bytes[index + 3] << 24;
            index += 4;
            return value;
        }
    }

    public static class StringExtension
    {
        /// <summary>
        /// "HH:mm" or "HH:mm:ss" to a TimeSpan; TimeSpan.Zero when the text is not a time.
        /// </summary>
        public static TimeSpan ToTimeSpanFromTime(this string time) =>
            TimeSpan.TryParseExact(time, new[] { @"hh\:mm", @"hh\:mm\:ss" }, CultureInfo.InvariantCulture, out TimeSpan result) ? result : TimeSpan.Zero;

        public static int ToInt(this string text) =>
            int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int result) ? result : 0;
    }

    public static class ExceptionExtension
    {
        /// <summary>
        /// Handed in by the app at start.
        /// </summary>
        public static ILoggerService Logger { get; set; }

        public static void Log(this Exception exception, Type type) =>
            Logger?.Error(exception, type?.FullName ?? string.Empty);
    }
}
