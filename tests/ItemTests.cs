/*
 * Builds single Items from TableFolder fixtures and checks which value each field takes and how
 * many errors the form counts.
 */
using Xunit;

namespace ItemSolution.Tests {
    public class ItemTests {
        [Fact]
        public void ReadsEveryFieldOfAnItemPresentEverywhere() {
            // classNum comes from the View line of the item_db.conf entry, not from a client
            // table.
            using (TableFolder folder = new TableFolder(true, "{\n\tId: 1201\n\tAegisName: \"Knife\"\n\tView: 1\n},\n")) {
                Item item = new Item(folder.form, 1201);
                Assert.Equal("Knife [3]", item.name);
                Assert.Equal("knife res", item.res);
                // The description is the text between the "#" markers, with the newlines right
                // after and before them dropped and the inner one kept.
                Assert.Equal("A \"sharp\" knife.\nAttack: 17", item.desc);
                Assert.Equal("Dagger", item.unidentifiedName);
                Assert.Equal("dagger res", item.unidentifiedRes);
                Assert.Equal("A short blade.\nNot identified.", item.unidentifiedDesc);
                // slots and classNum stay strings; Generate writes them unquoted.
                Assert.Equal("3", item.slots);
                Assert.Equal("1", item.classNum);
                Assert.Equal(0, folder.form.errorCount);
            }
        }

        [Fact]
        public void FallsBackAndListsEachEntryOfAnItemMissingEverywhere() {
            // Tables hold only their header line and item_db.conf has no entry, so every lookup
            // misses.
            using (TableFolder folder = new TableFolder(false, "")) {
                Item item = new Item(folder.form, 1201);
                Assert.Equal("Item desconhecido", item.name);
                Assert.Equal("Item não identificado", item.res);
                Assert.Equal("Item não identificado. Pode ser identificado com uma [Lupa].", item.desc);
                Assert.Equal("Item não identificado", item.unidentifiedName);
                Assert.Equal("Item não identificado", item.unidentifiedRes);
                Assert.Equal("Item não identificado. Pode ser identificado com uma [Lupa].", item.unidentifiedDesc);
                Assert.Equal("0", item.slots);
                Assert.Equal("0", item.classNum);
                // Seven errors, each on a line ending with the id in parentheses.
                Assert.Equal(7, folder.form.errorCount);
                string[] lines = folder.form.errorList.Split(new[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal(7, lines.Length);
                Assert.All(lines, line => Assert.EndsWith("(1201)", line));
            }
        }

        [Fact]
        public void ItemDbEntryWithoutViewGivesClassZeroWithoutError() {
            // An existing entry without a View line yields "0" without counting an error.
            using (TableFolder folder = new TableFolder(true, "{\n\tId: 1201\n\tAegisName: \"Knife\"\n},\n")) {
                Assert.Equal("0", new Item(folder.form, 1201).classNum);
                Assert.Equal(0, folder.form.errorCount);
            }
        }
    }
}
