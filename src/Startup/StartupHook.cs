/*
 * Declares an internal class whose static Initialize method, instance constructor and static
 * constructor all have empty bodies and are each marked NoInlining, so calls to them are not
 * inlined.
 */
using System.Runtime.CompilerServices;

namespace Startup
{
    internal class StartupHook
    {
        private static bool initialized;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StartupHook()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static StartupHook()
        {
        }
    }
}
