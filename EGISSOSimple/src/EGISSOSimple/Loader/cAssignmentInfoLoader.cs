/*
 * Wraps the monetary form that cMonetaryFormLoader loads for one register row key into an
 * assignment info object; the connection is only passed through.
 */
using EvleVan.LocalIO.OracleConnection;

using SR1 = DRASATECConsoleMU.SR1;

namespace EGISSOSimple.Loader
{
    public class cAssignmentInfoLoader
    {
        public SR1.cAssignmentInfo GetData(long rn)
        {
            SR1.cAssignmentInfo cAssignmentInfo = new SR1.cAssignmentInfo();
            cAssignmentInfo.monetary_form = new cMonetaryFormLoader(_oracle).GetData(rn);
            return cAssignmentInfo;
        }

        private Oracle.ManagedDataAccess.Client.OracleConnection _oracle;
        public cAssignmentInfoLoader(Oracle.ManagedDataAccess.Client.OracleConnection oracle)
        {
            _oracle = oracle;
        }
    }
}
