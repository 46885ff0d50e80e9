/*
 * Builds one outgoing request package for a register header. The package block gets the send time,
 * the sender name read from the shared context and a fresh GUID, and the fact list comes from
 * cFactAssignmentLoader.
 */
using EvleVan.LocalIO.OracleConnection;
using System;
using System.Linq;

using SR1 = DRASATECConsoleMU.SR1;

namespace EGISSOSimple.Loader
{
    public class cAssigmentReqPackLoader
    {
        public SR1.cAssigmentReqPack GetData(long rnHead)
        {
            SR1.cPackageInformation Package = new SR1.cPackageInformation();

            Package.p10_pakagedate = DateTime.Now;
            Package.p11_pakagesender = (string)UpdateBaseConsole.ContextService.GetValue(DRASATECConsoleMU.Constant.NamePakageSender);
            Package.p12_pakageguid = System.Guid.NewGuid().ToString();
            // The error fields start at 0 and "?" for every outgoing package.
            Package.p13_zerrpkg = 0;
            Package.p14_errmsg = "?";

            SR1.cPackageAssigment p11_assignpkg = new SR1.cPackageAssigment();
            // Loading the facts also clears and refills the shared context list of row key and
            // fact GUID pairs, so it ends up describing this package.
            p11_assignpkg.elements = new cFactAssignmentLoader(_oracle).GetListData(rnHead).ToArray();


            SR1.cAssigmentReqPack apack = new SR1.cAssigmentReqPack();
            apack.p10_packinf = Package;
            apack.p11_assignpkg = p11_assignpkg;

            return apack;
        }


        
        private Oracle.ManagedDataAccess.Client.OracleConnection _oracle;
        public cAssigmentReqPackLoader(Oracle.ManagedDataAccess.Client.OracleConnection oracle)
        {
            _oracle = oracle;
        }
    }
}
