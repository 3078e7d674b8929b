//------------------------------------------------------------------------------
// Strongly typed access to Resources.resx, in the form the resource generator gives it; only the
// images that the forms read by property are listed, the others are read by name.
//------------------------------------------------------------------------------

namespace SoaGui.Properties {
    using System;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SoaGui.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap soascape_icon_36 {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("soascape_icon_36", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap hint_32 {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("hint_32", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap alert_yellow {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("alert_yellow", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap book {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("book", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap erase {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("erase", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap rename_small {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("rename_small", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap save_as_icon_28 {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("save_as_icon_28", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap save_icon_28 {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("save_icon_28", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap undo {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("undo", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap redo {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("redo", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap SoaScape_name_36 {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("SoaScape_name_36", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap spacer_8 {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("spacer_8", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap processLine0 {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("processLine0", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap not_in_A {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("not_in_A", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap stdProd {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("stdProd", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap blank {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("blank", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap erase_28 {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("erase_28", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap refresh_24 {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("refresh_24", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap video {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("video", resourceCulture);
            }
        }
    }
}
