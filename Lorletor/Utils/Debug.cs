using System;

namespace Lorletor.Utils
{
    public static class Debug
    {
        public static void EnsureNotDEBUGMode()
        {
#if DEBUG
            throw new Exception("Cannot run in DEBUG/Development/Unstable mode.");
#endif
        }
    }
}
