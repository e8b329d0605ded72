// Stand-in for the update server: serves the files of the folder it runs in, at the versions its piikeeupdate.xml gives.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Xml;

class UpdateServer
{
    static void Main(string[] args)
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        while (true)
        {
            using (TcpClient client = listener.AcceptTcpClient())
            {
                NetworkStream stream = client.GetStream();
                string[] old = new BinaryReader(stream).ReadString().Split('|');
                XmlDocument catalog = new XmlDocument();
                catalog.Load("piikeeupdate.xml");
                List<string[]> files = new List<string[]>();
                foreach (XmlElement soft in catalog.GetElementsByTagName("Soft"))
                {
                    string code = soft["SoftCode"].InnerText, version = soft["Version"].InnerText;
                    int i = Array.IndexOf(old, code);
                    if (i % 2 == 0 && old[i + 1] != version)
                        foreach (string file in Directory.GetFiles(".", code + ".*"))
                            files.Add(new string[] { Path.GetFileName(file), version });
                }
                BinaryWriter writer = new BinaryWriter(stream);
                writer.Write(files.Count);
                foreach (string[] file in files)
                {
                    byte[] data = File.ReadAllBytes(file[0]);
                    writer.Write(file[0]);
                    writer.Write(file[1]);
                    writer.Write(data.Length);
                    writer.Write(data);
                }
            }
        }
    }
}
