// Stand-in for Windows' DPAPI configuration provider ("DataProtectionConfigurationProvider"),
// which Mono does not implement (it throws NotSupportedException). The program's App.config
// registers this class under that name; the work is handed on to ProtectedData.
// The registry/ folder beside it is the machine registry that MONO_REGISTRY_PATH points at.
using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace WindowsHost
{
    public class DataProtectionConfigurationProvider : ProtectedConfigurationProvider
    {
        public override XmlNode Encrypt(XmlNode node)
        {
            byte[] cipher = ProtectedData.Protect(Encoding.UTF8.GetBytes(node.OuterXml), null, DataProtectionScope.CurrentUser);
            var document = new XmlDocument();
            document.LoadXml("<EncryptedData><CipherData><CipherValue>" + Convert.ToBase64String(cipher) +
                             "</CipherValue></CipherData></EncryptedData>");
            return document.DocumentElement;
        }

        public override XmlNode Decrypt(XmlNode encryptedNode)
        {
            byte[] cipher = Convert.FromBase64String(encryptedNode.SelectSingleNode("//CipherValue").InnerText);
            var document = new XmlDocument { PreserveWhitespace = true };
            document.LoadXml(Encoding.UTF8.GetString(ProtectedData.Unprotect(cipher, null, DataProtectionScope.CurrentUser)));
            return document.DocumentElement;
        }
    }
}
