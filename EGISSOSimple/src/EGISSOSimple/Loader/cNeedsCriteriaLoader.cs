/*
 * Returns the same needs criteria for every row: a fixed legal reference text with usingSign set
 * to true. Neither rn nor the stored connection is read.
 */
using EvleVan.LocalIO.OracleConnection;
using SR1 = DRASATECConsoleMU.SR1;

namespace EGISSOSimple.Loader
{
    public class cNeedsCriteriaLoader
    {
        public SR1.cNeedsCriteria GetData(long rn)
        {
            SR1.cNeedsCriteria cNeedsCriteria = new SR1.cNeedsCriteria();
            cNeedsCriteria.criteria = "постановление главы администрации Краснодарского края от 4 февраля 2005 г.№65";
            cNeedsCriteria.usingSign = true;
            return cNeedsCriteria;
        }
        private Oracle.ManagedDataAccess.Client.OracleConnection _oracle;
        public cNeedsCriteriaLoader(Oracle.ManagedDataAccess.Client.OracleConnection oracle)
        {
            _oracle = oracle;
        }
    }
}
