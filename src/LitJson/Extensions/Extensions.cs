using System;

namespace LitJson.Extensions
{
    /// <summary>
    /// Each overload writes a property name and its value in one call. The writer must currently be
    /// inside an object.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Write the FIELD already specified and the corresponding value.
        /// Use WritePropertyName to jump to the desired location
        /// </summary>
        /// <param name="w">The JsonWriter Object</param>
        /// <param name="value"></param>
        public static void WriteProperty(this JsonWriter w, string name, long value)
        {
            w.WritePropertyName(name);
            w.Write(value);
        }
        public static void WriteProperty(this JsonWriter w, string name, String value)
        {
            w.WritePropertyName(name);
            w.Write(value);
        }
        public static void WriteProperty(this JsonWriter w, string name, bool value)
        {
            w.WritePropertyName(name);
            w.Write(value);
        }
        public static void WriteProperty(this JsonWriter w, string name, double value)
        {
            w.WritePropertyName(name);
            w.Write(value);
        }


    }
}
