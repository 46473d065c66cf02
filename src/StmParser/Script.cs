using System.Collections.Generic;
using System.IO;
using ExprParser;

namespace StmParser
{
    /// <summary>
    /// A script file with every file that it refers to, directly or not, each loaded once.
    /// </summary>
    public class Script
    {
        /// <summary>
        /// The loaded files by full path.
        /// </summary>
        public Dictionary<string, ScriptFile> files = new Dictionary<string, ScriptFile>();

        public Script(string fname)
        {
            ScriptFile.RefNotLoadedFiles.Clear();
            while (true)
            {
                if (!files.ContainsKey(Path.GetFullPath(fname)))
                {
                    var fl = new ScriptFile(fname);
                    fl.scr = this;
                    files.Add(fl.full_name, fl);
                }
                if (ScriptFile.RefNotLoadedFiles.Count == 0) break;
                fname = ((OptSLiteralExpr)ScriptFile.RefNotLoadedFiles[0]).res;
                ScriptFile.RefNotLoadedFiles.RemoveAt(0);
            }
        }
    }
}
