/*
 * Turns a saved scripts file into Script objects, keeping the file's order of scripts and actions.
 * Each action element is matched by name to a definition from actions.xml, copied, and given the
 * values of its param elements, read from their text.
 */
using System.Collections.Generic;
using System.Xml;
using Mother4Util.Strings;
using Rufini.Actions;
using Rufini.Utility;

namespace Rufini.ScriptData
{
    /// <summary>
    /// Reads what ScriptSaver writes. Each action is built from its definition in actions.xml,
    /// so its description, category, parameters and tags come from there and only its values
    /// from the file.
    /// </summary>
    public static class ScriptLoader
    {
        public static List<Script> Load(string path, StringFile stringFile)
        {
            // Read once per call, so every action copied below comes from the same fresh set of
            // definitions.
            List<RufiniAction> definitions = ActionFactory.GetDefaultActions();
            XmlDocument document = new XmlDocument();
            document.Load(path);

            List<Script> scripts = new List<Script>();
            foreach (XmlElement scriptElement in document.DocumentElement.SelectNodes("script"))
            {
                Script script = new Script(scriptElement.GetAttribute("name"));
                foreach (XmlElement actionElement in scriptElement.SelectNodes("action"))
                {
                    string name = actionElement.GetAttribute("name");
                    RufiniAction definition = definitions.Find(x => x.Name == name);
                    if (definition == null)
                    {
                        // One unknown action name fails the whole load, so no scripts are
                        // returned.
                        throw new XmlException($"The action \"{name}\" is not in actions.xml.");
                    }
                    // The copy gets its own values dictionary but shares the definition's Params
                    // list.
                    RufiniAction action = new RufiniAction(definition);
                    foreach (XmlElement paramElement in actionElement.SelectNodes("param"))
                    {
                        ActionParam param = action.Params.Find(x => x.Name == paramElement.GetAttribute("name"));
                        // A parameter that actions.xml no longer defines is dropped.
                        if (param != null)
                        {
                            // A RufiniString is looked up in the string file, so a name with no
                            // string there still loads, with a null Value.
                            object value = param.Type == typeof(RufiniString) ? stringFile.Get(paramElement.InnerText) : param.ValueFromText(paramElement.InnerText);
                            action.SetValue(param.Name, value);
                        }
                    }
                    // BlockLevel stays 0 here until SetBlockLevels is called.
                    script.Actions.Add(action);
                }
                scripts.Add(script);
            }
            return scripts;
        }
    }
}
