using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using DRASATECConsoleMU;
using DRASATECConsoleMU.SR1;
using EGISSOSimple;
using EGISSOSimple.Loader;
using UpdateBaseConsole;
using UpdateBaseConsole.Enum;
using UpdateBaseConsole.Events;
using Xunit;

namespace DRASATEC.Tests
{
    public class UploadTests : IClassFixture<EgissoService>
    {
        private readonly EgissoService _service;
        private readonly List<InformationEventArgs> _messages = new List<InformationEventArgs>();
        private readonly List<State> _states = new List<State>();

        public UploadTests(EgissoService service)
        {
            _service = service;
            Erp.Reset();
            ContextService.SetValue(Constant.NameAddressWEBserver, service.Address);
            ContextService.SetValue(Constant.NameLoginWEBserver, EgissoService.Login);
            ContextService.SetValue(Constant.NamePasswordWEBserver, EgissoService.Password);
            ContextService.SetValue(Constant.NamePakageSender, "OSZ1");
        }

        private void Start(params long[] heads)
        {
            var update = new Update();
            // Every message and state change is recorded so the assertions can check them after
            // Start returns.
            update.InformationChanged += (sender, e) => _messages.Add(e);
            update.StateWorkerChange += (sender, e) => _states.Add(e.RealState);
            update.Start(heads.ToList());
        }

        /// <summary>
        /// Returns only the error messages for one batch head. Rn 0 collects errors not tied to any
        /// batch.
        /// </summary>
        private IEnumerable<string> Errors(long rn) =>
            _messages.Where(m => m.Rn == rn && m.TypeResult == TypeResult.Error).Select(m => m.Information);

        private static object LineGuid(long rn) => Erp.Execute("select guid_exp from ypegissoreestrs where rn = " + rn);

        private static object HeadGuid(long rn) => Erp.Execute("select guid_exp from ypegissoreestrh where rn = " + rn);

        [Fact]
        public void UploadsBatchesAndWritesTheResultBack()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            ContextService.SetValue(Constant.NameLoging, true);
            ContextService.SetValue(Constant.NameLogingFolder, folder);

            Start(1, 2);

            // One run over two batches reports Procesising once and then Waiting, not one pair per
            // batch.
            Assert.Equal(new[] { State.Procesising, State.Waiting }, _states.ToArray());
            // The service rejects one line of batch 1, and the message carries the service's code
            // in parentheses before the text.
            Assert.Equal(new[] { "(123) Неверный СНИЛС получателя" }, Errors(1));
            Assert.Empty(Errors(2));
            Assert.True(Guid.TryParse((string)HeadGuid(1), out _));
            Assert.True(Guid.TryParse((string)LineGuid(11), out _));
            Assert.Equal(DBNull.Value, LineGuid(12));
            var files = Directory.GetFiles(folder).Select(Path.GetFileName).ToList();
            // With logging on, each batch leaves one request file and one response file in the
            // folder.
            Assert.Equal(2, files.Count(f => f.StartsWith("Запрос OSZ")));
            Assert.Equal(2, files.Count(f => f.StartsWith("Ответ OSZ")));
            Assert.Contains((string)HeadGuid(1), File.ReadAllText(Directory.GetFiles(folder, "Запрос OSZ1*")[0]));
            // Batch 2 is fully exported, batch 1 keeps its rejected line
            Assert.Equal(new long[] { 1 }, new Update().GetListSvodHead(new Dictionary<string, object>()).Select(h => h.Rn));

            _messages.Clear();
            Start(1);
            // Head 1 received its GUID during the first run, so starting it again is refused.
            Assert.StartsWith("Произошла непредвиденная ошибка! Отмеченный пакет уже был выгружен", Errors(1).Single());
        }

        [Fact]
        public void ReportsMissingAddressAndRefusedLogin()
        {
            ContextService.SetValue(Constant.NameAddressWEBserver, null);
            Start(2);
            // Without an address the run stops before any batch, so the error is reported under Rn
            // 0.
            Assert.Equal("Произошла непредвиденная ошибка! Не указан параметр \"Адрес WEB сервиса\"", Errors(0).Single());

            ContextService.SetValue(Constant.NameAddressWEBserver, _service.Address);
            ContextService.SetValue(Constant.NameLoginWEBserver, "stranger");
            Start(2);
            Assert.Contains("500", Errors(2).Single());
            Assert.Equal(DBNull.Value, HeadGuid(2));
            Assert.Equal(DBNull.Value, LineGuid(21));
        }

        [Fact]
        public void ChangeStatusOffLeavesTheBatchUnmarked()
        {
            ContextService.SetValue(LocalConst.ChangeStatus, false);
            Start(2);
            Assert.Empty(Errors(2));
            Assert.Equal(DBNull.Value, HeadGuid(2));
            Assert.Equal(DBNull.Value, LineGuid(21));
        }

        [Fact]
        public void PackageRejectedByTheServiceWritesNothing()
        {
            ContextService.SetValue(Constant.NamePakageSender, "");
            Start(2);
            // An empty sender makes the service reject the whole package, and nothing is written
            // back.
            Assert.Equal(new[] { "Критическая ошибка" }, Errors(2));
            Assert.Equal(DBNull.Value, HeadGuid(2));
            Assert.Equal(DBNull.Value, LineGuid(21));
        }

        [Fact]
        public void RecordWithoutIdMarksTheResponseAsError()
        {
            var parse = new ParseResponse();
            // An error entry without an ID still yields one record, with a null id and its message
            // text, and IsError is set.
            var records = parse.Parse("<?xml version='1.0' encoding='UTF-8'?><return><p10_packinf><p12_pakageguid>g-1</p12_pakageguid></p10_packinf>" +
                "<r10_responcecode>0</r10_responcecode><f10_orflker><f11_flkerrorList><f10_flkerror><e11_ems>Нет ID</e11_ems></f10_flkerror></f11_flkerrorList></f10_orflker></return>");
            Assert.True(parse.IsError);
            Assert.Equal("g-1", parse.PakageGuid);
            Assert.Null(records.Single().id);
            Assert.Equal(new[] { "Нет ID" }, records.Single().text);
        }

        [Fact]
        public void ProxySendsAPackageThroughWcf()
        {
            var package = new cAssigmentReqPackLoader(new Update().GetConnect()).GetData(1);
            // Calls the generated WCF proxy directly over BasicHttpBinding, bypassing Update.
            var client = new miackubanwsClient(new BasicHttpBinding(), new EndpointAddress(_service.Address));

            cResponcePackage answer = client.SendFactAssignment(EgissoService.Login, EgissoService.Password, package);

            Assert.Equal(package.p10_packinf.p12_pakageguid, answer.p10_packinf.p12_pakageguid);
            var rejected = Assert.Single(answer.f10_orflker);
            Assert.Equal(package.p11_assignpkg.elements.Single(f => f.MSZ_receiver.SNILS == "123").ID, rejected.f10_zapuuid);
            Assert.Equal("Неверный СНИЛС получателя", rejected.f11_flkerrorList.Single().e11_ems);
        }
    }
}
