/*
 * Downloads updated files over TCP and shows progress in a small window. Once the form is shown, a
 * worker thread connects to the server and port from the app settings, sends the string from
 * ReadXmlFunction, and reads a count followed by that many entries. Each entry is a name, a
 * version string and length-prefixed bytes. When every file has been written, the names and
 * versions go to WriteXmlFunction and the form closes; label and progress updates go through
 * Invoke.
 */
using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace TCP软件更新客户端
{
    public class updata : Form
    {
        Label label1 = new Label();
        ProgressBar progressBar1 = new ProgressBar();

        public updata()
        {
            Text = "软件更新";
            ClientSize = new System.Drawing.Size(384, 95);
            label1.SetBounds(12, 12, 360, 40);
            progressBar1.SetBounds(12, 60, 360, 23);
            Controls.Add(label1);
            Controls.Add(progressBar1);
            // Starting the worker on Shown means the window handle already exists, which the
            // Invoke calls need.
            Shown += delegate { new Thread(UpdataFunction).Start(); };
        }

        void UpdataFunction()
        {
            try
            {
                ArrayList num = new ArrayList(), nam = new ArrayList();
                using (TcpClient client = new TcpClient(ConfigurationManager.AppSettings["Server"], int.Parse(ConfigurationManager.AppSettings["Port"])))
                {
                    NetworkStream stream = client.GetStream();
                    new BinaryWriter(stream).Write(new ReadXml().ReadXmlFunction());
                    BinaryReader reader = new BinaryReader(stream);
                    int count = reader.ReadInt32();
                    for (int i = 0; i < count; i++)
                    {
                        nam.Add(reader.ReadString());
                        num.Add(reader.ReadString());
                        // The value is the share of files done before this one, e.g. count 4 gives
                        // 0, 25, 50, 75. A count of zero skips the loop, so there is no division
                        // by zero.
                        ShowState(nam[i].ToString(), i * 100 / count);
                        // The name is used as a path relative to the working directory, and an
                        // existing file is overwritten.
                        File.WriteAllBytes(nam[i].ToString(), reader.ReadBytes(reader.ReadInt32()));
                    }
                }
                new WriteXml().WriteXmlFunction(num, nam);
                ShowState("更新完成", 100);
                Thread.Sleep(1000);
                Invoke(new MethodInvoker(Close));
            }
            catch (Exception e)
            {
                // On failure the window stays open with the message and the bar at 0.
                ShowState("更新失败：" + e.Message, 0);
            }
        }

        void ShowState(String text, int value)
        {
            Invoke(new MethodInvoker(delegate { label1.Text = text; progressBar1.Value = value; }));
        }
    }
}
