using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

namespace SOLRIFEN.Common
{
    /// <summary>
    /// 公共方法：语言、用户工作目录、日志、图片缩放
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// 当前界面语言（zh-CN、en-US）
        /// </summary>
        public static string strLanguage = "zh-CN";

        private static readonly object logLock = new object();

        /// <summary>
        /// 获取当前用户的工作目录（不存在时创建）。
        /// The path is built with backslashes like the rest of the code, so callers that cut it at
        /// the last backslash find its parent, which holds Correspondence.xml and splitConfig.
        /// </summary>
        public static string GetCurrentUserWorkDir()
        {
            string workDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\SOLRIFEN\eZReportor\" + Environment.UserName;
            Directory.CreateDirectory(workDir);
            return workDir;
        }

        /// <summary>
        /// 写入日志：在 workPath 下的 Log.txt 末尾追加一行带时间的记录
        /// </summary>
        public static void AppendToLog(string workPath, string msg)
        {
            lock (logLock)
            {
                try
                {
                    File.AppendAllText(Path.Combine(workPath, "Log.txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + msg + Environment.NewLine);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }

        /// <summary>
        /// 把图片缩放到指定大小
        /// </summary>
        public static Image ResizeImage(Size size, Image image)
        {
            Bitmap bitmap = new Bitmap(Math.Max(size.Width, 1), Math.Max(size.Height, 1));
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(image, new Rectangle(Point.Empty, bitmap.Size));
            }
            return bitmap;
        }
    }
}
