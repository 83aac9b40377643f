/*
 * Moves a file between two paths passed as generic arguments.
 */
using System.IO;
using System.Security;

namespace App.Core
{
    public class FileMover
    {
        [SecuritySafeCritical]
        internal static void MoveFile<T0, T1>(T1 source, T0 destination, char key, short salt) where T0 : class where T1 : class
        {
            // Non-string arguments fail the cast with InvalidCastException.
            File.Move((string)(object)source, (string)(object)destination);
        }
    }
}
