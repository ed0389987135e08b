using System;

namespace LitJson
{
    /// <summary>
    /// When a field or property marked with JsonIgnore is ignored
    /// </summary>
    [Flags]
    public enum JsonIgnoreWhen
    {
        Serializing = 1,
        Deserializing = 2
    }
}
