using System.Collections.Generic;
namespace ExprParser
{
    public interface IOptExpr
    {
        IOptExpr FixVarExprs(double[] sn, string[] ss, object[] so, List<string> nn, List<string> ns, List<string> no);
    }

    /// <summary>
    /// Marks an expression that stands for a variable.
    /// </summary>
    public interface IOptVarExpr
    {
    }

    public abstract class OptExprBase : IOptExpr
    {
        /// <summary>
        /// Nothing in a literal or a bound variable is left to fix, so the expression itself is kept.
        /// </summary>
        public virtual IOptExpr FixVarExprs(double[] sn, string[] ss, object[] so, List<string> nn, List<string> ns, List<string> no)
        {
            return this;
        }
    }

    public abstract class OptNExprBase : OptExprBase
    {
    }

    public abstract class OptSExprBase : OptExprBase
    {
    }

    public abstract class OptOExprBase : OptExprBase
    {
    }

    #region LiteralExpr
    public class OptNLiteralExpr : OptNExprBase
    {
        public double res;

        public OptNLiteralExpr(double res)
        {
            this.res = res;
        }
    }

    public class OptSLiteralExpr : OptSExprBase
    {
        public string res;

        public OptSLiteralExpr(string res)
        {
            this.res = res;
        }
    }
    #endregion

    #region VarExpr
    /// <summary>
    /// A number variable bound to its slot: souce[id].
    /// </summary>
    public class OptNVarExpr : OptNExprBase
    {
        public double[] souce;
        public int id;
    }

    public class OptSVarExpr : OptSExprBase
    {
        public string[] souce;
        public int id;
    }

    public class OptOVarExpr : OptOExprBase
    {
        public object[] souce;
        public int id;
    }
    #endregion
}
