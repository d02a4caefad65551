/*
 * Creates a temporary folder holding the seven client tables and an item_db.conf, plus a Form1
 * already pointed at it, so tests can call Generate or build Items without a dialog. Dispose
 * removes both.
 */
using System;
using System.IO;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ItemSolution.Tests {
    public class TableFolder : IDisposable {
        /// <summary>
        /// Each row holds a file name and the entry for 1201 in id#value# form; description entries
        /// run across lines between the markers.
        /// </summary>
        private static readonly string[,] knifeTables = {
            { "idnum2itemdisplaynametable.txt", "1201#Knife_[3]#\n" },
            { "idnum2itemresnametable.txt", "1201#knife_res#\n" },
            { "num2itemdisplaynametable.txt", "1201#Dagger#\n" },
            { "num2itemresnametable.txt", "1201#dagger_res#\n" },
            { "num2itemdesctable.txt", "1201#\nA_short_blade.\nNot identified.\n#\n" },
            { "idnum2itemdesctable.txt", "1201#\nA \"sharp\" knife.\nAttack: 17\n#\n" },
            { "itemslotcounttable.txt", "1201#3#\n" },
        };
        public readonly string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        public readonly Form1 form = new Form1();

        public TableFolder(bool withKnife, string itemDbEntries) {
            Directory.CreateDirectory(path);
            form.folderBrowserDialog1.SelectedPath = path;
            for (int i = 0; i < knifeTables.GetLength(0); i++)
                File.WriteAllText(Path.Combine(path, knifeTables[i, 0]), "// client table\n" + (withKnife ? knifeTables[i, 1] : ""));
            File.WriteAllText(Path.Combine(path, "item_db.conf"), "item_db: (\n/*\n{\n\t// Mandatory fields\n\tId: ID  (int)\n*/\n" + itemDbEntries + ")\n");
        }

        public void Dispose() {
            form.Dispose();
            Directory.Delete(path, true);
        }
    }
}
