// Part of the maker's utility library, written for the script editor from what it calls (see README).
using System.IO;
using System.Linq;
using System.Xml;

namespace Mother4Util.Strings
{
    /// <summary>
    /// The strings that actions point at, kept in folders in Resources/strings.dat: a strings
    /// element holding folder and string elements, each with a name; a string's text is its
    /// content. A string is named by its folders and its own name joined with '.'.
    /// </summary>
    public class StringFile
    {
        private static readonly string STRINGS_FILENAME = "strings.dat";
        private static readonly string STRINGS_PATH = Path.Combine("Resources", STRINGS_FILENAME);
        private static readonly string FOLDER = "folder";
        private static readonly string STRING = "string";
        private static readonly string NAME = "name";

        private XmlDocument document;

        /// <summary>
        /// The top folder, which the strings dialog shows as a tree.
        /// </summary>
        public XmlElement Root { get { return this.document.DocumentElement; } }

        public StringFile()
        {
            Reload();
        }

        /// <summary>
        /// Reads the file again; with no file there are no strings.
        /// </summary>
        public void Reload()
        {
            this.document = new XmlDocument();
            if (File.Exists(STRINGS_PATH))
            {
                this.document.Load(STRINGS_PATH);
            }
            else
            {
                this.document.AppendChild(this.document.CreateElement("strings"));
            }
        }

        public void Save()
        {
            this.document.Save(STRINGS_PATH);
        }

        public void Save(string folder)
        {
            this.document.Save(Path.Combine(folder, STRINGS_FILENAME));
        }

        /// <summary>
        /// The parts before the last '.' name folders, the last one the string. A string that is
        /// not there keeps its names and has a null Value.
        /// </summary>
        public RufiniString Get(string qualifiedName)
        {
            string[] names = qualifiedName.Split('.');
            XmlElement element = Find(this.Root, names, false);
            return new RufiniString(names, element == null ? null : element.InnerText);
        }

        /// <summary>
        /// Gives the string its text, making it and its folders when they are missing.
        /// </summary>
        public void Set(string qualifiedName, string text)
        {
            Find(this.Root, qualifiedName.Split('.'), true).InnerText = text;
        }

        public bool Remove(string qualifiedName)
        {
            XmlElement element = Find(this.Root, qualifiedName.Split('.'), false);
            element?.ParentNode.RemoveChild(element);
            return element != null;
        }

        /// <summary>
        /// Each string whose own name holds periods moves into nested folders inside its folder:
        /// "a.b.c" becomes folder a, folder b, string c. Folders that are there already are merged
        /// into, and a string already at the new place takes the moved text.
        /// </summary>
        public void FixPeriodNames()
        {
            foreach (XmlElement element in this.Root.SelectNodes(".//" + STRING).Cast<XmlElement>().ToList())
            {
                string name = element.GetAttribute(NAME);
                if (name.Contains("."))
                {
                    XmlElement folder = (XmlElement)element.ParentNode;
                    Find(folder, name.Split('.'), true).InnerText = element.InnerText;
                    folder.RemoveChild(element);
                }
            }
        }

        private XmlElement Find(XmlElement folder, string[] names, bool create)
        {
            XmlElement element = folder;
            for (int i = 0; i < names.Length && element != null; i++)
            {
                string kind = i < names.Length - 1 ? FOLDER : STRING;
                XmlElement parent = element;
                element = parent.ChildNodes.OfType<XmlElement>().FirstOrDefault(x => x.Name == kind && x.GetAttribute(NAME) == names[i]);
                if (element == null && create)
                {
                    element = this.document.CreateElement(kind);
                    element.SetAttribute(NAME, names[i]);
                    parent.AppendChild(element);
                }
            }
            return element;
        }
    }
}
