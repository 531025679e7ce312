using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace Tests
{
    /// <summary>
    /// Under the test host there is no entry assembly, so Reflection.CodeAssemblies can't scan the
    /// program's folder: hand it the program's assemblies, as the scan beside the exe finds them.
    /// </summary>
    internal static class TestEnvironment
    {
        [ModuleInitializer]
        internal static void Init()
        {
            var assemblies = new List<Assembly> { typeof(Lorletor.Device).Assembly, typeof(Site_Installer.Program).Assembly };
            typeof(Lorletor.Utils.Reflection).GetField("assemblyCacheMyDir", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, assemblies);
        }
    }
}
