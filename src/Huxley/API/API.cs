/*
 * Two exception types that pair a message with an ExceptionCodes value; Code is set once in the
 * constructor and cannot be changed afterwards.
 */
using System;

namespace VALNEVIK.Huxley.API
{
    /// <summary>
    /// DataNotValidated is 0, EntityInvalid 1 and FailAlterSuperStatement 2, in declaration order.
    /// </summary>
    public enum ExceptionCodes { DataNotValidated, EntityInvalid, FailAlterSuperStatement }

    public class HuxleyDataException : Exception
    {
        public HuxleyDataException(ExceptionCodes code, string message) : base(message) => Code = code;
        public ExceptionCodes Code { get; }
    }

    public class HuxleySecurityException : Exception
    {
        public HuxleySecurityException(ExceptionCodes code, string message) : base(message) => Code = code;
        public ExceptionCodes Code { get; }
    }
}
