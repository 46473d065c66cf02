// Stand-in for the runtime helpers of the compiler that generated the enumerators in
// src/StmParser_implementation______: only the two members that they call, written from their
// calls. The compiler's own runtime is served by no package registry.

namespace PABCSystem
{
    public static class PABCSystem
    {
        /// <summary>
        /// True, with the value assigned, when the object is a T; else false.
        /// </summary>
        public static bool __TypeCheckAndAssignForIsMatch<T>(object obj, ref T res)
        {
            if (obj is T t)
            {
                res = t;
                return true;
            }
            return false;
        }
    }
}

namespace PABCSystem_implementation______
{
    public static class PABCSystem_implementation______
    {
        public static void Deconstruct<T>(T obj, ref T res)
        {
            res = obj;
        }
    }
}
