/*
 * Resolves two folders: a per-user temporary folder under the roaming application data directory,
 * and the designer's base directory, which is the supplied path or, when none is given, the
 * running application's base directory.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace CxReportDesigner.Business
{
    public class QDPath
    {
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetTempPath()
        {
            string result = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NFRDTemp");
            // Creation errors are swallowed, so the path is returned even when the folder could
            // not be made.
            if (!Directory.Exists(result))
            {
                try
                {
                    Directory.CreateDirectory(result);
                }
                catch
                {

                }
            }
            return result;
        }

        /// <summary>
        /// 获取报表设计器的基路径
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetBaseDirectory(string path = null)
        {
            // Only null falls back to the application directory; an empty string is returned as it
            // is.
            if (path == null)
            {
                return AppDomain.CurrentDomain.BaseDirectory;
            }

            return path;
        }
    }
}
