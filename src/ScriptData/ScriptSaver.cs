/*
 * Writes every script in list order to one XML file at the given path, with each script's actions
 * in their list order. Each set value is turned to text by ActionParam.ValueToText. Only names and
 * parameter values are written; block levels and descriptions are not.
 */
using System.Collections.Generic;
using System.Xml;
using Rufini.Actions;

namespace Rufini.ScriptData
{
    /// <summary>
    /// Writes scripts as XML: a script element per script, holding an action element per action,
    /// named as in actions.xml, with a param element for each parameter that has a value.
    /// </summary>
    public static class ScriptSaver
    {
        public static void Save(List<Script> scripts, string path)
        {
            XmlWriterSettings settings = new XmlWriterSettings() { Indent = true };
            // The using block disposes the writer, which flushes and closes the file; a file
            // already at the path is overwritten.
            using (XmlWriter writer = XmlWriter.Create(path, settings))
            {
                writer.WriteStartElement("scripts");
                foreach (Script script in scripts)
                {
                    writer.WriteStartElement("script");
                    writer.WriteAttributeString("name", script.Name);
                    foreach (RufiniAction action in script.Actions)
                    {
                        writer.WriteStartElement("action");
                        writer.WriteAttributeString("name", action.Name);
                        foreach (ActionParam param in action.Params)
                        {
                            // Asking for object gives back any stored value and null for an unset
                            // one, so only set parameters get a param element; a value stored as
                            // null is skipped too.
                            object value = action.GetValue<object>(param.Name);
                            if (value != null)
                            {
                                writer.WriteStartElement("param");
                                writer.WriteAttributeString("name", param.Name);
                                writer.WriteString(ActionParam.ValueToText(value));
                                writer.WriteEndElement();
                            }
                        }
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }
    }
}
