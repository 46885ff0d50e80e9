/*
 * Lists export registry headers from Oracle for selection, then sends the selected registries as
 * SOAP requests to a web service and writes the outcome back to the database. GetListSvodHead
 * joins the registry header, legal-person and agent views, keeps only headers that still have a
 * detail row without an export GUID, and applies one optional column filter and an optional sort.
 * Start takes a list of header identifiers and, for each one, loads the package, builds and posts
 * the request, and parses the response. It then reports errors per element and stores GUIDs in
 * both header and detail tables. Results and failures are reported through OnInformationChanged
 * and OnStateWorkerChange events rather than thrown, and the record list stored in ContextService
 * under Constant.NameCollectionRecord is shared across all identifiers of a run.
 */
using EGISSOSimple.Loader;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using UpdateBase;
using UpdateBaseConsole;
using UpdateBaseConsole.Enum;
using UpdateBaseConsole.Events;
using DRASATECConsoleMU.SR1;
using Oracle.ManagedDataAccess.Client;

namespace DRASATECConsoleMU
{
    /// <summary>
    /// Overrides two operations of UpdateBaseConsole.UpdateBase: one that builds the selection list
    /// and one that runs the upload over the chosen identifiers.
    /// </summary>
    public class Update : UpdateBaseConsole.UpdateBase
    {
        /// <summary>
        /// The value dictionary may carry a FilterColumn and a DescriptionColumn under LocalConst
        /// keys; both are optional. Any exception is reported with identifier 0, and whatever rows
        /// were read before it are returned, so callers always get a list, possibly empty.
        /// </summary>
        public override List<SvodHeadTransport> GetListSvodHead(Dictionary<string, object> value)
        {
            List<SvodHeadTransport> listSvodHeads = new List<SvodHeadTransport>();
            try
            {
                // список заголовков
                string paramCond = "";
                // paramValue stays null unless a known column matches. The parameter is bound only
                // when paramCond is non-empty, so the two must stay in step.
                string paramValue = null;
                if (value.ContainsKey(LocalConst.NameParamFilterColumn))
                {
                    FilterColumn paramFilterColumn = (FilterColumn)value[LocalConst.NameParamFilterColumn];
                    if (paramFilterColumn != null)
                    {
                        // Only these five column names are recognised, compared case-sensitively.
                        // Any other name resets paramCond to empty, so the filter is dropped and
                        // every eligible header is returned.
                        switch (paramFilterColumn.Column)
                        {
                            case "agnabbr": paramCond += " and reg.sjurpersons_code = :paramValue "; paramValue = paramFilterColumn.Value; break;
                            case "agnname": paramCond += " and ag.agnname = :paramValue "; paramValue = paramFilterColumn.Value; break;
                            case "agnidnumb": paramCond += " and ag.agnidnumb = :paramValue "; paramValue = paramFilterColumn.Value; break;
                            case "SREASON_CODE": paramCond += " and ag.SREASON_CODE = :paramValue "; paramValue = paramFilterColumn.Value; break;
                            // The filter repeats the CASE expression of the select list, so the
                            // user filters by the displayed label. For example, 'Принят' matches
                            // nSTATUS_EXPORT = 2, and a null status becomes -1 and matches
                            // 'Значение не задано'. Both copies of the CASE must be changed
                            // together.
                            case "status": paramCond += " and case nvl(reg.nSTATUS_EXPORT, -1)\r\n   when 0 then\r\n    'Новый'\r\n   when 3 then\r\n    'Готов к отправке'\r\n    when 1\r\n      then 'Выгружен'\r\n    when 2\r\n      then 'Принят'\r\n        when -1\r\n      then 'Значение не задано'\r\n        else\r\n          'Неизвестное значение'\r\n end = :paramValue "; paramValue = paramFilterColumn.Value; break;
                            default: paramCond = ""; break;
                        }
                    }

                }
                // The EXISTS clause keeps a header only while at least one detail row linked by
                // nprn has sguid_exp that is null or the text 'null'. Once Start has stored GUIDs
                // on all its detail rows, the header leaves this list. Dates come back as
                // dd.mm.yyyy text.
                string sql = "\r\nselect /*+ OPTIMIZER_FEATURES_ENABLE('9.2.0') */\r\n reg.nrn,\r\n reg.sjurpersons_code as agnabbr,\r\n ag.agnname as agnname,\r\n ag.agnidnumb,\r\n ag.SREASON_CODE,\r\n TO_CHAR(reg.dperiod_from, 'dd.mm.yyyy') as  dperiod_from,\r\n TO_CHAR(reg.dperiod_to, 'dd.mm.yyyy') as  dperiod_to,\r\n case nvl(reg.nSTATUS_EXPORT, -1)\r\n   when 0 then\r\n    'Новый'\r\n   when 3 then\r\n    'Готов к отправке'\r\n    when 1\r\n      then 'Выгружен'\r\n    when 2\r\n      then 'Принят'\r\n        when -1\r\n      then 'Значение не задано'\r\n        else\r\n          'Неизвестное значение'    \r\n end status,\r\n reg.NCNT_IN,\r\n reg.NSUM_IN,\r\nTO_CHAR(reg.dDATEEXPORT, 'dd.mm.yyyy') as dDATEEXPORT \r\n  from V_YPEGISSOREESTRH reg,\r\n       V_jurpersons jur,\r\n       V_agnlist ag\r\n  where reg.njur_pers = jur.nrn\r\n    and jur.nagent = ag.rn\r\n    and exists(select null from V_YPEGISSOREESTRS s where reg.nrn = s.nprn and nvl(s.sguid_exp, 'null') = 'null') ";
                sql += paramCond;
                // The sort is appended after the filter conditions, because ORDER BY must follow
                // the WHERE clause.
                if (value.ContainsKey(LocalConst.NameParamSortColumn))
                {
                    DescriptionColumn paramSortColumn = (DescriptionColumn)value[LocalConst.NameParamSortColumn];
                    if (paramSortColumn != null && !string.IsNullOrEmpty(paramSortColumn.FieldStorage))
                        sql += " order by " + paramSortColumn.FieldStorage;
                }
                var command = GetOracleCommand(GetConnect(), sql);
                // Bound by name to the single :paramValue placeholder used by every filter branch.
                if (!string.IsNullOrEmpty(paramCond))
                    command.Parameters.Add(new OracleParameter("paramValue", paramValue));


                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Each row becomes one header keyed by nrn. Convert.ToString turns
                        // database nulls into empty strings, so every addColumn entry is a
                        // non-null string, and the first five keys match the names accepted by the
                        // filter switch.
                        var head = new SvodHeadTransport();
                        head.Rn = Convert.ToInt64(reader["nrn"]);
                        head.addColumn = new Dictionary<string, object>();
                        head.addColumn.Add("agnabbr", Convert.ToString(reader["agnabbr"]));
                        head.addColumn.Add("agnname", Convert.ToString(reader["agnname"]));
                        head.addColumn.Add("agnidnumb", Convert.ToString(reader["agnidnumb"]));
                        head.addColumn.Add("SREASON_CODE", Convert.ToString(reader["SREASON_CODE"]));
                        head.addColumn.Add("status", Convert.ToString(reader["status"]));
                        head.addColumn.Add("dperiod_from", Convert.ToString(reader["dperiod_from"]));
                        head.addColumn.Add("dperiod_to", Convert.ToString(reader["dperiod_to"]));
                        head.addColumn.Add("NCNT_IN", Convert.ToString(reader["NCNT_IN"]));
                        head.addColumn.Add("NSUM_IN", Convert.ToString(reader["NSUM_IN"]));
                        head.addColumn.Add("dDATEEXPORT", Convert.ToString(reader["dDATEEXPORT"]));
                        listSvodHeads.Add(head);
                    }
                }
            }

            catch (Exception ex)
            {
                OnInformationChanged(new InformationEventArgs(ex.Message, TypeResult.Error, 0));
            }
            return listSvodHeads;
        }

        /// <summary>
        /// Processes identifiers in list order. A failure for one identifier is reported against it
        /// and the loop moves on, while a failure in the settings checks stops the whole run with
        /// identifier 0.
        /// </summary>
        public override void Start(List<long> listIdent)
        {

            // Procesising is always paired with Waiting at the end. Both catch blocks swallow exceptions, so
            // execution always reaches the Waiting event.
            OnStateWorkerChange(new StateEventArgs(State.Procesising));
            OnInformationChanged(new InformationEventArgs("Начало загрузки", TypeResult.Ok, 0));

            try
            {
                // Only null is rejected here, so an empty address, login, password or sender
                // passes these checks.
                if (ContextService.GetValue(Constant.NameAddressWEBserver) == null) throw new Exception("Не указан параметр \"Адрес WEB сервиса\"");
                if (ContextService.GetValue(Constant.NameLoginWEBserver) == null) throw new Exception("Не указан параметр \"Логин WEB сервиса\"");
                if (ContextService.GetValue(Constant.NamePasswordWEBserver) == null) throw new Exception("Не указан параметр \"Пароль WEB сервиса\"");
                if (ContextService.GetValue(Constant.NamePakageSender) == null) throw new Exception("Не указан параметр \"Отправитель пакетов\"");
                // Logging defaults to off when the setting is missing, and status write-back
                // defaults to on. A stored value that is not a bool makes the cast throw, which
                // ends in the outer catch.
                bool loging = ContextService.GetValue(Constant.NameLoging) != null && (bool)ContextService.GetValue(Constant.NameLoging);
                bool changestatus = ContextService.GetValue(LocalConst.ChangeStatus) == null || (bool)ContextService.GetValue(LocalConst.ChangeStatus);
                // The logging folder is required only when logging is on, and it is created if it
                // does not exist.
                if (loging && (ContextService.GetValue(Constant.NameLogingFolder) == null || string.IsNullOrEmpty((string)ContextService.GetValue(Constant.NameLogingFolder)))) throw new Exception("Не указан параметр \"Каталог логирования\"");
                if (loging && !Directory.Exists((string)ContextService.GetValue(Constant.NameLogingFolder))) Directory.CreateDirectory((string)ContextService.GetValue(Constant.NameLogingFolder));

                // The record list is created empty and stored back if missing, so the cast in the
                // write-back loop always sees a List of ResultOracleData.
                var listcollectionrecord = ContextService.GetValue(Constant.NameCollectionRecord);
                if (listcollectionrecord == null)
                {
                     listcollectionrecord = new List<EGISSOSimple.ResultOracleData>();
                    ContextService.SetValue(Constant.NameCollectionRecord, listcollectionrecord);
                }
                // This connection is shared by the two loaders for every identifier, while each
                // update command below gets its own GetConnect call.
                var conn = GetConnect();
                foreach (var ident in listIdent)
                {

                    OnInformationChanged(new InformationEventArgs("Начало загрузки.", TypeResult.Ok, ident));
                    try
                    {
                        // The inner try turns a failure in loading, building, sending or writing
                        // back into an Error event for this identifier only.
                        cAssigmentReqPack param = new cAssigmentReqPackLoader(conn).GetData(ident);
                        
         
                       
                        OnInformationChanged(new InformationEventArgs("Данные из модуля ЕГИССО, загружены!", TypeResult.Ok, ident));
                        string soapRequestStr=new EGISSO.Request().CreatRequest((string)ContextService.GetValue(Constant.NameLoginWEBserver), (string)ContextService.GetValue(Constant.NamePasswordWEBserver), param);

                         // The request is already built at this point. When
                         // CheckPackageNeedsUnload returns true, the exception skips sending and
                         // status changes for this identifier, and the inner catch reports it.
                         bool notneedupload = new cPackageCheckNeedUnloadLoader(conn).CheckPackageNeedsUnload(ident);
                         if (notneedupload) throw new Exception("Отмеченный пакет уже был выгружен в ГБУЗ МИАЦ МЗ КК!");
                        // A package whose element list is empty is reported as having no data and
                        // is not sent, but it still ends with the success message below.
                        if (param != null && param.p11_assignpkg != null && param.p11_assignpkg.elements != null && param.p11_assignpkg.elements.Count() < 1)
                            OnInformationChanged(new InformationEventArgs("Данные отсутствуют!", TypeResult.Ok, ident));
                        else
                        {
                            using (CustomWebClient upload = new CustomWebClient())
                            {
                                upload.Headers.Add("Content-Type", "text/xml;charset=utf-8");
                                upload.Headers.Add("SOAPAction", "");
                                soapRequestStr = Encoding.GetEncoding(1251).GetString(Encoding.UTF8.GetBytes(soapRequestStr));
                                // The first element's OSZCode is used only to name the log files.
                                string OSZcode = param.p11_assignpkg.elements[0].OSZCode;
                                
                                if (loging)
                                {
                                    // Colons and slashes in the time stamp are replaced because
                                    // file names cannot contain them. The request and response files
                                    // differ only by their prefix, so repeated sends within the
                                    // same second overwrite each other.
                                    File.WriteAllText(string.Format(@"{1}\Запрос {2} {0}", DateTime.Now.ToString().Replace(':', '.').Replace('/', '.'), (string)ContextService.GetValue(Constant.NameLogingFolder), OSZcode), soapRequestStr);
                                    OnInformationChanged(new InformationEventArgs("Файл лога Запроса, сохранен", TypeResult.Ok, ident));
                                }
                                string result = upload.UploadString((string)ContextService.GetValue(Constant.NameAddressWEBserver), soapRequestStr);

                                if (loging)
                                {
                                    File.WriteAllText(string.Format(@"{1}\Ответ {2} {0}", DateTime.Now.ToString().Replace(':', '.').Replace('/', '.'), (string)ContextService.GetValue(Constant.NameLogingFolder), OSZcode), result);
                                    OnInformationChanged(new InformationEventArgs("Файл лога Ответа, сохранен", TypeResult.Ok, ident));
                                }

                                // The parse result drives the rest of the step: IsError is
                                // reported, yet the per-element messages below are still emitted,
                                // and the same flag later blocks the database write-back.
                                EGISSOSimple.ParseResponse parse = new EGISSOSimple.ParseResponse();

                                List<EGISSOSimple.ResponseData> responsedata=parse.Parse(result);
                                if (parse.IsError) OnInformationChanged(new InformationEventArgs("Критическая ошибка", TypeResult.Error, ident));
                                

                                
                                    foreach (var resp  in responsedata)
                                    {
                                        // Response entries are matched to package elements by ID
                                        // so each message can be prefixed with the receiver's
                                        // SNILS, or with 'Не найден' when no element matches or it
                                        // has no receiver.
                                        List<cFactAssignment> curresults = param.p11_assignpkg.elements.Where(t => t.ID == resp.id).ToList();
                                        string info = "Не найден";
                                        if (curresults.Count != 0) if (curresults[0].MSZ_receiver != null) info = curresults[0].MSZ_receiver.SNILS;
                                        // Every text line of every response entry is raised as an
                                        // Error event, in the form '(SNILS) text'.
                                        foreach (var text in resp.text)
                                        {
                                            OnInformationChanged(new InformationEventArgs(string.Format("({0}) {1}", info, text), TypeResult.Error, ident));
                                        }
                                    }
                         
                                // Write-back happens only when status change is enabled and
                                // parsing reported no error. The header first receives the package
                                // GUID from the response.
                                if (changestatus)
                                {
                                 
                                        if (!parse.IsError)
                                        {
                                            using (var oracleOutCommand = new OracleCommand())
                                            {
                                                string updtext = "update YPEGISSOREESTRH t set t.guid_exp = :guid where rn = :rn";
                                                oracleOutCommand.Connection = GetConnect();
                                                oracleOutCommand.CommandType = System.Data.CommandType.Text;
                                                oracleOutCommand.CommandText = updtext;
                                                oracleOutCommand.Parameters.Add(new OracleParameter("guid", parse.PakageGuid));
                                                oracleOutCommand.Parameters.Add(new OracleParameter("rn", ident));
                                                oracleOutCommand.ExecuteNonQuery();
                                            }

                                        // This loop runs over the whole shared record list, not
                                        // only the records of the current identifier. A record
                                        // whose ID appears among the response entries keeps a null
                                        // GUID, so its header stays in GetListSvodHead's list. Any
                                        // other record gets its own ID stored as guid_exp.
                                        foreach (EGISSOSimple.ResultOracleData recdata in (List<EGISSOSimple.ResultOracleData>)listcollectionrecord)
                                        {
                                            bool isSuccess = false;
                                            foreach (var resp in responsedata)
                                            {
                                                // The scan does not stop at the first match, but the
                                                // result is the same: one matching response entry is
                                                // enough to leave the record unmarked.
                                                if (recdata.ID == resp.id) isSuccess=true;

                                            }
                                            if (!isSuccess)
                                            {
                                                using (var oracleOutCommand = new OracleCommand())
                                                {
                                                    string updtext = "update YPEGISSOREESTRS t set t.guid_exp = :guid where rn = :rn";
                                                    oracleOutCommand.Connection = GetConnect();
                                                    oracleOutCommand.CommandType = System.Data.CommandType.Text;
                                                    oracleOutCommand.CommandText = updtext;
                                                    oracleOutCommand.Parameters.Add(new OracleParameter("guid", recdata.ID));
                                                    // Passes the record key as text; Oracle converts it
                                                    // when comparing it with rn.
                                                    oracleOutCommand.Parameters.Add(new OracleParameter("rn", recdata.Rn.ToString()));
                                                    oracleOutCommand.ExecuteNonQuery();
                                                }
                                            }
                                        }
                                           
                                        }
                                    



                                }
                            }
                        }
                        // Reached whenever no exception occurred, which includes the empty-package
                        // path and a parse error.
                        OnInformationChanged(new InformationEventArgs("Загрузка завершена успешно.", TypeResult.End, ident));
                    }
                    catch (Exception ex)
                    {
                        OnInformationChanged(new InformationEventArgs("Произошла непредвиденная ошибка! " + ex.Message, TypeResult.Error, ident));
                    }
                }
            }
            catch (Exception ex)
            {
                OnInformationChanged(new InformationEventArgs("Произошла непредвиденная ошибка! " + ex.Message, TypeResult.Error, 0));
            }

   



            // These two events are raised after both catch blocks, so listeners always get the end
            // message and the return to Waiting, even after a failed settings check.
            OnInformationChanged(new InformationEventArgs("Окончание загрузки", TypeResult.End, 0));
            OnStateWorkerChange(new StateEventArgs(State.Waiting));
        }
    }


}
