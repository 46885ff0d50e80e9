/*
 * Loads the persons for one register row and maps each to a person record with an identity
 * document. With Recipients true it follows row, sum, order and reason to the recipient records
 * linked to that reason; with false it returns the reason persons themselves. Both queries alias
 * the same columns, so one reader loop serves either case.
 */
using EvleVan.LocalIO.OracleConnection;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SR1 = DRASATECConsoleMU.SR1;


namespace EGISSOSimple.Loader
{
    public class cPersonLoader
    {
        /// <summary>
        /// Recipients only chooses which query runs; rnSpec is bound to :rn in both.
        /// </summary>
        public List<SR1.cPerson> GetListData(long rnSpec, bool Recipients)
        {
            List<SR1.cPerson> ListResult = new List<SR1.cPerson>();

            using (Oracle.ManagedDataAccess.Client.OracleCommand cmd = _oracle.CreateCommand())
            {
                string SelectSql = "";
                // The recipient path adds the join pros.nprn = prpo.nrn and reads every person
                // field from the recipient view. nsex 1 maps to Male, and any other value, null
                // included, maps to Female.
                if (Recipients)
                    SelectSql = @"select 
  /*+ OPTIMIZER_FEATURES_ENABLE('9.2.0') */ 
  prpo.nrn,
  prpo.ssurname,
  prpo.sfirstname,
  prpo.ssecondname,
  prpo.ddatebirth,
  case prpo.nsex when 1 then 'Male' else 'Female' end as sex,
  prpo.ssnils,
  (select tdoc.sgni_code from V_AGNPASSTYPE tdoc where tdoc.nrn = prpo.npersdoctype) as typedoc,
  prpo.dpersdoc_date,
  prpo.spersdoc_who,
  prpo.spersdoc_series,
  prpo.spersdoc_number
from V_YPEGISSOREESTRS sprn,
     V_YPEGISSOSUMM fa,
     V_YPEGISSOORDER sr,
     V_YPEGISSOREASON pros,
     V_YPEGISSORECIP prpo
where sprn.nrn = :rn
  and sprn.nypegissosumm = fa.nrn
  and fa.nypegissoorder = sr.nrn
  and sr.nprn = pros.nrn
  and pros.nprn = prpo.nrn";
                else
                {
                    // The reason path stops at the reason view, reached through the order's parent
                    // key, and reads the same aliased fields from it.
                    SelectSql = @"
select
  /*+ OPTIMIZER_FEATURES_ENABLE('9.2.0') */   
  pros.nrn,
  pros.ssurname,
  pros.sfirstname,
  pros.ssecondname,
  pros.ddatebirth,
  case pros.nsex when 1 then 'Male' else 'Female' end as sex,
  pros.ssnils,
  (select tdoc.sgni_code from V_AGNPASSTYPE tdoc where tdoc.nrn = pros.npersdoctype) as typedoc,
  pros.dpersdoc_date,
  pros.spersdoc_who,
  pros.spersdoc_series,
  pros.spersdoc_number
from V_YPEGISSOREESTRS sprn,
     V_YPEGISSOSUMM fa,
     V_YPEGISSOORDER sr,
     V_YPEGISSOREASON pros
where sprn.nrn = :rn
  and sprn.nypegissosumm = fa.nrn
  and fa.nypegissoorder = sr.nrn
  and sr.nprn = pros.nrn";
                }
                cmd.CommandText = SelectSql;
                cmd.Parameters.Add("rn", rnSpec);
                using (Oracle.ManagedDataAccess.Client.OracleDataReader reader = cmd.ExecuteReader())
                {
                    // Each reader row yields one person; an empty result gives an empty list,
                    // which callers test by its count.
                    while (reader.Read())
                    {
                        SR1.cPerson cPerson = new SR1.cPerson();
                        
                        // The document type code chooses the identity document: "21" fills
                        // passportRF, "12" fills residencePermitRF and "10" fills foreignPassport,
                        // each with issue date, issuer, number and series. Any other code, or
                        // null, leaves identityDoc with no document set.
                        SR1.cIdentityDoc cIdentityDoc = new SR1.cIdentityDoc();
                        if (OracleGetData.GetString(reader, "typedoc") == "21")//1 паспорт РФ
                        {
                            SR1.cPassportRF passportRF = new SR1.cPassportRF();
                            // The issue date is copied only when present, so a null date leaves
                            // the document's default value.
                            if (OracleGetData.GetDateTime(reader, "dpersdoc_date").HasValue)
                                passportRF.issueDate = OracleGetData.GetDateTime(reader, "dpersdoc_date").Value;
                            passportRF.issuer = OracleGetData.GetString(reader, "spersdoc_who");
                            passportRF.number = OracleGetData.GetString(reader, "spersdoc_number");
                            passportRF.series = OracleGetData.GetString(reader, "spersdoc_series");
                            cIdentityDoc.passportRF = passportRF;
                        }
                        else if (OracleGetData.GetString(reader, "typedoc") == "12")//2 Вид на жительство в РФ
                        {
                            SR1.cResidencePermitRF residencePermitRF = new SR1.cResidencePermitRF();
                            if (OracleGetData.GetDateTime(reader, "dpersdoc_date").HasValue)
                                residencePermitRF.issueDate = OracleGetData.GetDateTime(reader, "dpersdoc_date").Value;
                            residencePermitRF.issuer = OracleGetData.GetString(reader, "spersdoc_who");
                            residencePermitRF.number = OracleGetData.GetString(reader, "spersdoc_number");
                            residencePermitRF.series = OracleGetData.GetString(reader, "spersdoc_series");
                            cIdentityDoc.residencePermitRF = residencePermitRF;
                        }
                        else if (OracleGetData.GetString(reader, "typedoc") == "10")//3 Заграничный паспорт
                        {
                            SR1.cForeignPassport foreignPassport = new SR1.cForeignPassport();
                            if (OracleGetData.GetDateTime(reader, "dpersdoc_date").HasValue)
                                foreignPassport.issueDate = OracleGetData.GetDateTime(reader, "dpersdoc_date").Value;
                            foreignPassport.issuer = OracleGetData.GetString(reader, "spersdoc_who");
                            foreignPassport.number = OracleGetData.GetString(reader, "spersdoc_number");
                            foreignPassport.series = OracleGetData.GetString(reader, "spersdoc_series");
                            cIdentityDoc.foreignPassport = foreignPassport;
                        }
                        
                        cPerson.identityDoc = cIdentityDoc;

                        if (OracleGetData.GetDateTime(reader, "ddatebirth").HasValue)
                            cPerson.birthDate = OracleGetData.GetDateTime(reader, "ddatebirth").Value;
                        // Birth place, citizenship, maiden name and phone number are not selected
                        // and are always sent as empty strings.
                        cPerson.birthPlace = "";
                        cPerson.citizenship = "";
                        cPerson.familyName = OracleGetData.GetString(reader, "ssurname");
                        cPerson.firstName = OracleGetData.GetString(reader, "sfirstname");
                        // Gender is the 'Male' or 'Female' text produced by the query's case
                        // expression.
                        cPerson.gender = OracleGetData.GetString(reader, "sex");
                        // The id is the row key of whichever person view was queried; a null key
                        // gives an empty string through the nullable ToString.
                        cPerson.id = OracleGetData.GetInt64(reader, "nrn").ToString();
                        cPerson.maidenFamilyName = "";
                        cPerson.patronymic = OracleGetData.GetString(reader, "ssecondname");
                        cPerson.phoneNumber = "";
                        cPerson.SNILS = OracleGetData.GetString(reader, "ssnils");

                        // Persons keep the query's row order, and neither query has an order by
                        // clause.
                        ListResult.Add(cPerson);
                    }
                }
            }

            return ListResult;
        }

        private Oracle.ManagedDataAccess.Client.OracleConnection _oracle;
        public cPersonLoader(Oracle.ManagedDataAccess.Client.OracleConnection oracle)
        {
            _oracle = oracle;
        }
    }
}
