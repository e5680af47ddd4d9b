using System;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using Xunit;

// The program works in its current folder (lab.db, runme.sql), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MelviRia.Tests
{
    /// <summary>
    /// An empty working folder with the program's runme.sql, made current, and a Db on its lab.db.
    /// </summary>
    public class TestDb : IDisposable
    {
        public static readonly string Script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "runme.sql");
        private readonly string prev = Directory.GetCurrentDirectory();
        public readonly string Dir;
        public readonly Db db;

        public TestDb(bool schema = true)
        {
            Dir = Path.Combine(Path.GetTempPath(), "melviria-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            Directory.SetCurrentDirectory(Dir);
            db = new Db();
            if (schema) db.RunScript(Script, true);
        }

        public string Scalar(string sql) { return db.SelectString(sql); }

        // Set-up SQL whose ? take the given values in turn (db.AddParam, as the program gives them).
        public static void Sql(Db db, string sql, params object[] v)
        {
            foreach (object o in v) db.AddParam(o.ToString());
            db.SelectString(sql);
        }

        // Another program's write lock on lab.db until the result is disposed; the Db waits a second for it.
        public SQLiteConnection Locked()
        {
            typeof(Db).GetField("con_str", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(db, "Data Source=lab.db;Default Timeout=1");
            db.ConnectCurrentBase();
            var c = new SQLiteConnection("Data Source=lab.db");
            c.Open();
            new SQLiteCommand("begin immediate", c).ExecuteNonQuery();
            return c;
        }

        public void Dispose()
        {
            db.ConClose();
            Directory.SetCurrentDirectory(prev);
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }
}
