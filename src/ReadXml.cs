/*
 * Loads piikeeupdate.xml from the working directory and returns the values of all its text nodes,
 * each stripped of carriage returns, newlines and spaces, joined by '|'.
 */
using System;
using System.Xml;

namespace TCP软件更新客户端
{
    class ReadXml
    {
        XmlDocument CyvimexUpdata = new XmlDocument();
        public String ReadXmlFunction()
        {
            String READ = "";
            XmlNodeReader reader = new XmlNodeReader(CyvimexUpdata);
            CyvimexUpdata.XmlResolver = null;
            CyvimexUpdata.Load("piikeeupdate.xml");
            while (reader.Read())
            {
                // Only Text nodes are collected, so attribute values and CDATA sections are left
                // out.
                if (reader.NodeType == XmlNodeType.Text)
                {
                    READ = READ + reader.Value.Replace("\r", "").Replace("\n", "").Replace(" ", "") + "|";
                }
            }
            // Removes the trailing separator; a file with no text yields an empty string.
            READ = READ.TrimEnd(new Char[] { '|' });
            reader.Close();
            return READ;
        }
    }
}
