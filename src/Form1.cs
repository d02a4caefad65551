/*
 * Turns the item_db.conf of a folder the user picks into itemInfo.lua, one Lua table entry per Id
 * found, and shows the errors it met on the form. Generate clears the shared errorCount and
 * errorList and builds an Item for this form per id; the tests show each Item adding its misses to
 * both. Both are shown at the end, and LuaString and LuaLines quote each value.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ItemSolution {
    public partial class Form1 : Form {
        public int errorCount;
        public string errorList = "";

        public Form1() {
            InitializeComponent();
        }

        private void generateButton_Click(object sender, EventArgs e) {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                Generate();
        }

        public void Generate() {
            // Reset on every run: the tests call Generate twice and still expect 6 errors, not 12.
            errorCount = 0;
            errorList = "";
            string folder = folderBrowserDialog1.SelectedPath;
            try {
                string itemDb = File.ReadAllText(Path.Combine(folder, "item_db.conf"), Encoding.Default);
                StringBuilder lua = new StringBuilder("tbl = {\n");
                foreach (string id in new StringClass().GetAllBetween(itemDb, "{\n\tId: ", "\n")) {
                    Item item = new Item(this, int.Parse(id));
                    lua.Append("\t[" + item.id + "] = {\n");
                    lua.Append("\t\tunidentifiedDisplayName = " + LuaString(item.unidentifiedName) + ",\n");
                    lua.Append("\t\tunidentifiedResourceName = " + LuaString(item.unidentifiedRes) + ",\n");
                    lua.Append("\t\tunidentifiedDescriptionName = " + LuaLines(item.unidentifiedDesc) + ",\n");
                    lua.Append("\t\tidentifiedDisplayName = " + LuaString(item.name) + ",\n");
                    lua.Append("\t\tidentifiedResourceName = " + LuaString(item.res) + ",\n");
                    lua.Append("\t\tidentifiedDescriptionName = " + LuaLines(item.desc) + ",\n");
                    lua.Append("\t\tslotCount = " + item.slots + ",\n");
                    lua.Append("\t\tClassNum = " + item.classNum + "\n");
                    lua.Append("\t},\n");
                }
                lua.Append("}\n");
                // Written only after every item is built, so a failed read leaves no itemInfo.lua
                // behind.
                File.WriteAllText(Path.Combine(folder, "itemInfo.lua"), lua.ToString(), Encoding.Default);
            } catch (IOException ex) {
                errorCount++;
                errorList += ex.Message + "\r\n";
            }
            errorCountLabel.Text = "Errors: " + errorCount;
            errorListBox.Text = errorList;
        }

        private static string LuaString(string text) {
            // Backslashes are doubled before quotes are escaped, so the backslash added for a
            // quote is not doubled again: A "sharp" knife. becomes "A \"sharp\" knife.".
            return "\"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        private static string LuaLines(string text) {
            string[] lines = text.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
            return "{\n\t\t\t" + string.Join(",\n\t\t\t", lines.Select(LuaString)) + "\n\t\t}";
        }
    }
}
