/*
 * Answers whether a register header already has at least one row with an export GUID. It does this
 * by counting the header under a correlated exists subquery.
 */
using EvleVan.LocalIO.OracleConnection;
using System.Linq;

namespace EGISSOSimple.Loader
{
    public class cPackageCheckNeedUnloadLoader
    {
        public bool CheckPackageNeedsUnload(long rn)
        {
            
            using (Oracle.ManagedDataAccess.Client.OracleCommand cmd = _oracle.CreateCommand())
            {
                string SelectSql = @"
                             select /*+ OPTIMIZER_FEATURES_ENABLE('9.2.0') */
                                    count(*) ncount
			                   from V_YPEGISSOREESTRH t
                              where t.nrn = :rn
		                        and exists(select null
			                                 from V_YPEGISSOREESTRS s
						                    where t.nrn = s.nprn
						                      and nvl(s.sguid_exp, 'null') <> 'null')
		                   ";
                cmd.CommandText = SelectSql;
                cmd.Parameters.Add("rn", rn);
                // ODP.NET returns a count(*) NUMBER as decimal, so this cast holds. Because nvl
                // maps a null GUID to the text 'null', rows whose GUID is null, or is literally
                // that text, do not count.
                decimal ncount = (decimal)cmd.ExecuteScalar();
                return ncount > 0;
            }
        }

        private Oracle.ManagedDataAccess.Client.OracleConnection _oracle;
        public cPackageCheckNeedUnloadLoader(Oracle.ManagedDataAccess.Client.OracleConnection oracle)
        {
            _oracle = oracle;
        }
    }
}
