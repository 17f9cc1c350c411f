namespace TestAddIn {
    using Word = Microsoft.Office.Interop.Word;

    /// <summary>
    /// The part of ThisAddIn that the VSTO designer keeps: the host hands in the factory and a
    /// service provider, and Initialize takes Word's Application from the host and sets Globals.
    /// </summary>
    public sealed partial class ThisAddIn : Microsoft.Office.Tools.AddInBase {

        internal Word.Application Application;

        public ThisAddIn(Microsoft.Office.Tools.Word.ApplicationFactory factory, System.IServiceProvider serviceProvider)
            : base(factory, serviceProvider) {
            Globals.Factory = factory;
        }

        protected override void Initialize() {
            base.Initialize();
            this.Application = this.GetHostItem<Word.Application>("Application");
            Globals.ThisAddIn = this;
        }
    }

    internal sealed partial class Globals {

        private static ThisAddIn _ThisAddIn;

        private static Microsoft.Office.Tools.Word.ApplicationFactory _factory;
    }

    internal sealed partial class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonCollectionBase {

        internal ThisRibbonCollection(Microsoft.Office.Tools.Ribbon.RibbonFactory factory) : base(factory) {
        }
    }
}
