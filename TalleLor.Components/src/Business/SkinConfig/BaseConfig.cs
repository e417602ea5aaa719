/*
 * Returns the named attribute's text when the element has that attribute; otherwise it returns the
 * caller's current value as text, so each setting keeps its existing value.
 */
using System.Xml;

namespace TalleLor.Components.Business.SkinConfig
{
    /// <summary>
    /// 基础配置
    /// </summary>
    public class BaseConfig
    {
        protected string GetAttribute(XmlElement xe, string attName, object originalValue)
        {
            string value = originalValue.ToString();
            if (xe != null)
            {
                if (xe.Attributes[attName] != null) value = xe.Attributes[attName].Value;
            }
            return value;
        }
    }
}
