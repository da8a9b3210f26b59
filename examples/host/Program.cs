// Example host: plays the video-surveillance program that loads the DA plug-in, and no more.
//   host configure <image>     opens the configuration dialog while the image passes through the plug-in as camera frames
//   host frames <image>...     passes each image through the plug-in, writes out_<name>.png and prints each alert
// Run it in a folder that holds plugins/fdata; the configuration string is kept there in da_config.xml.
using System;
using System.Drawing;
using System.IO;
using System.Threading;

class Program
{
    static volatile bool configuring;

    [STAThread]
    static void Main(string[] args)
    {
        string configFile = "da_config.xml";
        Plugins.Main plugin = new Plugins.Main();
        if (File.Exists(configFile))
            plugin.Configuration = File.ReadAllText(configFile);
        plugin.Alert += (sender, e) => Console.WriteLine("alert");

        if (args[0] == "configure")
        {
            configuring = true;
            Thread camera = new Thread(() =>
            {
                while (configuring)
                {
                    plugin.ProcessFrame(new Bitmap(args[1])).Dispose();
                    Thread.Sleep(200);
                }
            });
            camera.Start();
            File.WriteAllText(configFile, plugin.Configure());
            configuring = false;
            camera.Join();
            Console.WriteLine(plugin.Configuration);
        }
        else
        {
            for (int i = 1; i < args.Length; i++)
            {
                string output = "out_" + Path.GetFileNameWithoutExtension(args[i]) + ".png";
                plugin.ProcessFrame(new Bitmap(args[i])).Save(output);
                Console.WriteLine(args[i] + " -> " + output);
            }
        }
    }
}
