/*
 * Packs a file or directory into a password-protected zip archive and extracts archives back to
 * disk. CompressionFile chooses between whole-directory, filtered-directory and single-file
 * packing. The filtered path goes through the recursive AddDirectory, which keeps each file's
 * folder relative to the starting directory. UnZip passes every entry through IsInsideDirectory
 * and skips entries whose resolved path falls outside the target.
 */
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace CxReportDesigner.Business
{
    public class ZipHelper
    {
        /// <summary>
        /// 压缩文件或文件夹
        /// </summary>
        /// <param name="filePath">要压缩的路径</param>
        /// <param name="zipPath">要压缩的路径文件名</param>
        public static void CompressionFile(string filePath, string zipPath, string password = "123", List<string> filterExtenList = null)
        {
            try
            {
                using (ZipFile zip = new ZipFile(Encoding.UTF8))
                {
                    // The password is set before any entry is added, since DotNetZip encrypts
                    // entries added after the password is assigned; a null or blank password
                    // leaves the archive unencrypted.
                    if (!string.IsNullOrWhiteSpace(password))
                    {
                        zip.Password = password;//设置密码
                    }
                    //判断要打包的是不是目录
                    if (Directory.Exists(filePath))
                    {
                        if (filterExtenList == null)
                        {
                            zip.AddDirectory(filePath);
                        }
                        else
                        {
                            AddDirectory(zip, filePath, filePath, filterExtenList);
                        }
                    }
                    //判断是压缩文件
                    else if (File.Exists(filePath))
                    {
                        // The empty archive folder puts the file at the archive root. If filePath
                        // is neither an existing directory nor an existing file, nothing is added
                        // but an empty archive is still saved.
                        zip.AddFile(filePath,"");
                    }
                    //设置压缩包名称路径
                    zip.Save(zipPath);
                }
            }
            catch (Exception es)
            {
                throw es;
            }
        }

        /// <summary>
        /// 添加文件夹到压缩包（递归）
        /// </summary>
        /// <param name="zip">压缩包</param>
        /// <param name="dirPath">文件夹路径</param>
        /// <param name="rootPath">文件夹相对路径</param>
        public static void AddDirectory(ZipFile zip, string dirPath,string rootPath, List<string> filterExtenList )
        {
            var files = Directory.GetFiles(dirPath); //current dir all files
            for (int i = 0; i < files.Length; i++)
            {
                // Matching lower-cases both sides and uses Contains, so the filter ".txt" also
                // skips "a.TXT", and a shorter filter such as ".t" would skip ".txt" files too.
                if (filterExtenList != null && filterExtenList.Any(d => Path.GetExtension(files[i].ToLower()).Contains(d.ToLower())))
                {
                    continue;
                }
                // Removing the full root path from the full current path leaves the folder inside
                // the archive: root C:\data and current C:\data\a\b give \a\b, while files
                // directly in the root land at the archive root.
                var relativelyPath = Path.GetFullPath(dirPath).Replace(Path.GetFullPath(rootPath), "");
                zip.AddFile(files[i], relativelyPath);
            }

            var dirs = Directory.GetDirectories(dirPath);
            for (int i = 0; i < dirs.Length; i++)
            {
                AddDirectory(zip, dirs[i],rootPath, filterExtenList); //recursively add file
            }
        }
        /// <summary>
        /// 解压文件到指定目录
        /// </summary>
        /// <param name="zipFileName">压缩包路径（包括压缩包名称）</param>
        /// <param name="TargetDirectory">目标目录</param>
        public static void UnZip(string zipFileName, string TargetDirectory)
        {
            // DefaultEncoding is static, so this also changes the encoding used by other ZipFile
            // reads in the process.
            Ionic.Zip.ZipFile.DefaultEncoding = Encoding.Default;//这句代码，将处理使其支持中文解压和压缩
                                                               // 解压缩指定目录
            using (var zip = ZipFile.Read(zipFileName))
            {
                foreach (var e in zip)
                {
                    if (!IsInsideDirectory(TargetDirectory, e.FileName))
                    {
                        continue;
                    }
                    // Existing files are overwritten silently, and every entry is decrypted with
                    // the fixed password that CompressionFile uses by default.
                    e.ExtractWithPassword(TargetDirectory, ExtractExistingFileAction.OverwriteSilently, "123");
                }
            }
        }

        /// <summary>
        /// 判断压缩包条目解压后的路径是否位于目标目录内
        /// </summary>
        /// <param name="baseDir">目标目录</param>
        /// <param name="entryName">条目名称</param>
        /// <returns></returns>
        private static bool IsInsideDirectory(string baseDir, string entryName)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
            // The trailing separator stops sibling folders from passing the prefix test; without
            // it, C:\output\a would count as inside C:\out.
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            // Resolving the combined path collapses "..", so the entry ../x.txt under C:\out\
            // becomes C:\x.txt and is rejected. A rooted entry name replaces root in Path.Combine
            // and fails the test the same way.
            string full = Path.GetFullPath(Path.Combine(root, (entryName ?? "").Replace('/', Path.DirectorySeparatorChar)));
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
