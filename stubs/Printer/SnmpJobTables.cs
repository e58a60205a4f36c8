// Stand-in printer: what its private job objects do when set (placeholder OIDs of 042's Conf/JobSnmpOid.xml and 033's Conf/AccountSnmpOids.xml): the job lists' table locks and the job accounting's account table.
using Lextm.SharpSnmpLib;

namespace Stubs.Printer
{
    internal sealed partial class PrinterMib
    {
        /// <summary>kmJobStatusTableLock.1 and kmJobLogTableLock.1: a holder sets "lock" to lock the list, which then reads "L"; the unlock label it sets back is kept as set.</summary>
        private static readonly ObjectIdentifier[] JobListLocks =
        {
            new ObjectIdentifier("1.3.6.1.4.1.1347.43.99.3.1.1.1"),
            new ObjectIdentifier("1.3.6.1.4.1.1347.43.99.3.1.2.1"),
        };

        /// <summary>kmGroupEntryNumer_index: the number of accounts, the row of the other jobs ("Other") not counted.</summary>
        private static readonly ObjectIdentifier AccountCount = new ObjectIdentifier("1.3.6.1.4.1.1347.43.99.4.1.3");

        /// <summary>kmGroupEntryCreate_index: setting an account code adds its row; an empty code is refused (wrongValue).</summary>
        private static readonly ObjectIdentifier AccountCreate = new ObjectIdentifier("1.3.6.1.4.1.1347.43.99.4.1.4");

        /// <summary>kmGroupEntryPurge_index: setting an account code deletes its row; the rows after it move up.</summary>
        private static readonly ObjectIdentifier AccountPurge = new ObjectIdentifier("1.3.6.1.4.1.1347.43.99.4.1.5");

        /// <summary>The account table's entry: column 1 is the account code (kmGroupAccountNumber), column 3 the counters (kmCounterItemArray).</summary>
        private static readonly uint[] AccountEntry = new ObjectIdentifier("1.3.6.1.4.1.1347.43.99.4.5").ToNumerical();

        /// <summary>Does what a set of one of these objects does on the device; called with the set value kept, under the lock.</summary>
        private void SetJobObject(Variable variable)
        {
            if (JobListLocks.Contains(variable.Id) && variable.Data.ToString() == "lock")
            {
                _objects[variable.Id] = new OctetString("L");
            }
            else if (variable.Id.Equals(AccountCreate))
            {
                AddAccount(variable.Data.ToString());
            }
            else if (variable.Id.Equals(AccountPurge))
            {
                DeleteAccount(variable.Data.ToString());
            }
        }

        /// <summary>A new row takes the last row's values, with its own code and its counters at 0.</summary>
        private void AddAccount(string code)
        {
            var rows = AccountRows();
            foreach (var column in AccountColumns())
            {
                var value = _objects[AccountCell(column, rows)];
                _objects[AccountCell(column, rows + 1)] = column == 3 ? new OctetString(new byte[((OctetString)value).GetRaw().Length]) : value;
            }

            _objects[AccountCell(1, rows + 1)] = new OctetString(code);
            _objects[AccountCount] = new Integer32(rows);
            Console.WriteLine($"account {code} added (row {rows + 1})");
        }

        private void DeleteAccount(string code)
        {
            var rows = AccountRows();
            var row = Enumerable.Range(1, rows).FirstOrDefault(r => _objects[AccountCell(1, r)].ToString() == code);
            if (row == 0)
            {
                return;
            }

            foreach (var column in AccountColumns())
            {
                for (var r = row; r < rows; r++)
                {
                    _objects[AccountCell(column, r)] = _objects[AccountCell(column, r + 1)];
                }

                _objects.Remove(AccountCell(column, rows));
            }

            _objects[AccountCount] = new Integer32(rows - 2);
            Console.WriteLine($"account {code} deleted (row {row})");
        }

        private int AccountRows() => _objects.Keys.Count(k => IsAccountCell(k) && k.ToNumerical()[AccountEntry.Length] == 1);

        private IEnumerable<uint> AccountColumns() => _objects.Keys.Where(IsAccountCell).Select(k => k.ToNumerical()[AccountEntry.Length]).Distinct().ToList();

        private static bool IsAccountCell(ObjectIdentifier oid) => oid.ToNumerical().Length == AccountEntry.Length + 2 && oid.ToNumerical().Take(AccountEntry.Length).SequenceEqual(AccountEntry);

        internal static ObjectIdentifier AccountCell(uint column, int row) => new ObjectIdentifier(AccountEntry.Concat(new[] { column, (uint)row }).ToArray());
    }
}
