using System;

namespace EGISSO
{
    public static class DataProcessing
    {

        /// <summary>
        /// Преобразовать в строку c типом bool    
        /// </summary>
        public static string Bool(bool value)
        {
            return value ? "true" : "false";
        }

        /// <summary>
        /// Преобразовать в строку c типом int? (nullable) 
        /// </summary>
        public static string Int(int? value)
        {
            // Null is written as "0", indistinguishable from a real zero.
            return value != null ? value.ToString() : "0";
        }

        /// <summary>
        /// Преобразовать в строку c типом double?  
        /// </summary>
        public static string Double(double? value)
        {
            // Two decimals with a dot whatever the culture, e.g. 1234.5 gives "1234.50"; null
            // gives "0.0".
            return value != null ? value.Value.ToString("F2").Replace(',', '.') : "0.0";
        }

        /// <summary>
        /// Преобразовать в строку c типом DateTime? c миллисикундами и таймзоной
        /// </summary>      
        public static string DateTime(DateTime? value)
        {
            // The +03:00 offset is appended to the local time value without conversion; null gives
            // an empty string.
            return value != null ? value.Value.ToString("yyyy-MM-ddTHH:mm:ss.fff") + "+03:00" : "";
        }
    }
}
