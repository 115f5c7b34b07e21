/*
 * The view settings file (*.cfg) of the view toolbar: an XML document whose root element carries
 * the configuration name. The views keep nothing in it yet (their OnLoadCfg/OnSaveCfg are empty),
 * so a root element with a Name attribute is the whole format. No member throws.
 */
using System;
using System.IO;
using System.Xml;

namespace Telritix.Views
{
    public class CfgFileClass
    {
        private XmlDocument m_doc = NewDocument();

        private static XmlDocument NewDocument()
        {
            var doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement("ViewCfg"));
            return doc;
        }

        public bool LoadXml(string path)
        {
            try
            {
                var doc = new XmlDocument();
                doc.Load(path);
                m_doc = doc;
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("CfgFileClass.LoadXml: " + ex.Message);
                return false;
            }
        }

        public void SetConfigName(string fullPath)
        {
            m_doc.DocumentElement.SetAttribute("Name", Path.GetFileNameWithoutExtension(fullPath ?? ""));
        }

        public bool SaveXml(string path)
        {
            try
            {
                m_doc.Save(path);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("CfgFileClass.SaveXml: " + ex.Message);
                return false;
            }
        }
    }
}
