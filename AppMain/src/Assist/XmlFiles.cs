/*
 * An XmlDocument that loads from a file path or from XML text, with XPath lookups that return the
 * first matching node, its text or its children.
 */
using System.Xml;

namespace AppMain.Assist
{
    public class XmlFiles:XmlDocument
    {
        private string _xmlFileName;

        /// <summary>
        /// xml文件名
        /// </summary>
        public string XmlFileName
        {
            get { return _xmlFileName; }
            set { _xmlFileName = value; }
        }

        public XmlFiles(string xmlFile, bool isFile)
        {
            // When isFile is false this holds the XML text itself, not a file name.
            XmlFileName = xmlFile;
            // With no resolver, external DTDs and entities are not fetched while loading.
            this.XmlResolver = null;
            if (isFile)
            {
                this.Load(xmlFile);
            }
            else
            {
                this.LoadXml(xmlFile);
            }
        }

        public XmlNode FindNode(string xPath)
        {
            return this.SelectSingleNode(xPath);
        }

        public string GetNodeValue(string xPath)
        {
            // When nothing matches, x is null and reading InnerText throws.
            XmlNode x = this.SelectSingleNode(xPath);    
            return x.InnerText;
        }

        public XmlNodeList GetNodeList(string xPath)
        {
            // Returns null when no node matches or the XPath is invalid, because both exceptions
            // are swallowed.
            try
            {
                XmlNode x = this.SelectSingleNode(xPath);
                return x.ChildNodes;
            }
            catch
            {
                
            }
            return null;
        }
    }
}
