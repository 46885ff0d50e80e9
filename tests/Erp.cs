/*
 * Resets a test database to a fixed set of rows and runs SQL through the program's own connection.
 * Reset clears the shared ContextService data, deletes every table listed in Tables, then executes
 * the Rows script. Each call to Execute opens its own connection through Update and closes it once
 * the first value is read. The assembly attribute turns off parallel test runs, so tests sharing
 * these tables and the static context never run at the same time.
 */
using System.Collections.Generic;
using UpdateBaseConsole;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DRASATEC.Tests
{
    /// <summary>
    /// Rows of the ERP database stand-in, written through the program's own connection.
    /// Head 1 (ОСЗН 1, Новый): line 11 valid, line 12 with a receiver whose SNILS is bad.
    /// Head 2 (ОСЗН 2, Готов к отправке): line 21. Head 3 (ОСЗН 1, Выгружен): line 31 already exported.
    /// </summary>
    public static class Erp
    {
        /// <summary>
        /// Rows are tied by ids: reasons point to recipients 300/301, orders to reasons 200/201 and
        /// dictionary entry 500, sums 700/701 to orders 600/601, heads to legal persons 10/20, and
        /// lines to heads and sums.
        /// </summary>
        private const string Rows = @"
insert into v_agnlist values (1, 'OSZ1', 'УСЗН Центральный', '2310000001', '231001001');
insert into v_agnlist values (2, 'OSZ2', 'УСЗН Северный', '2310000002', '231001002');
insert into v_jurpersons values (10, 1);
insert into v_jurpersons values (20, 2);
insert into v_agnpasstype values (1, '21');
insert into v_agnpasstype values (2, '12');
insert into v_agnpasstype values (3, '10');
insert into v_ypegissodictspm values (500, 'a1b2c3d4-0000-0000-0000-000000000500', 'CAT-01');
insert into v_ypegissorecip values (300, null, 'Иванов', 'Иван', 'Иванович', date '1960-05-01', 1, '11223344595', 1, date '2005-06-01', 'ОВД Центрального р-на', '0305', '123456');
insert into v_ypegissorecip values (301, null, 'Сидорова', 'Анна', null, date '1970-01-02', 2, '123', 3, date '2015-02-03', 'МИД', '70', '7654321');
insert into v_ypegissoreason values (200, 300, 'Петров', 'Пётр', 'Петрович', date '2010-07-08', 1, '22334455601', 2, date '2019-09-10', 'УФМС', '82', '000111');
insert into v_ypegissoreason values (201, 301, 'Сидоров', 'Олег', null, date '2012-01-01', 1, '33445566702', 9, null, null, null, null);
insert into v_ypegissoorder values (600, 200, date '2024-02-15', 500);
insert into v_ypegissoorder values (601, 201, date '2024-02-16', 500);
insert into v_ypegissosumm values (700, 600);
insert into v_ypegissosumm values (701, 601);
insert into ypegissoreestrh values (1, 10, 'OSZ1', date '2024-03-01', date '2024-03-31', 0, 2, 2500, null, null);
insert into ypegissoreestrh values (2, 20, 'OSZ2', date '2024-04-01', date '2024-04-30', 3, 1, 700, null, null);
insert into ypegissoreestrh values (3, 10, 'OSZ1', date '2024-01-01', date '2024-01-31', 1, 1, 900, date '2024-02-01', 'guid-3');
insert into ypegissoreestrs values (11, 1, 700, date '2024-03-10', 1500.5, null);
insert into ypegissoreestrs values (12, 1, 701, date '2024-03-12', 1000, null);
insert into ypegissoreestrs values (21, 2, 700, date '2024-04-05', 700, null);
insert into ypegissoreestrs values (31, 3, 700, date '2024-01-05', 900, 'guid-31');";

        /// <summary>
        /// Listed from referencing tables to referenced ones (lines before heads, sums before
        /// orders, agents last), the reverse of the insert order in Rows.
        /// </summary>
        private static readonly string[] Tables =
        {
            "ypegissoreestrs", "ypegissoreestrh", "v_ypegissosumm", "v_ypegissoorder", "v_ypegissoreason",
            "v_ypegissorecip", "v_ypegissodictspm", "v_agnpasstype", "v_jurpersons", "v_agnlist"
        };

        /// <summary>Empties the tables and writes the rows above; clears the shared context.</summary>
        public static void Reset()
        {
            // Cleared first, so context left by an earlier test never mixes with the fresh rows.
            ContextService.Data.Clear();
            foreach (var table in Tables)
                Execute("delete from " + table);
            // Runs only after all deletes, so the fixed ids in Rows meet no leftover rows.
            Execute(Rows);
        }

        /// <summary>Runs the SQL through the program's connection and returns the first value, if any.</summary>
        public static object Execute(string sql)
        {
            var update = new DRASATECConsoleMU.Update();
            using (var command = UpdateBaseConsole.UpdateBase.GetOracleCommand(update.GetConnect(), sql))
            {
                // Delete and insert statements return no rows, so for them the value is null.
                var value = command.ExecuteScalar();
                update.CloseConnection();
                return value;
            }
        }
    }
}
