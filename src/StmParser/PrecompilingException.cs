/*
 * Base for precompiling errors: the message names the sender, and the optional key/value pairs are
 * copied into ExtraInfo.
 */
using System;
using System.Collections.Generic;

namespace StmParser
{
    public abstract class PrecompilingException : Exception
    {
        public StmBlock Sender;
        public Dictionary<string, object> ExtraInfo = new Dictionary<string, object>();
        public PrecompilingException(object Sender, string text, params KeyValuePair<string, object>[] d) : base($"Precompiling error in block {Sender}: " + text)
        {
            // A sender that isn't a StmBlock leaves this null, though the message still shows it.
            this.Sender = Sender as StmBlock;
            // Pairs with null keys are skipped; for a repeated key, the last value wins.
            if (d != null)
                foreach (var kv in d)
                    if (kv.Key != null)
                        ExtraInfo[kv.Key] = kv.Value;
        }

        protected internal PrecompilingException()
        {
        }
    }
}
