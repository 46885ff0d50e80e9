/*
 * Builds the SendFactAssignment SOAP envelope as text. The login, password and package go inside
 * the body through WriteElement, which walks the package recursively. Strings are XML-escaped and
 * simple values are formatted by DataProcessing. A collection repeats its element once per item.
 * Any other object becomes an element holding one child per public property.
 */
using System;
using System.Collections;
using System.Linq;
using System.Security;
using System.Text;
using DRASATECConsoleMU.SR1;

namespace EGISSO
{
    /// <summary>
    /// Текст SOAP запроса SendFactAssignment
    /// </summary>
    public class Request
    {
        /// <summary>
        /// Формирует конверт запроса: логин, пароль и пакет. Поля пакета пишутся элементами
        /// с именами членов SR1 в порядке их объявления; пустые объекты не пишутся.
        /// </summary>
        public string CreatRequest(string login, string password, cAssigmentReqPack package)
        {
            StringBuilder xml = new StringBuilder();
            xml.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            xml.Append("<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:web=\"http://wservices.main.tfoms/\">");
            xml.Append("<soapenv:Header/><soapenv:Body><web:SendFactAssignment>");
            WriteElement(xml, "username", login);
            WriteElement(xml, "password", password);
            WriteElement(xml, "package", package);
            xml.Append("</web:SendFactAssignment></soapenv:Body></soapenv:Envelope>");
            return xml.ToString();
        }

        private static void WriteElement(StringBuilder xml, string name, object value)
        {
            // A null value writes no element at all, so unset fields and null credentials are
            // simply absent from the envelope.
            if (value == null)
                return;
            // Массив пишется повторением элемента для каждого значения
            if (value is IEnumerable items && !(value is string))
            {
                // Null items are dropped by the recursive call. An empty collection leaves no
                // element at all, not even an empty tag.
                foreach (object item in items)
                    WriteElement(xml, name, item);
                return;
            }
            xml.Append('<').Append(name).Append('>');
            switch (value)
            {
                // SecurityElement.Escape replaces &, <, >, quotes and apostrophes, so text values
                // cannot break the markup around them.
                case string text: xml.Append(SecurityElement.Escape(text)); break;
                case bool flag: xml.Append(DataProcessing.Bool(flag)); break;
                case int number: xml.Append(DataProcessing.Int(number)); break;
                case double amount: xml.Append(DataProcessing.Double(amount)); break;
                case DateTime date: xml.Append(DataProcessing.DateTime(date)); break;
                default:
                    // GetProperties does not promise any order, so this sort alone fixes the order
                    // of child elements in the envelope.
                    foreach (var property in value.GetType().GetProperties().OrderBy(p => p.MetadataToken))
                        WriteElement(xml, property.Name, property.GetValue(value));
                    break;
            }
            xml.Append("</").Append(name).Append('>');
        }
    }
}
