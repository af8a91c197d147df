namespace SOLRIFEN.Print.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal Resources() {
        }
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SOLRIFEN.Print.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Drawing.Bitmap border_thick_scope {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("border_thick_scope", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap Picture {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Picture", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap Return {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Return", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap Wrap {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Wrap", resourceCulture)));
            }
        }
    }
}
