/*
 * Runs Generate against temporary folders from TableFolder and checks the written itemInfo.lua and
 * the error display. The first test has item 1201 in every client table and 1202 only in
 * item_db.conf. The second removes item_db.conf to check the path taken when the read fails.
 */
using System.IO;
using System.Text;
using Xunit;

namespace ItemSolution.Tests {
    public class Form1Tests {
        [Fact]
        public void GenerateWritesItemInfoLuaAndShowsTheMissingEntries() {
            using (TableFolder folder = new TableFolder(true, "{\n\tId: 1201\n\tView: 1\n},\n{\n\tId: 1202\n\tView: 2\n},\n")) {
                // Run twice so the counts below also show that each run starts from zero.
                folder.form.Generate();
                folder.form.Generate();
                // Underscores in the client tables come out as spaces, as Knife_[3] becomes "Knife
                // [3]", and 1202 gets the fallback texts with ClassNum taken from its View of 2.
                Assert.Equal(
                    "tbl = {\n" +
                    "\t[1201] = {\n" +
                    "\t\tunidentifiedDisplayName = \"Dagger\",\n" +
                    "\t\tunidentifiedResourceName = \"dagger res\",\n" +
                    "\t\tunidentifiedDescriptionName = {\n" +
                    "\t\t\t\"A short blade.\",\n" +
                    "\t\t\t\"Not identified.\"\n" +
                    "\t\t},\n" +
                    "\t\tidentifiedDisplayName = \"Knife [3]\",\n" +
                    "\t\tidentifiedResourceName = \"knife res\",\n" +
                    "\t\tidentifiedDescriptionName = {\n" +
                    "\t\t\t\"A \\\"sharp\\\" knife.\",\n" +
                    "\t\t\t\"Attack: 17\"\n" +
                    "\t\t},\n" +
                    "\t\tslotCount = 3,\n" +
                    "\t\tClassNum = 1\n" +
                    "\t},\n" +
                    "\t[1202] = {\n" +
                    "\t\tunidentifiedDisplayName = \"Item não identificado\",\n" +
                    "\t\tunidentifiedResourceName = \"Item não identificado\",\n" +
                    "\t\tunidentifiedDescriptionName = {\n" +
                    "\t\t\t\"Item não identificado. Pode ser identificado com uma [Lupa].\"\n" +
                    "\t\t},\n" +
                    "\t\tidentifiedDisplayName = \"Item desconhecido\",\n" +
                    "\t\tidentifiedResourceName = \"Item não identificado\",\n" +
                    "\t\tidentifiedDescriptionName = {\n" +
                    "\t\t\t\"Item não identificado. Pode ser identificado com uma [Lupa].\"\n" +
                    "\t\t},\n" +
                    "\t\tslotCount = 0,\n" +
                    "\t\tClassNum = 2\n" +
                    "\t},\n" +
                    "}\n",
                    File.ReadAllText(Path.Combine(folder.path, "itemInfo.lua"), Encoding.Default));
                Assert.Equal("Errors: 6", folder.form.Controls["errorCountLabel"].Text);
                Assert.Equal(folder.form.errorList, folder.form.Controls["errorListBox"].Text);
                // Each message ends in "\r\n", so counting "\n" counts messages; all six belong to
                // 1202, the item missing from the client tables.
                Assert.Equal(6, folder.form.errorList.Split('\n').Length - 1);
                // Messages end with the item id in parentheses, so 1201, present everywhere, added
                // none.
                Assert.DoesNotContain("(1201)", folder.form.errorList);
            }
        }

        [Fact]
        public void GenerateShowsAMissingItemDbOnTheForm() {
            using (TableFolder folder = new TableFolder(true, "")) {
                // Deleted after setup so the read in Generate fails; only that error is shown and
                // no itemInfo.lua is written.
                File.Delete(Path.Combine(folder.path, "item_db.conf"));
                folder.form.Generate();
                Assert.Equal("Errors: 1", folder.form.Controls["errorCountLabel"].Text);
                Assert.Contains("item_db.conf", folder.form.Controls["errorListBox"].Text);
                Assert.False(File.Exists(Path.Combine(folder.path, "itemInfo.lua")));
            }
        }
    }
}
