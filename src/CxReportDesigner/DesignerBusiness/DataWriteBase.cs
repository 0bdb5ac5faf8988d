/*
 * Helpers that build an XML tree with LINQ to XML. A new child element is returned so callers can
 * hang further children and attributes on it. The attribute overloads pick a text form by the
 * value's type.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using CxModel;

namespace CxReportDesigner.Business
{
    public class DataWriteBase
    {
        /// <summary>
        /// 添加子节点
        /// </summary>
        public XElement AddChildElement(XElement parent, string name)
        {
            XElement childElement = new XElement(name);
            parent.Add(childElement);
            return childElement;
        }

        /// <summary>
        /// 添加属性
        /// </summary>
        public void AddAttribute(XElement element, string name, string value = "")
        {
            // A null value is stored as an empty attribute rather than passed on to XAttribute.
            XAttribute attribute = new XAttribute(name, value ?? "");
            element.Add(attribute);
        }

        public void AddAttribute(XElement element, string name, object value)
        {
            XAttribute attribute = new XAttribute(name, value);
            element.Add(attribute);
        }
        /// <summary>
        /// 添加BOOL类型属性
        /// </summary>
        public void AddBoolAttribute(XElement element, string name, bool value = false)
        {
            // XAttribute writes a bool in XML form, so the text is "true" or "false".
            XAttribute attribute = new XAttribute(name, value);
            element.Add(attribute);
        }

        /// <summary>
        /// 添加属性
        /// </summary>
        public void AddAttribute(XElement element, string name, double value)
        {
            // Zero is written as an empty attribute. Any other value keeps up to twelve decimals
            // without trailing zeros, so 2.50 gives "2.5" and 1/3 gives "0.333333333333".
            string sValue = value == 0 ? "" : value.ToString("0.############");
            if (sValue.Contains('e')|| sValue.Contains('E'))
            {
                sValue = ((decimal)value).ToString("0.############");
            }
            XAttribute attribute = new XAttribute(name, sValue);
            element.Add(attribute);
        }
        /// <summary>
        /// 添加属性
        /// </summary>
        public void AddAttribute(XElement element, string name, int value)
        {
            // As with doubles, zero becomes empty, and other integers print plainly, e.g. 42 gives
            // "42".
            string sValue = value == 0 ? "" : value.ToString("0.############");
            if (sValue.Contains('e') || sValue.Contains('E'))
            {
                sValue = ((decimal)value).ToString("0.############");
            }
            XAttribute attribute = new XAttribute(name, sValue);
            element.Add(attribute);
        }
    }
}
