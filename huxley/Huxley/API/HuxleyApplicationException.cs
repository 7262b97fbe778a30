/*
 * Raises application errors whose message is the code's enum name, for example
 * "UnhandledOperation".
 */
using System;

namespace VALNEVIK.Huxley.API
{
    public class HuxleyApplicationException : Exception
    {
        public HuxleyApplicationException(ExceptionCodes code)
            : base(code.ToString())
        {
        }
    }
}
