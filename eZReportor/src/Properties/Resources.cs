namespace eZReportor.Properties {
    /// <summary>
    ///   The images of the split-rule rows and the field pickers (blank placeholders).
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    resourceMan = new global::System.Resources.ResourceManager("eZReportor.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap 加 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("加")));
            }
        }

        internal static System.Drawing.Bitmap 减 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("减")));
            }
        }

        internal static System.Drawing.Bitmap Add {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Add")));
            }
        }

        internal static System.Drawing.Bitmap Delete {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Delete")));
            }
        }

        internal static System.Drawing.Bitmap RUp {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("RUp")));
            }
        }

        internal static System.Drawing.Bitmap RDown {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("RDown")));
            }
        }

        internal static System.Drawing.Bitmap LUp {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("LUp")));
            }
        }

        internal static System.Drawing.Bitmap LDown {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("LDown")));
            }
        }
    }
}
