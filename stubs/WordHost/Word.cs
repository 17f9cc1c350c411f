// Stand-in for Word's object model, which exists only inside Word on Windows: an in-memory
// document whose content is a list of characters and inline pictures, with its selection and custom
// XML parts, implementing the embedded interfaces that the add-in uses.
namespace WordHost
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Xml.Linq;
    using Office = Microsoft.Office.Core;
    using Word = Microsoft.Office.Interop.Word;

    public class WordApplication : Word.Application, IServiceProvider
    {
        public readonly List<WordDocument> OpenDocuments = new List<WordDocument>();
        public WordDocument Active;

        public Word.Documents Documents => new WordDocuments(OpenDocuments);

        public Word.Document ActiveDocument =>
            Active ?? throw new COMException("This command is not available because no document is open.");

        public Word.Selection Selection => ((WordDocument)ActiveDocument).Selection;

        /// <summary>Opens the document with this full name, or activates it when it is open.</summary>
        public WordDocument Open(string fullName)
        {
            Active = OpenDocuments.FirstOrDefault(d => d.FullName == fullName);
            if (Active == null)
                OpenDocuments.Add(Active = new WordDocument(this, fullName));
            return Active;
        }

        object IServiceProvider.GetService(Type serviceType) => serviceType == typeof(Word.Application) ? this : null;
    }

    public class WordDocuments : Word.Documents
    {
        private readonly List<WordDocument> documents;

        public WordDocuments(List<WordDocument> documents) { this.documents = documents; }

        public IEnumerator GetEnumerator() => documents.ToList().GetEnumerator();
    }

    public class WordDocument : Word.Document
    {
        private readonly WordApplication application;
        /// <summary>Each item is a char or a WordInlineShape, one character position each.</summary>
        public readonly List<object> Content = new List<object>();
        public readonly List<WordXmlPart> Parts = new List<WordXmlPart>();
        public readonly WordSelection Selection;

        public WordDocument(WordApplication application, string fullName)
        {
            this.application = application;
            FullName = fullName;
            Selection = new WordSelection(this);
        }

        public string FullName { get; }
        public string Path => System.IO.Path.GetDirectoryName(FullName);
        public Word.InlineShapes InlineShapes => new WordInlineShapes(this, 0, int.MaxValue);
        public Office._CustomXMLParts CustomXMLParts => new WordXmlParts(this);
        public void Activate() => application.Active = this;

        public IEnumerable<WordInlineShape> Shapes(int start, int end) =>
            Content.Skip(start).Take(end - start).OfType<WordInlineShape>();

        /// <summary>Puts the items in place of the content from start to end.</summary>
        public void Replace(int start, int end, IEnumerable<object> items)
        {
            start = Math.Min(start, Content.Count);
            Content.RemoveRange(start, Math.Min(end, Content.Count) - start);
            Content.InsertRange(start, items);
            Selection.Start = Math.Min(Selection.Start, Content.Count);
            Selection.End = Math.Min(Math.Max(Selection.End, Selection.Start), Content.Count);
        }
    }

    public class WordRange : Word.Range
    {
        protected readonly WordDocument document;

        public WordRange(WordDocument document, int start, int end)
        {
            this.document = document;
            Start = start;
            End = end;
        }

        public int Start { get; set; }
        public int End { get; set; }

        public string Text
        {
            get => new string(document.Content.Skip(Start).Take(End - Start).Select(c => c as char? ?? '/').ToArray());
            set
            {
                document.Replace(Start, End, value.Cast<object>());
                End = Start + value.Length;
            }
        }

        public void Select()
        {
            document.Selection.Start = Start;
            document.Selection.End = End;
        }
    }

    public class WordSelection : WordRange, Word.Selection
    {
        public WordSelection(WordDocument document) : base(document, 0, 0) { }

        public Word.Range Range => new WordRange(document, Start, End);
        public Word.InlineShapes InlineShapes => new WordInlineShapes(document, Start, End);
        /// <summary>
        /// Always an empty shape range, whereas Word's ShapeRange holds the shapes in the
        /// selection.
        /// </summary>
        public Word.ShapeRange ShapeRange => new WordShapeRange();

        /// <summary>Deletes the selection, or the next character when it is collapsed.</summary>
        public int Delete(ref object Unit, ref object Count)
        {
            // Unit and Count are ignored: a collapsed selection loses exactly one character,
            // whereas Word deletes Count units of the given Unit.
            int end = End > Start ? End : Math.Min(Start + 1, document.Content.Count);
            document.Replace(Start, end, new object[0]);
            End = Start;
            return end - Start;
        }

        public void TypeText(string Text)
        {
            this.Text = Text;
            Start = End;
        }

        public void TypeParagraph() => TypeText("\r");
    }

    public class WordShapeRange : Word.ShapeRange
    {
    }

    public class WordInlineShapes : Word.InlineShapes
    {
        private readonly WordDocument document;
        private readonly int start, end;

        public WordInlineShapes(WordDocument document, int start, int end)
        {
            this.document = document;
            this.start = start;
            this.end = end;
        }

        public IEnumerator GetEnumerator() => document.Shapes(start, end).ToList().GetEnumerator();

        /// <summary>The picture takes the place of Range, or goes at the start when there is none.</summary>
        public Word.InlineShape AddPicture(string FileName, ref object LinkToFile, ref object SaveWithDocument, ref object Range)
        {
            // LinkToFile and SaveWithDocument are ignored, and the picture is always stored,
            // unlike Word, which links to the file when LinkToFile is true.
            if (!File.Exists(FileName))
                throw new COMException("The file could not be found: " + FileName);
            var range = Range as Word.Range ?? new WordRange(document, start, start);
            var shape = new WordInlineShape(document, FileName);
            document.Replace(range.Start, range.End, new object[] { shape });
            return shape;
        }
    }

    public class WordInlineShape : Word.InlineShape
    {
        private readonly WordDocument document;

        public WordInlineShape(WordDocument document, string imageFile)
        {
            this.document = document;
            ImageFile = imageFile;
            ImageBytes = File.ReadAllBytes(imageFile);
        }

        /// <summary>The picture as it was read when inserted; Word keeps a copy, not a link.</summary>
        public string ImageFile { get; }
        public byte[] ImageBytes { get; }
        public string Title { get; set; } = "";
        /// <summary>
        /// Always reports a picture, whereas Word gives each inline shape's actual type.
        /// </summary>
        public Word.WdInlineShapeType Type => Word.WdInlineShapeType.wdInlineShapePicture;

        public Word.Range Range
        {
            get
            {
                int position = document.Content.IndexOf(this);
                return new WordRange(document, position, position + 1);
            }
        }

        public void Delete()
        {
            int position = document.Content.IndexOf(this);
            document.Replace(position, position + 1, new object[0]);
        }

        public void Select() => Range.Select();
    }

    public class WordXmlParts : Office._CustomXMLParts
    {
        private readonly WordDocument document;

        public WordXmlParts(WordDocument document) { this.document = document; }

        /// <summary>Word refuses XML that is not well formed.</summary>
        public Office.CustomXMLPart Add(string XML = "", object SchemaCollection = null)
        {
            XDocument.Parse(XML);
            var part = new WordXmlPart(document, XML);
            document.Parts.Add(part);
            return part;
        }

        public IEnumerator GetEnumerator() => document.Parts.ToList().GetEnumerator();
    }

    public class WordXmlPart : Office.CustomXMLPart
    {
        private readonly WordDocument document;

        public WordXmlPart(WordDocument document, string xml)
        {
            this.document = document;
            XML = xml;
        }

        public string XML { get; }
        public void Delete() => document.Parts.Remove(this);
    }

    public class WordRibbonUI : Office.IRibbonUI
    {
        /// <summary>The controls invalidated so far; "*" for the whole ribbon.</summary>
        public readonly List<string> Invalidated = new List<string>();

        /// <summary>
        /// Only records the invalidation, whereas Office calls the control's get callbacks again.
        /// Tests must call Host.Get themselves to see new values.
        /// </summary>
        public void Invalidate() => Invalidated.Add("*");
        public void InvalidateControl(string ControlID) => Invalidated.Add(ControlID);
    }

    public class WordRibbonControl : Office.IRibbonControl
    {
        public WordRibbonControl(string id) { Id = id; }

        public string Id { get; }
    }
}
