/*
 * Reads a service response XML and stores its package GUID. It marks an error when the response
 * code is "1003" or a record has no ID. Otherwise it returns one entry per record, holding the
 * record's ID and the error texts found under it.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace EGISSOSimple
{
    public class ResponseData
    {
        public string id { get; set; }
        public List<string> text { get; set; }

        public ResponseData()
        {
            text = new List<string>();
        }
    }

    public class ParseResponse
    {
        /// <summary>
        /// IsError is never reset, so once set it stays true for later Parse calls on the same
        /// instance.
        /// </summary>
        private bool _isError = false;
        public bool IsError { get { return _isError; } }

        private string _pakageguid;
        public string PakageGuid { get { return _pakageguid; } }

        public List<ResponseData> Parse(string value)
        {
            List<ResponseData> ListResult = new List<ResponseData>();

            // Only the exact text encoding='UTF-8' is rewritten; any other quoting or letter case
            // is left unchanged.
            string xml = value.Replace("encoding='UTF-8'", "encoding='windows-1251'");

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(xml);

            // Идентификатор пакета
            XmlNodeList p12_pakageguids = doc.GetElementsByTagName("p12_pakageguid");
            _pakageguid = p12_pakageguids[0].InnerText;

            // Проверяем, что нет ошибки на уровне ФЛК
            XmlNodeList r10_responcecodes = doc.GetElementsByTagName("r10_responcecode");
            // On code "1003" no records are read and an empty list is returned.
            if (r10_responcecodes != null && r10_responcecodes.Count > 0 && r10_responcecodes[0] != null && r10_responcecodes[0].InnerText == "1003")
                _isError = true;
            else
            {
                foreach (XmlNode nodeFlk in doc.GetElementsByTagName("f10_orflker"))
                {
                    ResponseData obj = new ResponseData();

                    obj.id = nodeFlk.SelectSingleNode("f10_zapuuid") != null? nodeFlk.SelectSingleNode("f10_zapuuid").InnerText : null;

                    // A record without an ID sets the error flag but is still added to the result.
                    if (string.IsNullOrEmpty(obj.id))
                        _isError = true;

                    foreach (XmlNode nodeError in nodeFlk.SelectNodes("f11_flkerrorList/f10_flkerror/e11_ems"))
                    {
                        obj.text.Add(nodeError.InnerText);
                    }

                    ListResult.Add(obj);
                }
            }
            return ListResult;
        }
    }

    /// <summary>
    /// Pairs a register row key with the GUID sent as its fact ID; cFactAssignmentLoader fills a
    /// list of these in the shared context.
    /// </summary>
    public class ResultOracleData
    {
        public Int64 Rn {get; set;}

        public string ID { get; set; }
    }
}
