/*
 * Keeps key/value data in one static dictionary that all callers share, and creates it on first
 * access through Data. SetValue inserts a new key or overwrites an existing one. GetValue returns
 * null for an absent key, so a stored null looks the same as a missing key.
 */
using System;
using System.Collections.Generic;

namespace UpdateBaseConsole
{
    public static class ContextService
    {
        private static Dictionary<string,object> m_Data;

        public static Dictionary<string, object> Data
        {
            get {
                if (m_Data == null)
                    m_Data = new Dictionary<string, object>();
                return m_Data; 
            }            
        }
        /// <summary>
        /// Установка значений по ключу
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void SetValue(String key, Object value)
        {
            // Checks for the key first because Add would throw on a duplicate key.
            if (Data.ContainsKey(key))
                Data[key] = value;
            else
                Data.Add(key,value);
        }
        /// <summary>
        /// Получение значения по имени ключа
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static Object GetValue(String key)
        {
            return Data.ContainsKey(key) ? Data[key] : null;
        }        
    }
}
