namespace SOLRIFEN.Print.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ResStrs {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal ResStrs() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SOLRIFEN.Print.Resources.ResStrs", typeof(ResStrs).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string DPrint1 {
            get {
                return ResourceManager.GetString("DPrint1", resourceCulture);
            }
        }
        
        public static string DPrint10 {
            get {
                return ResourceManager.GetString("DPrint10", resourceCulture);
            }
        }
        
        public static string DPrint11 {
            get {
                return ResourceManager.GetString("DPrint11", resourceCulture);
            }
        }
        
        public static string DPrint12 {
            get {
                return ResourceManager.GetString("DPrint12", resourceCulture);
            }
        }
        
        public static string DPrint13 {
            get {
                return ResourceManager.GetString("DPrint13", resourceCulture);
            }
        }
        
        public static string DPrint14 {
            get {
                return ResourceManager.GetString("DPrint14", resourceCulture);
            }
        }
        
        public static string DPrint15 {
            get {
                return ResourceManager.GetString("DPrint15", resourceCulture);
            }
        }
        
        public static string DPrint16 {
            get {
                return ResourceManager.GetString("DPrint16", resourceCulture);
            }
        }
        
        public static string DPrint17 {
            get {
                return ResourceManager.GetString("DPrint17", resourceCulture);
            }
        }
        
        public static string DPrint18 {
            get {
                return ResourceManager.GetString("DPrint18", resourceCulture);
            }
        }
        
        public static string DPrint19 {
            get {
                return ResourceManager.GetString("DPrint19", resourceCulture);
            }
        }
        
        public static string DPrint2 {
            get {
                return ResourceManager.GetString("DPrint2", resourceCulture);
            }
        }
        
        public static string DPrint20 {
            get {
                return ResourceManager.GetString("DPrint20", resourceCulture);
            }
        }
        
        public static string DPrint21 {
            get {
                return ResourceManager.GetString("DPrint21", resourceCulture);
            }
        }
        
        public static string DPrint22 {
            get {
                return ResourceManager.GetString("DPrint22", resourceCulture);
            }
        }
        
        public static string DPrint23 {
            get {
                return ResourceManager.GetString("DPrint23", resourceCulture);
            }
        }
        
        public static string DPrint24 {
            get {
                return ResourceManager.GetString("DPrint24", resourceCulture);
            }
        }
        
        public static string DPrint25 {
            get {
                return ResourceManager.GetString("DPrint25", resourceCulture);
            }
        }
        
        public static string DPrint26 {
            get {
                return ResourceManager.GetString("DPrint26", resourceCulture);
            }
        }
        
        public static string DPrint27 {
            get {
                return ResourceManager.GetString("DPrint27", resourceCulture);
            }
        }
        
        public static string DPrint28 {
            get {
                return ResourceManager.GetString("DPrint28", resourceCulture);
            }
        }
        
        public static string DPrint29 {
            get {
                return ResourceManager.GetString("DPrint29", resourceCulture);
            }
        }
        
        public static string DPrint3 {
            get {
                return ResourceManager.GetString("DPrint3", resourceCulture);
            }
        }
        
        public static string DPrint30 {
            get {
                return ResourceManager.GetString("DPrint30", resourceCulture);
            }
        }
        
        public static string DPrint31 {
            get {
                return ResourceManager.GetString("DPrint31", resourceCulture);
            }
        }
        
        public static string DPrint32 {
            get {
                return ResourceManager.GetString("DPrint32", resourceCulture);
            }
        }
        
        public static string DPrint33 {
            get {
                return ResourceManager.GetString("DPrint33", resourceCulture);
            }
        }
        
        public static string DPrint34 {
            get {
                return ResourceManager.GetString("DPrint34", resourceCulture);
            }
        }
        
        public static string DPrint35 {
            get {
                return ResourceManager.GetString("DPrint35", resourceCulture);
            }
        }
        
        public static string DPrint36 {
            get {
                return ResourceManager.GetString("DPrint36", resourceCulture);
            }
        }
        
        public static string DPrint37 {
            get {
                return ResourceManager.GetString("DPrint37", resourceCulture);
            }
        }
        
        public static string DPrint38 {
            get {
                return ResourceManager.GetString("DPrint38", resourceCulture);
            }
        }
        
        public static string DPrint39 {
            get {
                return ResourceManager.GetString("DPrint39", resourceCulture);
            }
        }
        
        public static string DPrint4 {
            get {
                return ResourceManager.GetString("DPrint4", resourceCulture);
            }
        }
        
        public static string DPrint40 {
            get {
                return ResourceManager.GetString("DPrint40", resourceCulture);
            }
        }
        
        public static string DPrint41 {
            get {
                return ResourceManager.GetString("DPrint41", resourceCulture);
            }
        }
        
        public static string DPrint42 {
            get {
                return ResourceManager.GetString("DPrint42", resourceCulture);
            }
        }
        
        public static string DPrint43 {
            get {
                return ResourceManager.GetString("DPrint43", resourceCulture);
            }
        }
        
        public static string DPrint44 {
            get {
                return ResourceManager.GetString("DPrint44", resourceCulture);
            }
        }
        
        public static string DPrint45 {
            get {
                return ResourceManager.GetString("DPrint45", resourceCulture);
            }
        }
        
        public static string DPrint46 {
            get {
                return ResourceManager.GetString("DPrint46", resourceCulture);
            }
        }
        
        public static string DPrint47 {
            get {
                return ResourceManager.GetString("DPrint47", resourceCulture);
            }
        }
        
        public static string DPrint48 {
            get {
                return ResourceManager.GetString("DPrint48", resourceCulture);
            }
        }
        
        public static string DPrint49 {
            get {
                return ResourceManager.GetString("DPrint49", resourceCulture);
            }
        }
        
        public static string DPrint5 {
            get {
                return ResourceManager.GetString("DPrint5", resourceCulture);
            }
        }
        
        public static string DPrint50 {
            get {
                return ResourceManager.GetString("DPrint50", resourceCulture);
            }
        }
        
        public static string DPrint51 {
            get {
                return ResourceManager.GetString("DPrint51", resourceCulture);
            }
        }
        
        public static string DPrint52 {
            get {
                return ResourceManager.GetString("DPrint52", resourceCulture);
            }
        }
        
        public static string DPrint53 {
            get {
                return ResourceManager.GetString("DPrint53", resourceCulture);
            }
        }
        
        public static string DPrint54 {
            get {
                return ResourceManager.GetString("DPrint54", resourceCulture);
            }
        }
        
        public static string DPrint55 {
            get {
                return ResourceManager.GetString("DPrint55", resourceCulture);
            }
        }
        
        public static string DPrint6 {
            get {
                return ResourceManager.GetString("DPrint6", resourceCulture);
            }
        }
        
        public static string DPrint7 {
            get {
                return ResourceManager.GetString("DPrint7", resourceCulture);
            }
        }
        
        public static string DPrint8 {
            get {
                return ResourceManager.GetString("DPrint8", resourceCulture);
            }
        }
        
        public static string DPrint9 {
            get {
                return ResourceManager.GetString("DPrint9", resourceCulture);
            }
        }
        
        public static string FF1 {
            get {
                return ResourceManager.GetString("FF1", resourceCulture);
            }
        }
    }
}
