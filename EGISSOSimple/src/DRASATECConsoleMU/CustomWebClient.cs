using System.Net;
using System.Text;

namespace DRASATECConsoleMU
{
    /// <summary>
    /// WebClient, кодирующий текст запроса в Windows-1251. Start перекодирует байты UTF-8
    /// запроса в текст 1251, поэтому отправляются те же байты UTF-8, что названы в Content-Type.
    /// </summary>
    public class CustomWebClient : WebClient
    {
        public CustomWebClient()
        {
            Encoding = Encoding.GetEncoding(1251);
        }
    }
}
