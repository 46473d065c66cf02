/*
 * Reads a script text file and splits it into named blocks of parsed statements. The whole text is
 * lowercased, carriage returns are removed and it is split on newlines. A line whose first token
 * starts with '#' closes the current block and names the next one. Any other non-empty line
 * becomes a directive if it starts with '!', an expression if its first token contains '=', or an
 * operator statement otherwise. FRef directives resolve referenced files against the loading
 * file's folder and append them to a static list shared by every script file.
 */
using System.Collections.Generic;
using System.Linq;
using ExprParser;
using System.IO;
using System;

namespace StmParser
{
    /// <summary>
    /// Контейнер загруженного sctipt-файла
    /// Не контейнер для содержимого файла
    /// </summary>
    public class ScriptFile
    {
        public string name;
        public string full_name;
        public Dictionary<string, StmBlock> bls;
        public Script scr;
        public void Initialize()
        {
            // Null names become empty strings, so later code can use them without null checks.
            if (String.IsNullOrEmpty(name)) name = "";
            if (String.IsNullOrEmpty(full_name)) full_name = "";
            bls = new Dictionary<string, StmBlock>();
        }
        internal static string CombinePaths(string p1, string p2)
        {
            string res = "";
            while (true)
            {
                // Each leading "..\\" climbs one directory: p1 "c:\\a\\b" and p2 "..\\x.txt" give
                // "c:\\a\\x.txt". Only backslash separators are recognised; the result uses this
                // system's separator.
                if (!p2.StartsWith("..\\")) break;
                p1 = Path.GetDirectoryName(p1);
                p2 = p2.Remove(0, 3);
            }
            // A p2 that already starts with a backslash is joined directly, so the separator is
            // not doubled.
            if (p2.StartsWith("\\")) res = p1 + p2;
            else res = p1 + "\\" + p2;
            return res.Replace('\\', Path.DirectorySeparatorChar);
        }
        public ScriptFile(string fname)
        {
            Initialize();
            try
            {
                FileInfo finf = new FileInfo(fname);
                name = finf.Name;
                full_name = finf.FullName;
                FileStream fs=finf.OpenRead();
                StreamReader reader = new System.IO.StreamReader(fs);
                // Lowercasing happens before parsing, so block names, statements and referenced
                // file names all reach their parsers in lower case.
                string rt = reader.ReadToEnd().ToLower();
                string[] sps = { "\r" };
                string cm = sps.Aggregate(rt, (acc, sp) => acc.Replace(sp, ""));
                string[] lines = cm.Split('\n');
                fs.Close();
                StmBlock cur = new StmBlock();
                string c_nm = "";
                foreach (string line in lines)
                {
                    // Only the first space-separated token is classified, so text after the first
                    // space never makes a line a directive or an expression; each branch receives
                    // the whole line.
                    string s = line.Split(new[] { ' ' }, 2)[0];
                    if (s == "") continue;
                    if (s.StartsWith("#"))
                    {
                        // The first '#' line stores whatever came before it under the empty name
                        // "", even when that block has no statements. A repeated block name makes
                        // Add throw, and the catch below wraps that error.
                        bls.Add(c_nm, cur);
                        cur = new StmBlock();
                        c_nm = s.Remove(0, 1);
                        continue;
                    }
                    else if (s.StartsWith("!"))
                        cur.stms.Add(DrctStmBase.FromString(this, line));
                    else if (s.Contains("="))
                        cur.stms.Add(new ExprStm(line));
                    else
                        cur.stms.Add(OperStmBase.FromString(line));
                }
                // The last block has no following '#' line to close it, so it is stored here.
                bls.Add(c_nm, cur);
            }
            catch (Exception e)
            {
                // Any failure while reading or parsing, including duplicate block names, is
                // rethrown with the file name prepended.
                throw new ScriptDecodeException("The troubles with file " + fname + "\n" + e.Message);
            }
        }
        protected internal ScriptFile() { Initialize(); }

        /// <summary>
        /// This list is static, so it collects references from every loaded file and every applied
        /// FRef.
        /// </summary>
        internal static List<IOptExpr> RefNotLoadedFiles = new List<IOptExpr>();
    }
    public class RefFilesNotFound : PrecompilingException
    {
        public void Initialize() { }
        public RefFilesNotFound(ScriptFile source, IEnumerable<string> fns) : base(source, "Can't find files:\n" + string.Join("\n", fns)) { Initialize(); }
        protected internal RefFilesNotFound() { Initialize(); }
    }
    /// <summary>
    /// Прописать связи с файлами в данном
    /// </summary>
    public class FRef : DrctStmBase
    {
        public string[] fns;
        public void Initialize() { }
        public override void Apply(ScriptFile fl)
        {
            string fl_path = Path.GetDirectoryName(fl.full_name);
            for (int i = 0; i < fns.Length; i++)
            {
                // Resolved paths overwrite the entries of fns, so the array holds absolute paths
                // after Apply.
                fns[i] = ScriptFile.CombinePaths(fl_path, fns[i]);
            }
            List<string> not_found = fns.Where(a => !File.Exists(a)).ToList();
            // Nothing is queued unless every referenced file exists.
            if (not_found.Count>0) throw new RefFilesNotFound(fl, not_found);
            ScriptFile.RefNotLoadedFiles.AddRange(fns.Select(a => new OptSLiteralExpr(a)));
        }
        public FRef(string[] par) {
            Initialize();
            fns = par;
        }
        protected internal FRef() { Initialize(); }
    }

}
