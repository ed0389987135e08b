using System;
using System.Collections.Generic;

namespace LitJson
{
    /// <summary>
    /// Without arguments it ignores the member in both directions. JsonIgnoreWhen values combine as
    /// flags.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class JsonIgnore : Attribute
    {
        /// <summary>
        /// Instructs LitJSON to ignore the specified field or property when both serializing and deserializing.
        /// </summary>
        public JsonIgnore()
        {
            this.Usage = JsonIgnoreWhen.Serializing | JsonIgnoreWhen.Deserializing;
        }

        /// <summary>
        /// Instructs LitJSON to ignore the specified field or property wnen the specified use-case is taking place.
        /// </summary>
        public JsonIgnore(JsonIgnoreWhen usage)
        {
            this.Usage = usage;
        }

        /// <summary>
        /// Defines when the property is to be ignored
        /// </summary>
        public JsonIgnoreWhen Usage { get; private set; }
    }

    /// <summary>
    /// Marks named sub-properties to be ignored
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = true)]
    public class JsonIgnoreMember : Attribute
    {
        /// <summary>
        /// Marks named sub-properties to be ignored
        /// </summary>
        /// <param name="members">Names of sub-properties to ignore</param>
        public JsonIgnoreMember(params string[] members)
            : this((ICollection<string>)members)
        {

        }

        /// <summary>
        /// Marks named sub-properties to be ignored
        /// </summary>
        /// <param name="members">Names of sub-properties to ignore</param>
        public JsonIgnoreMember(ICollection<string> members)
        {
            // The names are copied into a set, so duplicates collapse and later changes to the
            // passed collection have no effect. A null collection throws ArgumentNullException.
            this.Members = new HashSet<string>(members);
        }

        public HashSet<string> Members { get; private set; }
    }

}
