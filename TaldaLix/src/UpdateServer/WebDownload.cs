/*
 * Fetches a URL's body as raw bytes or as a string, using a new WebClient for each call and
 * disposing it afterwards; failures surface as WebClient exceptions.
 */
using System.Net;

namespace TaldaLix.UpdateServer
{
    public static class WebDownload
    {

        public static byte[] DownloadData(string url)
        {
            using (var webClient = new WebClient())
            {
                return webClient.DownloadData(url);
            }
        }

        public static string DownloadText(string url)
        {
            using (var webClient = new WebClient())
            {
                return webClient.DownloadString(url);
            }
        }
    }
}
