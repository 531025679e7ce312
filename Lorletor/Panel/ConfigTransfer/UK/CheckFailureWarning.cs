/*
 * Thrown from a check's PerformCheck to report a failure of warning severity.
 */
using System;

namespace Lorletor.Panel.ConfigTransfer.UK
{
    public class CheckFailureWarning : Exception
    {
        public CheckFailureWarning() { }
    }
}
