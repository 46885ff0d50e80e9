/*
 * Turns every not yet exported row of one register header into an assignment fact. Recipient,
 * reason persons, assignment info and needs criteria are filled by the other loaders, each run per
 * row on the same connection while the outer reader stays open. Each fact gets a new GUID, and the
 * pair of row key and GUID goes into a list kept in the shared context. That list is cleared at
 * the start of every call, so it holds only the latest package.
 */
using EvleVan.LocalIO.OracleConnection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SR1 = DRASATECConsoleMU.SR1;

namespace EGISSOSimple.Loader
{
    public class cFactAssignmentLoader
    {
        public List<SR1.cFactAssignment> GetListData(long rnHead)
        {
            List<SR1.cFactAssignment> ListResult = new List<SR1.cFactAssignment>();

            // Сохранение фактов назначения, выгруженных в пачку 
            object collection = UpdateBaseConsole.ContextService.GetValue(DRASATECConsoleMU.Constant.NameCollectionRecord);
            // On the first call no list exists in the context, so one is created and stored; later
            // calls reuse and clear that same instance.
            if (collection == null)
            {
                collection = new List<ResultOracleData>();
                UpdateBaseConsole.ContextService.SetValue(DRASATECConsoleMU.Constant.NameCollectionRecord, collection);
            }
            ((List<ResultOracleData>)collection).Clear();
            // Сохранение фактов назначения, выгруженных в пачку END

            using (Oracle.ManagedDataAccess.Client.OracleCommand cmd = _oracle.CreateCommand())
            {
                // The end date is the last day of the fact date's month, so a fact dated
                // mid-February ends on the last day of February. Rows whose export GUID is set
                // (other than the literal text 'null') are skipped.
                string SelectSql =
@"
select sp.nrn as sprn,
       sr.ddateorder,
       sp.ddatefact as ddatebegin,
       trunc(last_day(sp.ddatefact)) as ddateend,
       (select t.sguidid from V_YPEGISSODICTSPM t where t.nrn = sr.nypegissodictspm) as LMSZID,
       (select t.sCODEID from V_YPEGISSODICTSPM t where t.nrn = sr.nypegissodictspm) as CategoryId,
       ag.agnabbr
from V_YPEGISSOREESTRH he,
     V_YPEGISSOREESTRS sp,
     V_YPEGISSOSUMM fa,
     V_YPEGISSOORDER sr,
     v_Jurpersons jur,
     v_agnlist ag
where he.nrn = :rn
  and he.nrn = sp.nprn
  and sp.nypegissosumm = fa.nrn
  and fa.nypegissoorder = sr.nrn
  and nvl(sp.sguid_exp,'null') = 'null'
  and jur.nrn = he.njur_pers
  and ag.rn = jur.nagent
";

                cmd.CommandText = SelectSql;
                cmd.Parameters.Add("rn", rnHead);
                using (Oracle.ManagedDataAccess.Client.OracleDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        SR1.cFactAssignment fact = new SR1.cFactAssignment();
                        long RNSpec = OracleGetData.GetInt64(reader, "sprn").Value;

                        List<SR1.cPerson> recipients = new cPersonLoader(_oracle).GetListData(RNSpec, true);

                        // Only a row with exactly one recipient gets MSZ_receiver; zero or several
                        // recipients leave it null.
                        SR1.cPerson cPerson = null;
                        if (recipients.Count == 1)
                            cPerson = recipients[0];

                        fact.assignment_info = new cAssignmentInfoLoader(_oracle).GetData(RNSpec);
                        // The same GUID becomes the fact ID and the ID stored with the row key
                        // below, which ties each sent fact to its source row.
                        string curGuid = Guid.NewGuid().ToString();
                        fact.ID = curGuid;
                        fact.MSZ_receiver = cPerson;
                        fact.needsCriteria = new cNeedsCriteriaLoader(_oracle).GetData(RNSpec);
                        List<SR1.cPerson> reasonPersons = new cPersonLoader(_oracle).GetListData(RNSpec, false);//основание
                        // An empty reason list leaves reason_persons unset rather than setting an
                        // empty array.
                        if (reasonPersons.Count > 0)
                            fact.reason_persons = reasonPersons.ToArray();
                        // Each date is set only when its column is non-null; otherwise the fact
                        // keeps its default value.
                        if (OracleGetData.GetDateTime(reader, "ddateend").HasValue)
                            fact.dateFinish = OracleGetData.GetDateTime(reader, "ddateend").Value;
                        if (OracleGetData.GetDateTime(reader, "ddatebegin").HasValue)
                            fact.dateStart = OracleGetData.GetDateTime(reader, "ddatebegin").Value;
                        if (OracleGetData.GetDateTime(reader, "ddateorder").HasValue)
                            fact.decision_date = OracleGetData.GetDateTime(reader, "ddateorder").Value;
                        // LMSZID and categoryID come from the dictionary entry linked to the
                        // order; OSZCode is the agent abbreviation of the header's legal person.
                        fact.LMSZID = OracleGetData.GetString(reader, "LMSZID");
                        fact.categoryID = OracleGetData.GetString(reader, "CategoryId");
                        fact.OSZCode = OracleGetData.GetString(reader, "agnabbr");


                        // Сохранение фактов назначения, выгруженных в пачку 
                        ((List<ResultOracleData>)collection).Add(
                            new ResultOracleData()
                            {
                                Rn = OracleGetData.GetInt64(reader, "sprn").Value,
                                ID = curGuid
                            }
                        );
                        // Сохранение фактов назначения, выгруженных в пачку END
                        ListResult.Add(fact);
                    }
                }
            }

            return ListResult;
        }


        private Oracle.ManagedDataAccess.Client.OracleConnection _oracle;
        public cFactAssignmentLoader(Oracle.ManagedDataAccess.Client.OracleConnection oracle)
        {
            _oracle = oracle;
        }
    }
}
