using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlnoMex.Tests
{
    public class StartTests
    {
        [Fact]
        public void LoadAppReadsTheFilesAndCreatesTheTablesOnce()
        {
            string db = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AlnoMex.db");
            File.Delete(db);
            Program.LoadApp();
            App app = App.instance;
            Assert.Equal("*.pdf", app.config.PDF);
            Assert.Equal("", app.setting.CoursePath);
            Assert.Equal("AlnoMex 课件录制", app.dicString["AppName"]);
            foreach (string table in new[] { "user", "document", "course" })
                Assert.True(app.sqlite.TableExists(table), table);

            app.sqlite.Save("course", new Dictionary<string, object> { { "name", "lesson" } });
            Program.LoadApp();
            List<object> rows = App.instance.sqlite.ExecuteRow("select * from course", null, null);
            Assert.Equal("lesson", ((Dictionary<string, object>)Assert.Single(rows))["name"]);
        }
    }
}
