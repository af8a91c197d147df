namespace SOLRIFEN.Common.Properties
{
    /// <summary>
    /// 强类型资源类：SearchButton 使用的图片（占位的空白图片）。
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("SOLRIFEN.Common.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap find
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("find", resourceCulture); }
        }

        internal static System.Drawing.Bitmap _7_1图标_16__上加
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_7_1图标_16__上加", resourceCulture); }
        }

        internal static System.Drawing.Bitmap _7_1图标_16__上加_划入
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_7_1图标_16__上加_划入", resourceCulture); }
        }

        internal static System.Drawing.Bitmap _7_1图标_16__上加_点击
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_7_1图标_16__上加_点击", resourceCulture); }
        }

        internal static System.Drawing.Bitmap _7_1图标_16__下减
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_7_1图标_16__下减", resourceCulture); }
        }

        internal static System.Drawing.Bitmap _7_1图标_16__下减_划入
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_7_1图标_16__下减_划入", resourceCulture); }
        }

        internal static System.Drawing.Bitmap _7_1图标_16__下减_点击
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_7_1图标_16__下减_点击", resourceCulture); }
        }
    }
}
