/*
 * Static file-system helpers over System.IO: reading whole files as bytes or text, writing bytes
 * or UTF-8 text, listing files recursively, recursive delete and copy, and size queries. ReadFile,
 * the write step of SaveFile, SafeDeleteDir and CopyDirAllFiles catch exceptions and report them
 * through DebugHelper, returning null, -1 or false instead of throwing. GetAllFilePath,
 * DeleteDirectory and CheckFileAndCreateDirWhenNeeded let exceptions escape. SaveFile creates
 * missing parent folders before writing, and the recursive helpers build paths with the
 * forward-slash separator field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using SysaRix.EG_Debuger;

namespace SysaRix.EG_Core.Utils {
	public class FileUtils
	{
        /// <summary>
        /// Used to join paths in CopyDirAllFiles and to replace backslashes in GetAllFilePath; it
        /// is public and not readonly, so changing it changes both.
        /// </summary>
        public static string FILE_SEPARATOR_STR = "/";

        public static bool IsFileExists(string fullPath) {
            return File.Exists(fullPath);
        }

        /// <summary>
        /// Returns the whole file contents, or null when the file is missing or reading fails; both
        /// cases are logged rather than thrown.
        /// </summary>
        public static byte[] ReadFile(string fullPath)
		{
			byte[] data = null;
			if (File.Exists (fullPath))
			{
				FileStream fs = null;
				try {
					fs = new FileStream (fullPath, FileMode.Open, FileAccess.Read);
					data = new byte[fs.Length];
					fs.Read(data, 0, data.Length);
				} catch (Exception ex) {
					DebugHelper.LogError("ReadFile() Path {0}, Error {1}", fullPath, ex.Message);
				} finally {
					if (fs != null) {
						fs.Close();
					}
				}
			}
			else
			{
				DebugHelper.LogWarning("ReadFile() File is not Exists: {0}", fullPath);
			}
			return data;
		}

		/// <summary>
		/// A null from ReadFile, for a missing or unreadable file, becomes an empty string, so
		/// callers can't tell it from an empty file; bytes are decoded with Encoding.Default.
		/// </summary>
		public static string ReadFileText(string fullPath) {
			byte[] content = null;
			content = ReadFile (fullPath);
			if (content == null) {
				return "";
			} else {
				return Encoding.Default.GetString (content);
			}
		}

        /// <summary>
        /// Returns the number of bytes written, or -1 when opening or writing fails; a null content
        /// writes a zero-length file and returns 0.
        /// </summary>
        public static int SaveFile(string fullPath, byte[] content) {
            // Parent folders must exist before FileMode.Create can open the path; an exception
            // from this call is not caught and leaves the method.
            CheckFileAndCreateDirWhenNeeded(fullPath);

            if (null == content) {
                content = new byte[0];
            }
            FileStream fileStream = null;
            try
            {
                // FileMode.Create truncates an existing file, so a 10-byte file overwritten with 3
                // bytes ends up 3 bytes long.
                fileStream = new FileStream(fullPath, FileMode.Create, FileAccess.Write);
                fileStream.Write(content, 0, content.Length);
            }
            catch (Exception ex)
            {
                DebugHelper.LogError("SaveFile() Path {0}, Error {1}", fullPath, ex.Message);
                if (fileStream != null)
                    fileStream.Close();
                return -1;
            }
            fileStream.Close();
            return content.Length;
        }

        /// <summary>
        /// Encodes the text as UTF-8 and returns the byte count, not the character count: "é" gives
        /// 2.
        /// </summary>
        public static int SaveFile(string fullPath, string contentStr) {
            byte[] content = Encoding.UTF8.GetBytes(contentStr);
            return SaveFile(fullPath, content);
        }

        /// <summary>
        /// Depth-first: the files of dirPath come first, then each subfolder's files in turn; it
        /// throws if dirPath doesn't exist.
        /// </summary>
        public static List<string> GetAllFilePath(string dirPath) {
            string[] files = Directory.GetFiles(dirPath);
            string[] subDirs = Directory.GetDirectories(dirPath);
            List<string> allFiles = new List<string>();
            foreach (string f in files) {
                // Backslashes become the separator, so "a\b.txt" is stored as "a/b.txt".
                string file = f.Replace("\\", FILE_SEPARATOR_STR);
                allFiles.Add(file);
            }
            foreach (string p in subDirs) {
                allFiles.AddRange(GetAllFilePath(p));
            }
            return allFiles;
        }

        // 递归删除文件夹所有文件
        public static void DeleteDirectory(string dirPath, bool isDelRootDir = true)
        {
            // Files are deleted before subfolders and the root, because Directory.Delete with
            // recursive set to false only removes an empty folder.
            string[] files = Directory.GetFiles(dirPath);
            string[] dirs = Directory.GetDirectories(dirPath);

            // 删除所有文件
            foreach (string file in files)
            {
                // Clearing attributes such as read-only lets File.Delete remove the file.
                File.SetAttributes(file, FileAttributes.Normal);
                File.Delete(file);
            }

            // 递归删除子文件夹
            foreach (string dir in dirs)
            {
                // Uses the default isDelRootDir, so subfolders themselves are removed even when
                // the caller keeps the root.
                DeleteDirectory(dir);
            }

            // 删除文件夹自身
            if (isDelRootDir)
                Directory.Delete(dirPath, false);
        }

        /// <summary>
        /// Returns true for a null or empty path and for a folder that doesn't exist; any exception
        /// during deletion is logged and gives false.
        /// </summary>
        public static bool SafeDeleteDir(string folderPath, bool isDelRootDir = true) {
            try
            {
                if (string.IsNullOrEmpty (folderPath)) {
                    return true;
                }
                if (Directory.Exists(folderPath))
                {
                    DeleteDirectory(folderPath, isDelRootDir);
                }
                return true;
            }
            catch (Exception ex)
            {
                DebugHelper.LogError(string.Format("SafeDeleteDir failed! path = {0} with err: {1}", folderPath, ex.Message));
                return false;
            }
        }

        /// <summary>
        /// Recursively copies srcPath into destPath, creating folders as needed; returns false only
        /// if srcPath is missing or destPath can't be created.
        /// </summary>
        public static bool CopyDirAllFiles(string srcPath, string destPath, List<string> excludeExtensions = null, string newExtension = null) {

            if (!Directory.Exists(srcPath))
            {
                return false;
            }
            if (!Directory.Exists(destPath))
            {
                try
                {
                    Directory.CreateDirectory(destPath);
                }
                catch (Exception ex)
                {
                    DebugHelper.LogError("CreateDirectory failed: {0}", ex.ToString());
                    return false;
                }
            }
            try
            {
                DirectoryInfo srcDirInfo = new DirectoryInfo(srcPath);

                foreach (FileSystemInfo fsysInfo in srcDirInfo.GetFileSystemInfos())
                {
                    if (fsysInfo is DirectoryInfo)
                    {
                        if (!Directory.Exists(destPath + FILE_SEPARATOR_STR + fsysInfo.Name))
                        {
                            Directory.CreateDirectory(destPath + FILE_SEPARATOR_STR + fsysInfo.Name);
                        }
                        CopyDirAllFiles(fsysInfo.FullName, destPath + FILE_SEPARATOR_STR + fsysInfo.Name, excludeExtensions, newExtension);
                    }
                    else
                    {
                        // FileSystemInfo.Extension includes the dot, so entries must look like
                        // ".meta", and the List's Contains compares case-sensitively.
                        if (null == excludeExtensions || !excludeExtensions.Contains(fsysInfo.Extension))
                        {
                            string fileName = fsysInfo.Name;
                            if(!string.IsNullOrEmpty(newExtension))
                            {
                                // newExtension is appended to the full name, so "icon.png" with
                                // ".bytes" becomes "icon.png.bytes".
                                fileName += newExtension;
                            }
                            // Existing destination files are overwritten.
                            File.Copy(fsysInfo.FullName, destPath + FILE_SEPARATOR_STR + fileName, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A copy failure stops the loop and is only logged; the method still returns true,
                // and results of nested calls are ignored.
                DebugHelper.LogError("CopyDirAllFiles failed: {0}", ex.ToString());
            }
            return true;
        }
        
        /// <summary>
        /// Creates the parent folder of filePath if needed; null or empty paths are ignored, and a
        /// bare file name resolves against the current directory.
        /// </summary>
        public static void CheckFileAndCreateDirWhenNeeded(string filePath) {
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }
            DirectoryInfo direction = new FileInfo(filePath).Directory;
            if (!direction.Exists)
            {
                DebugHelper.Log("Try to create Dir: {0}", direction.FullName);
                Directory.CreateDirectory(direction.FullName);
            }
        }

        // type == 1 GetSize By 'K', type != 1 GetSize By 'B'
        public static long GetFileSize(string fullPath, int type) {
            // A missing file reports 0 in either unit.
            if (!File.Exists(fullPath)) {
                return 0;
            }
            long size = new System.IO.FileInfo (fullPath).Length;
            if (type == 1) {
                // Integer division rounds down: 1500 bytes gives 1, and 1023 bytes gives 0.
                return size / 1024;
            }else {
                return size;
            }
        }
    }
}
