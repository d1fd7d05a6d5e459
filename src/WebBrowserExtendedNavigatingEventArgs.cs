/*
 * Carries a navigation's URL and frame name; the inherited Cancel property lets a handler stop
 * that navigation.
 */
namespace WebBrowser
{
    public class WebBrowserExtendedNavigatingEventArgs : System.ComponentModel.CancelEventArgs
    {
        string _Url;
        string _Frame;
        public string Url { get { return _Url; } }
        public string Frame { get { return _Frame; } }
        public WebBrowserExtendedNavigatingEventArgs(string url, string frame)
        {
            _Url = url;
            _Frame = frame;
        }
    }
}
