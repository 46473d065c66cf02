/*
 * Defines an exception type that adds no fields of its own, offering the standard message,
 * inner-exception and serialization constructors, and running Initialize after the base
 * constructor in each one.
 */
using System;

namespace StmParser
{
    public class ReturnExecuted : Exception
    {

        /// <summary>
        /// The body is empty, so each constructor's call here leaves the exception's state
        /// unchanged.
        /// </summary>
        public void Initialize()
        { }
        public ReturnExecuted()
            :
            base()
        {
            this.Initialize();
        }


        public ReturnExecuted(String message)
            :
            base(message)
        {
            this.Initialize();
        }


        public ReturnExecuted(String message, Exception innerException)
            :
            base(message, innerException)
        {
            this.Initialize();
        }


        /// <summary>
        /// Passes the serialized data to the base Exception constructor, which rebuilds the message
        /// and inner exception.
        /// </summary>
        protected internal ReturnExecuted(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            :
            base(info, context)
        {
            this.Initialize();
        }
        static ReturnExecuted()
        {
        }
    }
}
