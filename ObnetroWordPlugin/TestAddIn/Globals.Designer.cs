namespace TestAddIn {
    using System;
    using Microsoft.VisualStudio.Tools.Applications.Runtime;
    using Word = Microsoft.Office.Interop.Word;
    using Office = Microsoft.Office.Core;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal sealed partial class Globals {
        
        private static ThisRibbonCollection _ThisRibbonCollection;
        
        private Globals() {
        }
        
        internal static ThisAddIn ThisAddIn {
            get {
                return Globals._ThisAddIn;
            }
            set {
                if ((Globals._ThisAddIn == null)) {
                    Globals._ThisAddIn = value;
                }
                else {
                    throw new System.NotSupportedException();
                }
            }
        }
        
        internal static Microsoft.Office.Tools.Word.ApplicationFactory Factory {
            get {
                return Globals._factory;
            }
            set {
                if ((Globals._factory == null)) {
                    Globals._factory = value;
                }
                else {
                    throw new System.NotSupportedException();
                }
            }
        }
        
        internal static ThisRibbonCollection Ribbons {
            get {
                if ((Globals._ThisRibbonCollection == null)) {
                    Globals._ThisRibbonCollection = new ThisRibbonCollection(Globals._factory.GetRibbonFactory());
                }
                return Globals._ThisRibbonCollection;
            }
        }
    }
}
