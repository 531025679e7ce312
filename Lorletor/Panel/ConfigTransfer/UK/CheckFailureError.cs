/*
 * Thrown from a check's PerformCheck to report a failure of error severity.
 */
using System;

namespace Lorletor.Panel.ConfigTransfer.UK
{
    public class CheckFailureError : Exception
    {
        public CheckFailureError() { }
    }
}
