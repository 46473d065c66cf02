/*
 * Three unresolved variable nodes, for numbers, strings and objects, each hold only a name until
 * FixVarExprs binds them. Each looks its name up in its own name list (nn, ns or no) and uses that
 * position as the index into the matching value array (sn, ss or so). The other lists and arrays
 * are ignored. A name that isn't found becomes a literal default, so binding never fails.
 */
using System.Collections.Generic;
namespace ExprParser
{
    #region VarExpr
    public class UnOptNVarExpr : OptNExprBase, IOptVarExpr
    {
        public UnOptNVarExpr(string name)
        {
            this.name = name;
        }

        protected internal UnOptNVarExpr()
        {
        }

        public string name = "";

        public override IOptExpr FixVarExprs(double[] sn, string[] ss, object[] so, List<string> nn, List<string> ns, List<string> no)
        {
            // IndexOf returns the first match, so a duplicate name binds to its earliest position;
            // -1 means absent.
            var id = nn.IndexOf(name);
            if (id == -1)
                return new OptNLiteralExpr(0);
            else
            {
                // The new node keeps the array reference and the index, not the value currently
                // stored there.
                var r = new OptNVarExpr();
                r.souce = sn;
                r.id = id;
                return r;
            }
        }

        public override string ToString()
        {
            // The placeholder text never includes the name.
            return "int_var[?]";
        }
    }

    public class UnOptSVarExpr : OptSExprBase, IOptVarExpr
    {
        public UnOptSVarExpr(string name)
        {
            this.name = name;
        }

        protected internal UnOptSVarExpr()
        {
        }

        public string name = "";

        public override IOptExpr FixVarExprs(double[] sn, string[] ss, object[] so, List<string> nn, List<string> ns, List<string> no)
        {
            var id = ns.IndexOf(name);
            // An unknown string name becomes an empty-string literal.
            if (id == -1)
                return new OptSLiteralExpr("");
            else
            {
                var r = new OptSVarExpr();
                r.souce = ss;
                r.id = id;
                return r;
            }
        }

        public override string ToString()
        {
            return "str_var[?]";
        }
    }

    public class UnOptOVarExpr : OptOExprBase, IOptVarExpr
    {
        public UnOptOVarExpr(string name)
        {
            this.name = name;
        }

        protected internal UnOptOVarExpr()
        {
        }

        public string name = "";

        public override IOptExpr FixVarExprs(double[] sn, string[] ss, object[] so, List<string> nn, List<string> ns, List<string> no)
        {
            var id = no.IndexOf(name);
            // An unknown object name becomes the same numeric literal 0 as the number case.
            if (id == -1)
                return new OptNLiteralExpr(0);
            else
            {
                var r = new OptOVarExpr();
                r.souce = so;
                r.id = id;
                return r;
            }
        }

        public override string ToString()
        {
            return "obj_var[?]";
        }
    }
    #endregion
}
