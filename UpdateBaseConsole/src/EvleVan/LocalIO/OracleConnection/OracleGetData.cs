using System;
using Oracle.ManagedDataAccess.Client;

namespace EvleVan.LocalIO.OracleConnection
{
    /// <summary>
    /// Получение данных из OracleDataReader
    /// </summary>
    public static class OracleGetData
    {
        #region Методы

        #region Получение данных указанного типа
        /// <summary>
        /// Получение данных указанного типа
        /// </summary>
        /// <param name="reader">Объект OracleDataReader</param>
        /// <param name="name">Имя колонки</param>
        /// <returns>Данные переменной типа Int64</returns>
        public static Int64? GetInt64(OracleDataReader reader, string name)
        {
            // Every failure, including an unknown column name, is rethrown with the column name
            // appended; the original exception is not kept as the inner exception.
            try
            {
                // GetOrdinal throws when the name is absent, so a misspelled column fails here
                // rather than returning null.
                int i = reader.GetOrdinal(name);
                Int64? returnData;
                // A database NULL becomes a null result; only non-null values reach the typed
                // getter.
                if (!reader.GetValue(i).Equals(DBNull.Value))
                    returnData = reader.GetInt64(i);
                else returnData = null;
                return returnData;
            }
            catch (Exception e)
            {
                // The new exception carries only the message text, so the original type and stack
                // trace are lost.
                throw new Exception(e.Message + " Имя столбца: " + name);
            }
        }
        /// <summary>
        /// Получение данных указанного типа
        /// </summary>
        /// <param name="reader">Объект OracleDataReader</param>
        /// <param name="name">Имя колонки</param>
        /// <returns>Данные переменной типа Int32</returns>
        public static Int32? GetInt32(OracleDataReader reader, string name)
        {
            try
            {
                // The reader must already be positioned on a row by Read before any of these
                // getters is called.
                int i = reader.GetOrdinal(name);
                Int32? returnData;
                // GetValue is read once for the null test and the typed getter reads the same
                // column again.
                if (!reader.GetValue(i).Equals(DBNull.Value))
                    returnData = reader.GetInt32(i);
                else returnData = null;
                return returnData;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message + " Имя столбца: " + name);
            }
        }
        /// <summary>
        /// Получение данных указанного типа
        /// </summary>
        /// <param name="reader">Объект OracleDataReader</param>
        /// <param name="name">Имя колонки</param>
        /// <returns>Данные переменной типа String</returns>
        public static String GetString(OracleDataReader reader, string name)
        {
            try
            {
                int i = reader.GetOrdinal(name);
                String returnData;
                // String has no nullable wrapper, so a database NULL comes back as a plain null
                // reference.
                if (!reader.GetValue(i).Equals(DBNull.Value))
                    returnData = reader.GetString(i);
                else returnData = null;
                return returnData;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message + " Имя столбца: " + name);
            }
        }
        /// <summary>
        /// Получение данных указанного типа
        /// </summary>
        /// <param name="reader">Объект OracleDataReader</param>
        /// <param name="name">Имя колонки</param>
        /// <returns>Данные переменной типа Double</returns>
        public static Double? GetDouble(OracleDataReader reader, string name)
        {
            try
            {
                int i = reader.GetOrdinal(name);
                Double? returnData;
                // GetDouble is the provider's own conversion; a column whose Oracle type does not
                // convert throws and is rewrapped below.
                if (!reader.GetValue(i).Equals(DBNull.Value))
                    returnData = reader.GetDouble(i);
                else returnData = null;
                return returnData;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message + " Имя столбца: " + name);
            }
        }
        /// <summary>
        /// Получение данных указанного типа
        /// </summary>
        /// <param name="reader">Объект OracleDataReader</param>
        /// <param name="name">Имя колонки</param>
        /// <returns>Данные переменной типа Decimal</returns>
        public static Decimal? GetDecimal(OracleDataReader reader, string name)
        {
            try
            {
                int i = reader.GetOrdinal(name);
                Decimal? returnData;
                // Decimal keeps Oracle NUMBER precision, which Double and float may round.
                if (!reader.GetValue(i).Equals(DBNull.Value))
                    returnData = reader.GetDecimal(i);
                else returnData = null;
                return returnData;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message + " Имя столбца: " + name);
            }
        }
        /// <summary>
        /// Получение данных указанного типа
        /// </summary>
        /// <param name="reader">Объект OracleDataReader</param>
        /// <param name="name">Имя колонки</param>
        /// <returns>Данные переменной типа Float</returns>
        public static float? GetFloat(OracleDataReader reader, string name)
        {
            try
            {
                int i = reader.GetOrdinal(name);
                float? returnData;
                if (!reader.GetValue(i).Equals(DBNull.Value))
                    returnData = reader.GetFloat(i);
                else returnData = null;
                return returnData;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message + " Имя столбца: " + name);
            }
        }
        /// <summary>
        /// Получение данных указанного типа
        /// </summary>
        /// <param name="reader">Объект OracleDataReader</param>
        /// <param name="name">Имя колонки</param>
        /// <returns>Данные переменной типа Bool</returns>
        public static bool? GetBool(OracleDataReader reader, string name)
        {
            try
            {
                int i = reader.GetOrdinal(name);
                bool? returnData;
                // Booleans are stored as numbers: only 1 gives true, so 0, 2 or -1 all give false.
                // Example: a value of 2 reads as false.
                if (!reader.GetValue(i).Equals(DBNull.Value))
                    returnData = reader.GetInt32(i) == 1;
                else returnData = null;
                return returnData;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message + " Имя столбца: " + name);
            }
        }
        /// <summary>
        /// Получение данных указанного типа
        /// </summary>
        /// <param name="reader">Объект OracleDataReader</param>
        /// <param name="name">Имя колонки</param>
        /// <returns>Данные переменной типа DateTime</returns>
        public static DateTime? GetDateTime(OracleDataReader reader, string name)
        {
            try
            {
                int i = reader.GetOrdinal(name);
                DateTime? returnData;
                // A NULL date gives null rather than DateTime.MinValue.
                if (!reader.GetValue(i).Equals(DBNull.Value))
                    returnData = reader.GetDateTime(i);
                else returnData = null;
                return returnData;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message + " Имя столбца: " + name);
            }
        }
        #endregion

        #endregion
    }
}
