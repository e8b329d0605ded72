/*
 * Rewrites piikeeupdate.xml in place, setting each Version element to the num value whose nam
 * entry matches the SoftCode at the same index, then saves the file.
 */
using System;
using System.Xml;
using System.Collections;

namespace TCP软件更新客户端
{
    class WriteXml
    {
        XmlDocument CyvimexUpdata = new XmlDocument();
        public void WriteXmlFunction(ArrayList num, ArrayList nam)
        {
            CyvimexUpdata.XmlResolver = null;
            CyvimexUpdata.Load("piikeeupdate.xml");
            // Version and SoftCode elements are paired by position, so there must be a SoftCode
            // for every Version; when several nam entries match, the last one wins.
            for (int i = 0; i < CyvimexUpdata.GetElementsByTagName("Version").Count; i++)
            {
                for (int j = 0; j < nam.Count; j++)
                {
                    // Only the part before the first dot is compared, so an entry "ABC.zip"
                    // matches SoftCode "ABC"; num needs at least as many items as nam.
                    if (CyvimexUpdata.GetElementsByTagName("SoftCode")[i].InnerText == nam[j].ToString().Split('.')[0])
                    {
                        CyvimexUpdata.GetElementsByTagName("Version")[i].InnerText = num[j].ToString();
                    }
                }
            }
            CyvimexUpdata.Save("piikeeupdate.xml");
        }
    }
}
