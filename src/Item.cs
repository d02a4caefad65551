/*
 * Looks up one item's texts in a folder of '#'-separated tables and offers helpers that cut text
 * between markers. The Item constructor stores the form and id, then calls Inicialize, which reads
 * eight files in turn from the path picked in the form's folder dialog and fills the name,
 * description, resource, slot and class fields. Each failed lookup except slots raises the form's
 * errorCount, appends a line to its errorList and stores a fallback text. StringClass.InBetween
 * returns the text between a start and end marker, and GetAllBetween repeats that for every start
 * marker found.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ItemSolution {
    public class Item {
        public int id;
        public string name { get; set; }
        public string desc { get; set; }
        public string res { get; set; }
        public string slots { get; set; }
        public string classNum { get; set; }
        public string unidentifiedName { get; set; }
        public string unidentifiedDesc { get; set; }
        public string unidentifiedRes { get; set; }
        /// <summary>
        /// Inicialize reads these by index, so their order must stay as the index comments show.
        /// </summary>
        private static string[] FileList = {
            "idnum2itemdisplaynametable.txt" /*0*/,
            "idnum2itemresnametable.txt" /*1*/,
            "num2itemdisplaynametable.txt" /*2*/,
            "num2itemresnametable.txt" /*3*/,
            "num2itemdesctable.txt" /*4*/,
            "idnum2itemdesctable.txt" /*5*/,
            "itemslotcounttable.txt" /*6*/,
            "item_db.conf" /*7*/,
        };
        private Form1 parent;
        public object[] elements;

        /// <summary>
        /// parent must be set before Inicialize runs, because it supplies the folder path and
        /// receives the error count and list.
        /// </summary>
        public Item(Form1 parente, int itemid) {
            id = itemid;
            parent = parente;
            this.Inicialize(itemid);
        }
        /// <summary>
        /// Each lookup reads a whole file, searches for "\n" + id + "#", takes the text after the
        /// first match and cuts it at the next '#'. For id 501 and a line "501#Red_Potion#", the
        /// text after "\n501#" is "Red_Potion#...", which gives "Red_Potion" and then "Red Potion".
        /// </summary>
        public void Inicialize(int itemid) {
            //unidentified name
            StreamReader reader = new StreamReader(parent.folderBrowserDialog1.SelectedPath + "\\" + FileList[2], Encoding.Default, true);
            string file = reader.ReadToEnd();
            string[] auxArray;
            string resto;
            // The newline before the id and the '#' after it make only whole ids match, so id 50
            // does not hit a line starting "150#" or "501#".
            if (!file.Contains("\n" + itemid + "#"))
            {
                parent.errorCount++;
                parent.errorList += "Failed to get unidentified item name. (" + itemid + ")\r\n";
                // "ok:" and "no:" are both three characters, so the Substring(3) calls at the end
                // remove either one. After Inicialize the fields hold only the bare text.
                unidentifiedName = "no:Item não identificado";
            }
            else
            {
                auxArray = new string[] { "\n" + itemid + "#" };
                // Index [1] is the text after the first match, which the Contains check above
                // guarantees exists.
                resto = (file.Split(auxArray, StringSplitOptions.None))[1];
                unidentifiedName = "ok:" + (resto.Split('#'))[0].Replace("_", " ");
            }
            //unidentified resource
            reader = new StreamReader(parent.folderBrowserDialog1.SelectedPath + "\\" + FileList[3], Encoding.Default, true);
            file = reader.ReadToEnd();
            if (!file.Contains("\n" + itemid + "#"))
            {
                parent.errorCount++;
                parent.errorList += "Failed to get unidentified item resource. (" + itemid + ")\r\n";
                unidentifiedRes = "no:Item não identificado";
            }
            else
            {
                auxArray = new string[] { "\n" + itemid + "#" };
                resto =(file.Split(auxArray, StringSplitOptions.None))[1];
                unidentifiedRes = "ok:" + (resto.Split('#'))[0].Replace("_", " ");
            }
            //unidentified description
            reader = new StreamReader(parent.folderBrowserDialog1.SelectedPath + "\\" + FileList[4], Encoding.Default, true);
            file = reader.ReadToEnd();
            if (!file.Contains("\n" + itemid + "#")) {
                parent.errorCount++;
                parent.errorList += "Failed to get item description. (" + itemid + ")\r\n";
                unidentifiedDesc = "no:Item não identificado. Pode ser identificado com uma [Lupa].";
            }else {
                
                auxArray = new string[] { "\n" + itemid + "#" };
                resto =(file.Split(auxArray, StringSplitOptions.None))[1];
                // A description can span several lines up to its closing '#'. The newline right
                // after the opening '#' and the one before the closing '#' are trimmed.
                resto = (resto.Split(new string[] { "#" }, StringSplitOptions.None))[0];
                if (resto.StartsWith(Environment.NewLine))
                    resto = resto.Substring(Environment.NewLine.Length);
                if (resto.EndsWith(Environment.NewLine))
                    resto = resto.Substring(0, resto.Length - Environment.NewLine.Length);
                unidentifiedDesc = "ok:" + resto.Replace("_", " ");
            }
            //name                
            reader = new StreamReader(parent.folderBrowserDialog1.SelectedPath + "\\" + FileList[0], Encoding.Default, true);
            // The added "\n" lets an entry on the very first line of the file match the marker.
            file = "\n" + reader.ReadToEnd();
            if (!file.Contains("\n" + itemid + "#"))
            {
                parent.errorCount++;
                parent.errorList += "Failed to get item name. (" + itemid + ")\r\n";
                name = "no:Item desconhecido";
            }
            else
            {
                auxArray = new string[] { "\n" + itemid + "#" };
                resto = (file.Split(auxArray, StringSplitOptions.None))[1];
                name = "ok:" + (resto.Split('#'))[0].Replace("_", " ");
            }
            //resource
            reader = new StreamReader(parent.folderBrowserDialog1.SelectedPath + "\\" + FileList[1], Encoding.Default, true);
            // After this replacement every line break still ends in "\n", so an id that starts a
            // line keeps the "\n" + id + "#" marker in front of it.
            file = reader.ReadToEnd().Replace("\n", Environment.NewLine);
            if (!file.Contains("\n" + itemid + "#"))
            {
                parent.errorCount++;
                parent.errorList += "Failed to get item resource. (" + itemid + ")\r\n";
                res = "no:Item não identificado";
            }
            else
            {
                auxArray = new string[] { "\n" + itemid + "#" };
                resto = (file.Split(auxArray, StringSplitOptions.None))[1];
                res = "ok:" + (resto.Split('#'))[0].Replace("_", " ");
            }
            //descripton            
            reader = new StreamReader(parent.folderBrowserDialog1.SelectedPath + "\\" + FileList[5], Encoding.Default, true);
            file = reader.ReadToEnd();
            if (!file.Contains("\n" + itemid + "#"))
            {
                parent.errorCount++;
                parent.errorList += "Failed to get item description. (" + itemid + ")\r\n";
                desc = "no:Item não identificado. Pode ser identificado com uma [Lupa].";
            }
            else
            {
                auxArray = new string[] { "\n" + itemid + "#" };
                resto = (file.Split(auxArray, StringSplitOptions.None))[1];
                resto = (resto.Split(new string[] { "#" }, StringSplitOptions.None))[0];
                if (resto.StartsWith(Environment.NewLine))
                    resto = resto.Substring(Environment.NewLine.Length);
                if (resto.EndsWith(Environment.NewLine))
                    resto = resto.Substring(0, resto.Length - Environment.NewLine.Length);
                desc = "ok:" + resto.Replace("_", " ");
            }
            //slots            
            reader = new StreamReader(parent.folderBrowserDialog1.SelectedPath + "\\" + FileList[6], Encoding.Default, true);
            file = "\n" + reader.ReadToEnd();
            // Slots default to "0". A missing entry is not counted as an error, and the value gets
            // no prefix, so it is not trimmed at the end.
            string newValue = "0";
            if (file.Contains("\n" + itemid + "#")) { 
                newValue = (file.Split(new string[] { "\n" + itemid + "#" }, StringSplitOptions.None))[1];
                newValue = (newValue.Split('#'))[0];
            }
            slots = newValue;                
            //class
            reader = new StreamReader(parent.folderBrowserDialog1.SelectedPath + "\\" + FileList[7], Encoding.Default, true);
            file = reader.ReadToEnd();
            // In this file an item block opens with "{", a newline, a tab and "Id: " followed by
            // the id. The value searched for is that block's View line.
            if (!file.Contains("{\n\tId: " + itemid))
            {
                parent.errorCount++;
                parent.errorList += "Failed to get item classNum. (" + itemid + ")\r\n";
                classNum = "no:0";
            }
            else
            {
                resto = (file.Split(new string[] { "{\n\tId: " + itemid }, StringSplitOptions.None))[1];
                // The block is cut at its closing "\n},". View is read up to the next newline. A
                // block without View counts as found and gives "0".
                string field = (resto.Split(new string[] { "\n}," }, StringSplitOptions.None))[0];
                if (!field.Contains("\tView: "))
                    classNum = "ok:0";
                else
                {
                    field = (field.Split(new string[] { "\tView: " }, StringSplitOptions.None))[1];
                    string num = (field.Split(new string[] { "\n" }, StringSplitOptions.None))[0];
                    classNum = "ok:" + num;
                }
            }
            // Removes the three-character status prefix from every field that received one. slots
            // is left as it is.
            name = name.Substring(3);
            desc = desc.Substring(3);
            res = res.Substring(3);
            unidentifiedName = unidentifiedName.Substring(3);
            unidentifiedDesc = unidentifiedDesc.Substring(3);
            unidentifiedRes = unidentifiedRes.Substring(3);
            classNum = classNum.Substring(3);
        }
    }
    class StringClass
    {
        /// <summary>
        /// Set by GetAllBetween to the length of the array it returns.
        /// </summary>
        public int ArrayLength = new int();
        /// <summary>
        /// Searches for StrStart from index Starting, drops everything up to its end, then cuts at
        /// the first StrEnd. Starting is set to the index where StrStart was found. If only StrEnd
        /// is found, the text before it in the whole source is returned and Starting becomes -1.
        /// </summary>
        public string InBetween(string StrSource, string StrStart, string StrEnd, ref int Starting)
        {
            int Start1, End1;
            Start1 = StrSource.IndexOf(StrStart, Starting);
            if(Start1 > -1)
            {
                StrSource = StrSource.Substring(Start1 + StrStart.Length);
            }
            End1 = StrSource.IndexOf(StrEnd);
            if(End1 > -1)
            {
                StrSource = StrSource.Remove(End1, StrSource.Length - End1);
            }

            // With neither marker present the result is empty and Starting is -1.
            if(Start1<0 && End1<0)
            {
                Starting = -1;
                return "";
            }
            else
            {
                Starting = Start1;
                return StrSource;
            }
        }

        /// <summary>
        /// Same cut as the ref overload. Because Starting is passed by value, the caller never sees
        /// where the start marker was found.
        /// </summary>
        public string InBetween(string StrSource, string StrStart, string StrEnd, int Starting)
        {
            int Start1, End1;
            Start1 = StrSource.IndexOf(StrStart, Starting);
            if (Start1 > -1)
            {
                StrSource = StrSource.Substring(Start1 + StrStart.Length);
            }
            End1 = StrSource.IndexOf(StrEnd);
            if (End1 > -1)
            {
                StrSource = StrSource.Remove(End1, StrSource.Length - End1);
            }

            if (Start1 < 0 && End1 < 0)
            {
                Starting = -1;
                return "";
            }
            else
            {
                return StrSource;
            }
        }

        /// <summary>
        /// Counts the start markers first, then calls the ref overload once per marker. Each call
        /// resumes one character past the last start index. For "a[x]b[y]" with "[" and "]", the
        /// count is 2. The first call finds "[" at 1 and returns "x". The second searches from 2,
        /// finds 5 and returns "y".
        /// </summary>
        public string[] GetAllBetween(string StrSource, string StrStart, string StrEnd)
        {
            int pos1 = 0;
            int NumOfTakes = -1;
            
            // Get the number of times is exists so it can generate an array.
            while (pos1 >= 0)
            {
                pos1 = (StrSource.IndexOf(StrStart, pos1));
                // Adding one resumes the next search one character later, so overlapping markers
                // are counted too. A miss gives -1 + 1 = 0, which ends the loop.
                pos1 = pos1 + 1;
                if (pos1 == 0) // Not found any more: stop the loop.
                {
                    pos1 = -1;
                }
                NumOfTakes = NumOfTakes + 1;
            }

            // NumOfTakes starts at -1 because the last, failing pass also increments it, so it
            // ends equal to the number of matches.
            string[] arrResult = new string[NumOfTakes];
            pos1 = 0;

            // Do the actual StrClip Multiple times
            for (int i = 0; i < NumOfTakes; i++)
            {
                arrResult[i] = InBetween(StrSource, StrStart, StrEnd, ref pos1);
                // Moves past the start marker just found so the next call finds the following one.
                pos1 = pos1 + 1;
            }
            ArrayLength = NumOfTakes;

            return arrResult; // Returning.
        }
    }
    
}
