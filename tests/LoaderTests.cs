/*
 * Exercises the loaders and helpers that read from the ERP database. It covers building a
 * cAssigmentReqPack for a batch, checking whether a batch still needs export, reading typed values
 * from an Oracle reader, and round-tripping a connection string. The package test also checks the
 * record list the loader leaves in ContextService, which pairs each batch line with the ID given
 * to its fact.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DRASATECConsoleMU;
using EGISSOSimple;
using EGISSOSimple.Loader;
using EvleVan.LocalIO.OracleConnection;
using UpdateBaseConsole;
using Xunit;

namespace DRASATEC.Tests
{
    public class LoaderTests
    {
        public LoaderTests()
        {
            Erp.Reset();
        }

        [Fact]
        public void BuildsPackageFromTheBatchLines()
        {
            // The sender name comes from the shared context, not from the database, and lands in
            // p11_pakagesender.
            ContextService.SetValue(Constant.NamePakageSender, "OSZ1-sender");
            var pack = new cAssigmentReqPackLoader(new Update().GetConnect()).GetData(1);

            Assert.Equal("OSZ1-sender", pack.p10_packinf.p11_pakagesender);
            // Only the package GUID's format is checked, not its value.
            Assert.True(Guid.TryParse(pack.p10_packinf.p12_pakageguid, out _));
            var facts = pack.p11_assignpkg.elements;
            Assert.Equal(2, facts.Length);

            var fact = facts.Single(f => f.MSZ_receiver.familyName == "Иванов");
            Assert.Equal("OSZ1", fact.OSZCode);
            Assert.Equal("a1b2c3d4-0000-0000-0000-000000000500", fact.LMSZID);
            Assert.Equal("CAT-01", fact.categoryID);
            Assert.Equal(new DateTime(2024, 2, 15), fact.decision_date);
            Assert.Equal(new DateTime(2024, 3, 10), fact.dateStart);
            Assert.Equal(new DateTime(2024, 3, 31), fact.dateFinish);
            Assert.Equal(1500.5, fact.assignment_info.monetary_form.amount);
            Assert.True(fact.needsCriteria.usingSign);
            Assert.Equal("11223344595", fact.MSZ_receiver.SNILS);
            // Gender is written as the text Male or Female.
            Assert.Equal("Male", fact.MSZ_receiver.gender);
            Assert.Equal("123456", fact.MSZ_receiver.identityDoc.passportRF.number);
            // This fact has exactly one reason person, who carries a residence permit instead of a
            // passport.
            var reason = Assert.Single(fact.reason_persons);
            Assert.Equal("Петров", reason.familyName);
            Assert.Equal("000111", reason.identityDoc.residencePermitRF.number);

            var other = facts.Single(f => f != fact);
            Assert.Equal("Female", other.MSZ_receiver.gender);
            Assert.Equal("7654321", other.MSZ_receiver.identityDoc.foreignPassport.number);
            var unknownDoc = Assert.Single(other.reason_persons).identityDoc;
            // A document type the loader does not recognise leaves all three document slots null
            // rather than failing.
            Assert.Null(unknownDoc.passportRF ?? (object)unknownDoc.residencePermitRF ?? unknownDoc.foreignPassport);

            // The shared list pairs each line with the ID of its fact
            var records = (List<ResultOracleData>)ContextService.GetValue(Constant.NameCollectionRecord);
            Assert.Equal(fact.ID, records.Single(r => r.Rn == 11).ID);
            Assert.Equal(other.ID, records.Single(r => r.Rn == 12).ID);
        }

        [Fact]
        public void ChecksWhetherABatchWasExported()
        {
            var connection = new Update().GetConnect();
            // In the seeded data, batch 3 still needs export and batch 1 does not.
            Assert.True(new cPackageCheckNeedUnloadLoader(connection).CheckPackageNeedsUnload(3));
            Assert.False(new cPackageCheckNeedUnloadLoader(connection).CheckPackageNeedsUnload(1));
        }

        [Fact]
        public void ReadsNullBoolAndUnknownColumns()
        {
            // Selecting from dual gives one row with a null, two integers and a fraction, which
            // the typed getters below read.
            var command = UpdateBaseConsole.UpdateBase.GetOracleCommand(new Update().GetConnect(),
                "select null as empty, 1 as one, 2 as two, 2.75 as amount from dual");
            using (var reader = command.ExecuteReader())
            {
                Assert.True(reader.Read());
                // A SQL null comes back as null from these helpers instead of throwing.
                Assert.Null(OracleGetData.GetInt64(reader, "empty"));
                Assert.Null(OracleGetData.GetString(reader, "empty"));
                Assert.True(OracleGetData.GetBool(reader, "one"));
                // Only 1 counts as true; 2 reads as false rather than as a non-zero true.
                Assert.False(OracleGetData.GetBool(reader, "two"));
                Assert.Equal(2.75, OracleGetData.GetDouble(reader, "amount"));
                // A missing column surfaces as a plain Exception whose message ends with the
                // column name.
                var error = Assert.Throws<Exception>(() => OracleGetData.GetInt32(reader, "missing"));
                Assert.EndsWith(" Имя столбца: missing", error.Message);
            }
        }

        [Fact]
        public void ParsesWhatMakeConnectionStringWrites()
        {
            string text = ConnectionString.MakeConnectionString("erp", "secret1", "db.local", "1521", "ERPDB");

            Assert.Equal("erp", ConnectionString.ParseConnectionString(text, "user"));
            Assert.Equal("secret1", ConnectionString.ParseConnectionString(text, "password"));
            Assert.Equal("db.local", ConnectionString.ParseConnectionString(text, "host"));
            Assert.Equal("1521", ConnectionString.ParseConnectionString(text, "port"));
            Assert.Equal("ERPDB", ConnectionString.ParseConnectionString(text, "service_name"));
            // A key absent from the string, such as sid here, gives an empty string, not null.
            Assert.Equal("", ConnectionString.ParseConnectionString(text, "sid"));

            // Punctuation such as $, -, . and ! in the password survives the round trip unchanged.
            text = ConnectionString.MakeConnectionString("erp_user", "Pa$s-w.rd!", "erp-db.local", "1521", "erpdb");
            Assert.Equal("erp_user", ConnectionString.ParseConnectionString(text, "user"));
            Assert.Equal("Pa$s-w.rd!", ConnectionString.ParseConnectionString(text, "password"));
            Assert.Equal("erp-db.local", ConnectionString.ParseConnectionString(text, "host"));
            Assert.Equal("erpdb", ConnectionString.ParseConnectionString(text, "service_name"));
        }
    }
}
