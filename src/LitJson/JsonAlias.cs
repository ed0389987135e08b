using System;

namespace LitJson
{
    /// <summary>
    /// Serializes a field or property under Alias instead of its own name. AcceptOriginal also
    /// allows the member's own name when reading.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class JsonAlias : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the JsonAlias class
        /// </summary>
        /// <param name="aliasName">Name(key) of the property to pair serialize to</param>
        public JsonAlias(string aliasName, bool acceptOriginalName = false)
        {
            this.Alias = aliasName;
            this.AcceptOriginal = acceptOriginalName;
        }

        /// <summary>
        /// Alias of the property
        /// </summary>
        public string Alias
        {
            get;
            private set;
        }

        /// <summary>
        /// Whether to accept the original name property name when deserializing
        /// </summary>
        public bool AcceptOriginal
        {
            get;
            private set;
        }
    }
}
