using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using Mother4Util.Strings;
using Rufini.Actions;
using Rufini.Actions.ParamTypes;
using Rufini.Structures;

namespace Rufini.Utility
{
    /// <summary>
    /// Builds the actions that Resources/actions.xml defines.
    /// </summary>
    public static class ActionFactory
    {
        private static readonly string ACTIONS_PATH = Path.Combine("Resources", "actions.xml");

        /// <summary>
        /// The type names that a param's type attribute may hold.
        /// </summary>
        private static readonly Dictionary<string, Type> PARAM_TYPES = new Dictionary<string, Type>()
        {
            { "string", typeof(string) },
            { "int", typeof(int) },
            { "float", typeof(float) },
            { "bool", typeof(bool) },
            { "Color", typeof(Color) },
            { "RufiniString", typeof(RufiniString) },
            { "RufiniOption", typeof(RufiniOption) },
            { "RufiniArray", typeof(RufiniArray<int>) }
        };

        /// <summary>
        /// Reads the file on each call, so every action returned is a new instance. A missing file
        /// throws FileNotFoundException; bad XML or an unknown parameter type throws XmlException.
        /// </summary>
        public static List<RufiniAction> GetDefaultActions()
        {
            if (!File.Exists(ACTIONS_PATH))
            {
                throw new FileNotFoundException("The actions file is missing.", ACTIONS_PATH);
            }
            XmlDocument document = new XmlDocument();
            document.Load(ACTIONS_PATH);

            List<RufiniAction> actions = new List<RufiniAction>();
            foreach (XmlElement element in document.DocumentElement.SelectNodes("action"))
            {
                List<ActionParam> parameters = element.SelectNodes("param").Cast<XmlElement>().Select(CreateParam).ToList();
                string category = element.HasAttribute("category") ? element.GetAttribute("category") : null;
                actions.Add(new RufiniAction(element.GetAttribute("name"), element.GetAttribute("description"), category, parameters));
            }
            return actions;
        }

        /// <summary>
        /// min and max give the range of an int or float; option elements the names of a
        /// RufiniOption; item elements, each with a value, the choices of a RufiniArray.
        /// </summary>
        private static ActionParam CreateParam(XmlElement element)
        {
            Type type;
            if (!PARAM_TYPES.TryGetValue(element.GetAttribute("type"), out type))
            {
                throw new XmlException($"Unknown parameter type \"{element.GetAttribute("type")}\".");
            }
            object tag = null;
            if (element.HasAttribute("min") && type == typeof(int))
            {
                tag = new int[] { XmlConvert.ToInt32(element.GetAttribute("min")), XmlConvert.ToInt32(element.GetAttribute("max")) };
            }
            else if (element.HasAttribute("min") && type == typeof(float))
            {
                tag = new decimal[] { XmlConvert.ToDecimal(element.GetAttribute("min")), XmlConvert.ToDecimal(element.GetAttribute("max")) };
            }
            else if (type == typeof(RufiniOption))
            {
                tag = element.SelectNodes("option").Cast<XmlElement>().Select(x => x.InnerText).ToArray();
            }
            else if (type == typeof(RufiniArray<int>))
            {
                tag = element.SelectNodes("item").Cast<XmlElement>().Select(x => new LabelValuePair<int>(x.InnerText, XmlConvert.ToInt32(x.GetAttribute("value")))).ToList();
            }
            return new ActionParam(element.GetAttribute("name"), element.GetAttribute("description"), type, tag);
        }
    }
}
