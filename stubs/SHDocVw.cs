// Stand-in for Internet Explorer's automation object (SHDocVw), which no package serves and
// which does not exist outside Windows. It holds only the members IEConfig calls. Under Mono,
// Microsoft.VisualBasic.Interaction.CreateObject("InternetExplorer.Application") finds the class
// by its ProgId; Navigate prints the URL it is asked to open instead of showing a browser.
using System;
using System.Runtime.InteropServices;

namespace SHDocVw
{
    public interface IWebBrowser2
    {
        bool Visible { get; set; }
        void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers);
    }

    [ProgId("InternetExplorer.Application")]
    public class InternetExplorer : IWebBrowser2
    {
        public bool Visible { get; set; }

        public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
        {
            Console.WriteLine("InternetExplorer.Navigate: " + URL);
        }
    }
}
