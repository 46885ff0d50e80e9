/*
 * Pulls single settings out of an Oracle connection string with regular expressions, and builds
 * such a string from its parts. ParseConnectionString chooses a pattern by field name, runs one
 * match over text and returns what the named group "group" captured, or an empty string.
 * MakeConnectionString joins the parts into a descriptor followed by User Id and Password, using
 * the spacing that the HOST, PORT and SERVICE_NAME patterns expect.
 */
using System;
using System.Text.RegularExpressions;

namespace UpdateBaseConsole
{    
    public class ConnectionString
    {
        /// <summary>
        /// Выделяет основные данные
        /// </summary>
        /// <returns></returns>
        public static string ParseConnectionString(string text, string field)
        {          
            
            string pattern = ""; // шаблон регулярного выражения
            // Field names are matched case-sensitively, so any other value, such as "User", gets
            // the empty default pattern.
            switch (field)
            {                
                case "user":                                    
                    // Everything up to the next ";" is captured.
                    pattern = @"User Id=(?<group>([^;])+)";
                    break;
                case "password":                    
                    // Capture stops at the first semicolon, so "Password=ab;Pooling=false" yields
                    // "ab".
                    pattern = @"Password=(?<group>([^;])+)";
                    break;
                case "host":                    
                    // Needs one space on each side of "=", so "HOST=db1" does not match.
                    pattern = @"(HOST = (?<group>([A-Za-z0-9\-._])+))";
                    break;
                case "port":                    
                    pattern = @"(PORT = (?<group>([0-9])+))";
                    break;
                case "service_name":
                    pattern = @"(SERVICE_NAME = (?<group>([A-Za-z0-9\-._])+))";
                    break;
                default:                    
                    pattern = "";                 
                    break;
            }
            
            Regex regex = new Regex(pattern); // устанавливаем шаблон
            Match match = regex.Match(text); // устанавливаем поиск в строке
            // An empty pattern or a failed match leaves no captured "group", so Value is an empty
            // string.
            String result = match.Groups["group"].Value;
            
            return result;
        }
        /// <summary>
        /// Генерирует строку подключения
        /// </summary>
        /// <param name="user"></param>
        /// <param name="password"></param>
        /// <param name="host"></param>
        /// <param name="port"></param>
        /// <param name="service_name"></param>
        /// <returns></returns>
        public static string MakeConnectionString(String user, String password,String host,String port,String service_name)
        {
            // service_name is used twice: as the alias before the descriptor and as SERVICE_NAME
            // inside CONNECT_DATA.
            string result = @"Data Source=(" + service_name + " =(DESCRIPTION =(ADDRESS_LIST =(ADDRESS =(PROTOCOL = TCP)(HOST = " + host + ")(PORT = " + port + ")) ) (CONNECT_DATA = (SERVER = DEDICATED)(SERVICE_NAME = " + service_name + ")))); User Id=" + user + ";Password=" + password;
            return result;
        }
    }
}
