/*
 * Checks that running runme.sql again over a built base leaves unchanged the count of schema
 * objects and the row counts of parametry, atrybuty and protokoly.
 */
using Xunit;

namespace MelviRia.Tests
{
    public class SchemaTests
    {
        [Fact]
        public void RunmeRunsAgainWithoutChangingAnything()
        {
            using (var t = new TestDb())
            {
                string q = "select (select count(*) from sqlite_master)||'/'||(select count(*) from parametry)||'/'||(select count(*) from atrybuty)||'/'||(select count(*) from protokoly)";
                string once = t.Scalar(q);
                t.db.RunScript(TestDb.Script, true);
                Assert.Equal(once, t.Scalar(q));
            }
        }
    }
}
