/*
 * Reads the ncnt_kmp amount of one batch line, found by its nrn, into a new monetary-form object,
 * using the connection passed to the constructor.
 */
using EvleVan.LocalIO.OracleConnection;
using System.Linq;
using SR1 = DRASATECConsoleMU.SR1;

namespace EGISSOSimple.Loader
{
    public class cMonetaryFormLoader
    {
        /// <summary>
        /// If no line matches, amount keeps its default; with several rows the last one wins.
        /// </summary>
        public SR1.cMonetaryForm GetData(long rn)
        {
            SR1.cMonetaryForm cMonetaryForm = new SR1.cMonetaryForm();
            using (Oracle.ManagedDataAccess.Client.OracleCommand cmd = _oracle.CreateCommand())
            {
                string SelectSql = @"
select t.ncnt_kmp
  from V_YPEGISSOREESTRS t
 where t.nrn = :rn
";
                cmd.CommandText = SelectSql;
                // With a single parameter, ODP.NET's default positional binding still matches it
                // to :rn.
                cmd.Parameters.Add("rn", rn);
                using (Oracle.ManagedDataAccess.Client.OracleDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Throws when ncnt_kmp is null.
                        cMonetaryForm.amount = OracleGetData.GetDouble(reader, "ncnt_kmp").Value;
                    }
                }
            }
            return cMonetaryForm;
        }

        /// <summary>
        /// The connection is neither opened nor closed in this class, so the caller owns its
        /// lifetime and must open it before GetData.
        /// </summary>
        private Oracle.ManagedDataAccess.Client.OracleConnection _oracle;
        public cMonetaryFormLoader(Oracle.ManagedDataAccess.Client.OracleConnection oracle)
        {
            _oracle = oracle;
        }
    }
}
