/*
 * Marker attribute for fields and properties that carries no data.
 */
using System;

namespace LitJson
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class JsonInclude : Attribute
    {
        public JsonInclude()
        {

        }
    }
}
