// Stand-in for Word itself: a plain in-memory Word behind the interop interfaces of Word.cs. It keeps
// one document's text with per-character formats, the selection, text boxes, variables, custom XML
// parts and a mail-merge data source, and records the dialogs shown. A host program creates it, loads
// text and records, runs the add-in and prints Report().
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word.InMemory
{
    public class WordApplication : _Application
    {
        public WordApplication() { ActiveDocument = new WordDocument(); }

        public WordDocument ActiveDocument { get; }
        Document _Application.ActiveDocument => ActiveDocument;
        public WordSelection Selection => ActiveDocument.Selection;
        Selection _Application.Selection => Selection;
        public Dialogs Dialogs => new WordDialogs(this);
        public bool UserControl { get; set; } = true;
        public string Version { get; set; } = "16.0";
        /// <summary>The product language Word answers for wdProductLanguageID.</summary>
        public int LanguageId { get; set; } = 1033;
        /// <summary>Every dialog shown, in order, with the named arguments it had.</summary>
        public List<WordDialog> ShownDialogs { get; } = new List<WordDialog>();

        /// <summary>
        /// Only wdProductLanguageID is answered here, with LanguageId. Any other index throws
        /// ArgumentOutOfRangeException, whereas Word returns a value for every
        /// WdInternationalIndex.
        /// </summary>
        public object get_International(WdInternationalIndex Index)
        {
            if (Index != WdInternationalIndex.wdProductLanguageID) throw new ArgumentOutOfRangeException(nameof(Index));
            return LanguageId;
        }

        /// <summary>What the add-in left: text, text boxes, variables, custom XML parts, dialogs shown.</summary>
        public string Report()
        {
            var s = new StringBuilder();
            var d = ActiveDocument;
            s.AppendLine("Document text:");
            foreach (var p in d.Main.Text.Substring(0, d.Main.Length - 1).Split('\r')) s.AppendLine("  | " + p.Replace("\v", "\\v").Replace("\n", "\\n"));
            s.AppendLine($"Selection: {d.Selection.Start}-{d.Selection.End}");
            foreach (var sh in d.Shapes.List)
            {
                var r = sh.TextFrame.TextRange;
                s.AppendLine($"Shape \"{sh.Name}\": left {sh.Left} top {sh.Top} width {sh.Width} height {sh.Height}, line {sh.LineVisible}, " +
                    $"font {r.Font.Name} {r.Font.Size}, space after {r.ParagraphFormat.SpaceAfter}, {r.ParagraphFormat.LineSpacingRule}");
                foreach (var line in sh.Story.Text.Split('\r', '\n').Where(l => l.Length > 0)) s.AppendLine("  | " + line);
            }
            foreach (var v in d.Variables.List) s.AppendLine($"Variable {v.Name} = {v.Value}");
            foreach (var x in d.CustomXMLParts.List) s.AppendLine($"Custom XML part {x.Id}: {x.XML}");
            if (d.MailMergeSource.Name.Length > 0) s.AppendLine($"Mail-merge data source: {d.MailMergeSource.Name} ({d.MailMergeSource.Records.Count} records) {d.MailMergeSource.Query}");
            foreach (var dlg in ShownDialogs)
            {
                s.AppendLine("Dialog shown: " + dlg.Kind);
                foreach (var a in dlg.Arguments) s.AppendLine($"  {a.Key} = {Convert.ToString(a.Value).Replace("\r", "\\r").Replace("\n", "\\n")}");
            }
            return s.ToString();
        }
    }

    public class WordDocument : Document
    {
        public WordDocument()
        {
            Main.Changed += (start, end, length) => Selection.Shift(start, end, length);
            Selection = new WordSelection(Main);
            LoadText("");
        }

        /// <summary>The main text; like Word's it always ends with a paragraph mark.</summary>
        public Story Main { get; } = new Story();
        public WordSelection Selection { get; }
        public WordShapes Shapes { get; } = new WordShapes();
        Shapes Document.Shapes => Shapes;
        public WordVariables Variables { get; } = new WordVariables();
        Variables Document.Variables => Variables;
        /// <summary>Reached by the add-in only late-bound, by name (Utils.cs).</summary>
        public WordCustomXMLParts CustomXMLParts { get; } = new WordCustomXMLParts();
        public WordMailMergeDataSource MailMergeSource { get; } = new WordMailMergeDataSource();
        public MailMerge MailMerge => new WordMailMerge(MailMergeSource);

        /// <summary>Replaces the text (line ends become paragraph marks), with default formats, and selects all of it.</summary>
        public void LoadText(string text)
        {
            text = text.Replace("\r\n", "\r").Replace('\n', '\r');
            if (!text.EndsWith("\r")) text += "\r";
            Main.Replace(0, Main.Length, text, Story.DefaultFormat);
            Selection.SetRange(0, Main.Length);
        }
    }

    /// <summary>The formats of one character; the paragraph values are those of the paragraph it is in.</summary>
    internal struct CharFormat
    {
        public string FontName;
        public float Size, FirstLineIndent, LeftIndent, SpaceAfter;
        public int Bold;
        public WdColor Color;
        public WdColorIndex ColorIndex, Highlight;
        public WdLineSpacing LineSpacingRule;
    }

    /// <summary>A text with one format per character: the document's main text or a text box's.</summary>
    public class Story
    {
        internal static readonly CharFormat DefaultFormat = new CharFormat { FontName = "Calibri", Size = 11 };
        /// <summary>Mixed values of a range read as Word's "undefined".</summary>
        internal const int Undefined = 9999999;
        internal delegate void Change(ref CharFormat f);

        readonly StringBuilder text = new StringBuilder();
        readonly List<CharFormat> formats = new List<CharFormat>();
        internal event Action<int, int, int> Changed;

        public string Text => text.ToString();
        public int Length => text.Length;

        /// <summary>Replaces [start, end) by s; new characters take the format of the first one replaced (or the one before).</summary>
        internal void Replace(int start, int end, string s, CharFormat? format = null)
        {
            var f = format ?? FormatAt(start);
            text.Remove(start, end - start).Insert(start, s);
            formats.RemoveRange(start, end - start);
            formats.InsertRange(start, Enumerable.Repeat(f, s.Length));
            Changed?.Invoke(start, end, s.Length);
        }

        internal CharFormat FormatAt(int pos) =>
            formats.Count == 0 ? DefaultFormat : formats[Math.Max(0, Math.Min(pos, formats.Count - 1))];

        internal T Get<T>(int start, int end, Func<CharFormat, T> pick, T mixed)
        {
            T v = pick(FormatAt(start));
            for (int i = start + 1; i < Math.Min(end, formats.Count); i++)
                if (!Equals(pick(formats[i]), v)) return mixed;
            return v;
        }

        internal void Set(int start, int end, Change change)
        {
            for (int i = start; i < Math.Min(end, formats.Count); i++) { var f = formats[i]; change(ref f); formats[i] = f; }
        }

        internal int ParagraphStart(int pos) => Math.Min(pos, Length) <= 0 ? 0 : Text.LastIndexOf('\r', Math.Min(pos, Length) - 1) + 1;
        internal int ParagraphEnd(int pos) { int i = Text.IndexOf('\r', Math.Min(pos, Length)); return i < 0 ? Length : i + 1; }

        internal List<WordParagraph> ParagraphsOf(int start, int end)
        {
            var list = new List<WordParagraph>();
            int p = ParagraphStart(start);
            do { int e = ParagraphEnd(p); list.Add(new WordParagraph(this, p, e)); p = e; } while (p < end && p < Length);
            return list;
        }
    }

    public class WordRange : Range
    {
        internal readonly Story Story;
        public int Start { get; internal set; }
        public int End { get; internal set; }

        internal WordRange(Story story, int start, int end) { Story = story; Start = start; End = end; }

        public string Text
        {
            get => Story.Text.Substring(Start, End - Start);
            set { Story.Replace(Start, End, value ?? ""); End = Start + (value ?? "").Length; }
        }

        public Font Font => new WordFont(Story, Start, End);
        public WdColorIndex HighlightColorIndex
        {
            get => Story.Get(Start, End, f => f.Highlight, (WdColorIndex)Story.Undefined);
            set => Story.Set(Start, End, (ref CharFormat f) => f.Highlight = value);
        }
        public ParagraphFormat ParagraphFormat =>
            new WordParagraphFormat(Story, Story.ParagraphStart(Start), Story.ParagraphEnd(Math.Max(Start, End - 1)));
        public Characters Characters => new WordCharacters(Story, Start, End);
    }

    public class WordSelection : Selection
    {
        readonly Story Story;
        internal WordSelection(Story main) { Story = main; }

        public int Start { get; private set; }
        public int End { get; private set; }
        /// <summary>The text box selected as a shape (Type wdSelectionShape), or null.</summary>
        public WordShape SelectedShape { get; private set; }
        public void SelectShape(WordShape shape) => SelectedShape = shape;

        public void SetRange(int Start, int End)
        {
            int a = Math.Max(0, Math.Min(Start, Story.Length)), b = Math.Max(0, Math.Min(End, Story.Length));
            this.Start = Math.Min(a, b); this.End = Math.Max(a, b); SelectedShape = null;
        }

        // Word moves positions after an edit: those behind it shift, those inside it go to its end.
        internal void Shift(int start, int end, int length)
        {
            int Map(int p) => p <= start ? p : p >= end ? p + length - (end - start) : start + length;
            Start = Map(Start); End = Map(End);
        }

        public string Text => Story.Text.Substring(Start, End - Start);
        public Paragraphs Paragraphs => new WordParagraphs(Story.ParagraphsOf(Start, End));
        public Range Range => new WordRange(Story, Start, End);
        public WdSelectionType Type =>
            SelectedShape != null ? WdSelectionType.wdSelectionShape : Start == End ? WdSelectionType.wdSelectionIP : WdSelectionType.wdSelectionNormal;
        public WdStoryType StoryType => WdStoryType.wdMainTextStory;

        // Lines end at paragraph marks, line breaks (\v) and page breaks (\f); pages at page breaks only.
        static bool IsBreak(char c) => c == '\r' || c == '\v' || c == '\f';
        int LineEnd(int pos) { var t = Story.Text; while (pos < t.Length && !IsBreak(t[pos])) pos++; return pos; }

        public object get_Information(WdInformation Type)
        {
            var t = Story.Text;
            switch (Type)
            {
                case WdInformation.wdFirstCharacterLineNumber: return 1 + t.Take(Start).Count(IsBreak);
                case WdInformation.wdActiveEndPageNumber: return 1 + t.Take(End).Count(c => c == '\f');
                default: throw new ArgumentOutOfRangeException(nameof(Type));
            }
        }

        /// <summary>
        /// Only wdLine is accepted as the unit. Word also takes wdParagraph, wdWindow and wdScreen.
        /// Extend is ignored, so the selection always collapses to a caret, while Word extends it
        /// with wdExtend. The caret lands at the start of the next line rather than keeping its
        /// horizontal place, as Word does.
        /// </summary>
        public int MoveDown(ref object Unit, ref object Count, ref object Extend)
        {
            CheckLineUnit(Unit);
            int count = Count is int n ? n : 1, moved = 0, pos = Start;
            for (; moved < count; moved++)
            {
                int next = LineEnd(pos) + 1;
                if (next >= Story.Length) break;
                pos = next;
            }
            if (moved > 0) SetRange(pos, pos);
            return moved;
        }

        /// <summary>
        /// Only wdLine is accepted as the unit, where Word also takes wdStory, wdColumn and wdRow.
        /// Extend is ignored, so the selection always collapses to a caret at the line's end, while
        /// Word extends it with wdExtend.
        /// </summary>
        public int EndKey(ref object Unit, ref object Extend)
        {
            CheckLineUnit(Unit);
            int end = Math.Min(LineEnd(End), Story.Length - 1), moved = end - Start;
            SetRange(end, end);
            return moved;
        }

        public void TypeParagraph()
        {
            int at = Start;
            Story.Replace(Start, End, "\r");
            SetRange(at + 1, at + 1);
        }

        static void CheckLineUnit(object unit)
        {
            if (!(unit is WdUnits u) || u != WdUnits.wdLine) throw new NotSupportedException("only wdLine is kept: " + unit);
        }
    }

    public class WordFont : Font
    {
        readonly Story s; readonly int start, end;
        internal WordFont(Story story, int start, int end) { s = story; this.start = start; this.end = end; }

        public string Name { get => s.Get(start, end, f => f.FontName, ""); set => s.Set(start, end, (ref CharFormat f) => f.FontName = value); }
        public float Size { get => s.Get(start, end, f => f.Size, Story.Undefined); set => s.Set(start, end, (ref CharFormat f) => f.Size = value); }
        public int Bold { get => s.Get(start, end, f => f.Bold, Story.Undefined); set => s.Set(start, end, (ref CharFormat f) => f.Bold = value); }
        public WdColor Color { get => s.Get(start, end, f => f.Color, (WdColor)Story.Undefined); set => s.Set(start, end, (ref CharFormat f) => f.Color = value); }
        public WdColorIndex ColorIndex { get => s.Get(start, end, f => f.ColorIndex, (WdColorIndex)Story.Undefined); set => s.Set(start, end, (ref CharFormat f) => f.ColorIndex = value); }
    }

    /// <summary>Paragraph values over whole paragraphs [start, end).</summary>
    public class WordParagraphFormat : ParagraphFormat
    {
        readonly Story s; readonly int start, end;
        internal WordParagraphFormat(Story story, int start, int end) { s = story; this.start = start; this.end = end; }

        public float SpaceAfter { get => s.Get(start, end, f => f.SpaceAfter, Story.Undefined); set => s.Set(start, end, (ref CharFormat f) => f.SpaceAfter = value); }
        public WdLineSpacing LineSpacingRule { get => s.Get(start, end, f => f.LineSpacingRule, (WdLineSpacing)Story.Undefined); set => s.Set(start, end, (ref CharFormat f) => f.LineSpacingRule = value); }
    }

    public class WordParagraph : Paragraph
    {
        readonly Story s; readonly int start, end;
        internal WordParagraph(Story story, int start, int end) { s = story; this.start = start; this.end = end; }

        public Range Range => new WordRange(s, start, end);
        public ParagraphFormat Format => new WordParagraphFormat(s, start, end);
        public float FirstLineIndent { get => s.Get(start, end, f => f.FirstLineIndent, Story.Undefined); set => s.Set(start, end, (ref CharFormat f) => f.FirstLineIndent = value); }
        public float LeftIndent { get => s.Get(start, end, f => f.LeftIndent, Story.Undefined); set => s.Set(start, end, (ref CharFormat f) => f.LeftIndent = value); }
    }

    public class WordParagraphs : Paragraphs
    {
        readonly List<WordParagraph> list;
        internal WordParagraphs(List<WordParagraph> list) { this.list = list; }
        public int Count => list.Count;
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }

    public class WordCharacters : Characters
    {
        readonly Story s; readonly int start, end;
        internal WordCharacters(Story story, int start, int end) { s = story; this.start = start; this.end = end; }
        public int Count => end - start;
        public Range First => new WordRange(s, start, Math.Min(start + 1, end));
        public Range Last => new WordRange(s, Math.Max(end - 1, start), end);
        public IEnumerator GetEnumerator() { for (int i = start; i < end; i++) yield return new WordRange(s, i, i + 1); }
    }

    public class WordShapes : Shapes
    {
        public List<WordShape> List { get; } = new List<WordShape>();
        public int Count => List.Count;
        /// <summary>
        /// Word also accepts a shape's name as Index. Here every index goes through
        /// Convert.ToInt32, so a name such as "Text Box 1" throws.
        /// </summary>
        public Shape Item(ref object Index) => List[Convert.ToInt32(Index) - 1];

        /// <summary>
        /// Orientation and Anchor are ignored. The shape keeps only its name, position and size,
        /// with no tie to any paragraph of the main text, while Word anchors a text box to a
        /// paragraph.
        /// </summary>
        public Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height, ref object Anchor)
        {
            var shape = new WordShape { Name = "Text Box " + (List.Count + 1), Left = Left, Top = Top, Width = Width, Height = Height };
            List.Add(shape);
            return shape;
        }
    }

    /// <summary>A text box: its position in points, its border and its own text.</summary>
    public class WordShape : Shape, LineFormat, TextFrame
    {
        public string Name { get; set; }
        public float Left, Top, Width, Height;
        public Story Story { get; } = new Story();
        public MsoTriState LineVisible { get; set; } = MsoTriState.msoTrue;
        MsoTriState LineFormat.Visible { get => LineVisible; set => LineVisible = value; }
        public LineFormat Line => this;
        public TextFrame TextFrame => this;
        public Range TextRange => new WordRange(Story, 0, Story.Length);
    }

    public class WordVariables : Variables
    {
        public List<WordVariable> List { get; } = new List<WordVariable>();
        public int Count => List.Count;
        /// <summary>
        /// Word also accepts a variable's name as Index. Here every index goes through
        /// Convert.ToInt32, so a name throws instead of finding the variable.
        /// </summary>
        public Variable Item(ref object Index) => List[Convert.ToInt32(Index) - 1];

        public Variable Add(string Name, ref object Value)
        {
            if (List.Any(v => v.Name == Name)) throw new ArgumentException("The variable already exists: " + Name);
            var variable = new WordVariable(this, Name, Convert.ToString(Value));
            List.Add(variable);
            return variable;
        }
    }

    public class WordVariable : Variable
    {
        readonly WordVariables owner;
        internal WordVariable(WordVariables owner, string name, string value) { this.owner = owner; Name = name; Value = value; }
        public string Name { get; }
        public string Value { get; }
        public void Delete() => owner.List.Remove(this);
    }

    /// <summary>Reached late-bound by name: Add, SelectByID.</summary>
    public class WordCustomXMLParts
    {
        public List<WordCustomXMLPart> List { get; } = new List<WordCustomXMLPart>();

        /// <summary>
        /// The XML is stored as given, without parsing. Word rejects text that is not well-formed
        /// XML, but here any string is accepted.
        /// </summary>
        public WordCustomXMLPart Add(string xml)
        {
            var part = new WordCustomXMLPart(this, "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}", xml);
            List.Add(part);
            return part;
        }

        public WordCustomXMLPart SelectByID(string id) => List.FirstOrDefault(p => p.Id == id);
    }

    /// <summary>Reached late-bound by name: Id, XML, Delete.</summary>
    public class WordCustomXMLPart
    {
        readonly WordCustomXMLParts owner;
        internal WordCustomXMLPart(WordCustomXMLParts owner, string id, string xml) { this.owner = owner; Id = id; XML = xml; }
        public string Id { get; }
        public string XML { get; }
        public void Delete() => owner.List.Remove(this);
    }

    public class WordMailMerge : MailMerge
    {
        readonly WordMailMergeDataSource source;
        internal WordMailMerge(WordMailMergeDataSource source) { this.source = source; }
        public MailMergeDataSource DataSource => source;

        /// <summary>Opens a data source: a tab-separated file is loaded; any other (a database) is only named, with the query given.</summary>
        public void OpenDataSource(string Name, ref object Format, ref object ConfirmConversions, ref object ReadOnly, ref object LinkToSource,
            ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate, ref object Revert,
            ref object WritePasswordDocument, ref object WritePasswordTemplate, ref object Connection, ref object SQLStatement,
            ref object SQLStatement1, ref object OpenExclusive, ref object SubType)
        {
            // Only Name and SQLStatement are used. Format, Connection, SubType, the passwords and
            // the other arguments are ignored. Unlike Word, no converter or connection is used: an
            // existing file that is not .mdb or .accdb is read as tab-separated text, and anything
            // else is only named.
            if (File.Exists(Name) && !Name.EndsWith(".mdb", StringComparison.OrdinalIgnoreCase) && !Name.EndsWith(".accdb", StringComparison.OrdinalIgnoreCase))
                source.Load(Name);
            else
                source.Open(Name, Convert.ToString(SQLStatement));
        }
    }

    /// <summary>The document's mail-merge data source: named fields and records; Name is empty until one is loaded.</summary>
    public class WordMailMergeDataSource : MailMergeDataSource
    {
        int active = -1;
        readonly Dictionary<WdMappedDataFields, int> mapped = new Dictionary<WdMappedDataFields, int>();

        public string Name { get; private set; } = "";
        /// <summary>The query given when a database was opened as the source.</summary>
        public string Query { get; private set; } = "";
        public List<string> FieldNames { get; } = new List<string>();
        public List<string[]> Records { get; } = new List<string[]>();

        /// <summary>Loads a tab-separated text file: the field names on the first line, then one record a line.</summary>
        public void Load(string path)
        {
            var lines = File.ReadAllLines(path).Where(l => l.Length > 0).ToList();
            FieldNames.Clear(); Records.Clear(); mapped.Clear();
            FieldNames.AddRange(lines[0].Split('\t'));
            Records.AddRange(lines.Skip(1).Select(l => l.Split('\t')));
            Name = Path.GetFullPath(path);
            Query = "";
            active = Records.Count > 0 ? 1 : -1;
        }

        internal void Open(string name, string query)
        {
            FieldNames.Clear(); Records.Clear(); mapped.Clear();
            Name = name;
            Query = query;
            active = -1;
        }

        public MailMergeDataFields DataFields => new DataFieldList(this);
        public MappedDataFields MappedDataFields => new MappedFieldList(this);

        /// <summary>The 1-based number of the current record; first and next move it, staying at the last; -1 with no records.</summary>
        public WdMailMergeActiveRecord ActiveRecord
        {
            get => (WdMailMergeActiveRecord)active;
            set
            {
                if (Records.Count == 0) active = -1;
                else if (value == WdMailMergeActiveRecord.wdFirstRecord) active = 1;
                else if (value == WdMailMergeActiveRecord.wdNextRecord) active = Math.Min(active + 1, Records.Count);
                else if ((int)value >= 1 && (int)value <= Records.Count) active = (int)value;
            }
        }

        /// <summary>The 1-based index of the data field Word maps to a mapped field: one set by the add-in, else the field named like it (spaces ignored), else 0.</summary>
        internal int MappedIndex(WdMappedDataFields field)
        {
            if (mapped.TryGetValue(field, out int index)) return index;
            string name = field.ToString().Substring(2);
            return FieldNames.FindIndex(f => string.Equals(f.Replace(" ", ""), name, StringComparison.OrdinalIgnoreCase)) + 1;
        }

        internal void Map(WdMappedDataFields field, int index) => mapped[field] = index;

        class DataFieldList : MailMergeDataFields
        {
            readonly WordMailMergeDataSource source;
            public DataFieldList(WordMailMergeDataSource source) { this.source = source; }
            public int Count => source.FieldNames.Count;
            public IEnumerator GetEnumerator() => Enumerable.Range(1, Count).Select(i => new DataField(source, i)).GetEnumerator();
        }

        /// <summary>A data field; Value is its value in the active record.</summary>
        public class DataField : MailMergeDataField
        {
            readonly WordMailMergeDataSource source;
            internal DataField(WordMailMergeDataSource source, int index) { this.source = source; Index = index; }
            public int Index { get; }
            public string Name => source.FieldNames[Index - 1];
            public string Value => source.active < 1 ? "" : source.Records[source.active - 1].ElementAtOrDefault(Index - 1) ?? "";
        }

        class MappedFieldList : MappedDataFields
        {
            readonly WordMailMergeDataSource source;
            public MappedFieldList(WordMailMergeDataSource source) { this.source = source; }
            public MappedDataField this[WdMappedDataFields Index] => new MappedField(source, Index);
            public IEnumerator GetEnumerator() => Enum.GetValues(typeof(WdMappedDataFields)).Cast<WdMappedDataFields>().Select(f => new MappedField(source, f)).GetEnumerator();
        }

        /// <summary>A mapped field: the data field Word maps to it, which the add-in may change.</summary>
        public class MappedField : MappedDataField
        {
            readonly WordMailMergeDataSource source;
            readonly WdMappedDataFields mappedField;
            internal MappedField(WordMailMergeDataSource source, WdMappedDataFields mappedField) { this.source = source; this.mappedField = mappedField; }
            public int DataFieldIndex { get => source.MappedIndex(mappedField); set => source.Map(mappedField, value); }
            public string DataFieldName => DataFieldIndex > 0 && DataFieldIndex <= source.FieldNames.Count ? source.FieldNames[DataFieldIndex - 1] : "";
        }
    }

    public class WordDialogs : Dialogs
    {
        readonly WordApplication app;
        internal WordDialogs(WordApplication app) { this.app = app; }
        public Dialog Item(WdWordDialog Index) => new WordDialog(app, Index);
    }

    /// <summary>A built-in dialog: keeps the named arguments set on it; Show records it in ShownDialogs (as if the user pressed OK).</summary>
    public class WordDialog : Dialog
    {
        readonly WordApplication app;
        internal WordDialog(WordApplication app, WdWordDialog kind) { this.app = app; Kind = kind; }

        public WdWordDialog Kind { get; }
        /// <summary>The named arguments set so far, in the order they were first set.</summary>
        public List<KeyValuePair<string, object>> Arguments { get; } = new List<KeyValuePair<string, object>>();

        /// <summary>
        /// No dialog appears here and TimeOut is ignored. The dialog is recorded and -1 is
        /// returned, the value Word gives when the user presses OK, so a cancel path is never
        /// taken.
        /// </summary>
        public int Show(ref object TimeOut) { app.ShownDialogs.Add(this); return -1; }

        object Get([CallerMemberName] string name = null) => Arguments.FirstOrDefault(a => a.Key == name).Value ?? "";
        void Set(object value, [CallerMemberName] string name = null)
        {
            int i = Arguments.FindIndex(a => a.Key == name);
            if (i < 0) Arguments.Add(new KeyValuePair<string, object>(name, value)); else Arguments[i] = new KeyValuePair<string, object>(name, value);
        }

        public object AddrAutoText { get => Get(); set => Set(value); }
        public object AddrFromLeft { get => Get(); set => Set(value); }
        public object AddrFromTop { get => Get(); set => Set(value); }
        public object AddrText { get => Get(); set => Set(value); }
        public object AddToDocument { get => Get(); set => Set(value); }
        public object CustomName { get => Get(); set => Set(value); }
        public object DefaultFaceUp { get => Get(); set => Set(value); }
        public object DefaultOrientation { get => Get(); set => Set(value); }
        public object EnvAddress { get => Get(); set => Set(value); }
        public object EnvHeight { get => Get(); set => Set(value); }
        public object EnvOmitReturn { get => Get(); set => Set(value); }
        public object EnvPaperName { get => Get(); set => Set(value); }
        public object EnvPaperSize { get => Get(); set => Set(value); }
        public object EnvReturn { get => Get(); set => Set(value); }
        public object EnvWidth { get => Get(); set => Set(value); }
        public object ExtractAddress { get => Get(); set => Set(value); }
        public object LabelAcross { get => Get(); set => Set(value); }
        public object LabelColumn { get => Get(); set => Set(value); }
        public object LabelDotMatrix { get => Get(); set => Set(value); }
        public object LabelDown { get => Get(); set => Set(value); }
        public object LabelHeight { get => Get(); set => Set(value); }
        public object LabelHorPitch { get => Get(); set => Set(value); }
        public object LabelIndex { get => Get(); set => Set(value); }
        public object LabelListIndex { get => Get(); set => Set(value); }
        public object LabelRow { get => Get(); set => Set(value); }
        public object LabelSideMargin { get => Get(); set => Set(value); }
        public object LabelTopMargin { get => Get(); set => Set(value); }
        public object LabelTray { get => Get(); set => Set(value); }
        public object LabelVertPitch { get => Get(); set => Set(value); }
        public object LabelWidth { get => Get(); set => Set(value); }
        public object PrintBarCode { get => Get(); set => Set(value); }
        public object PrintEPostage { get => Get(); set => Set(value); }
        public object PrintEPostageLabel { get => Get(); set => Set(value); }
        public object PrintEnvLabel { get => Get(); set => Set(value); }
        public object PrintFIMA { get => Get(); set => Set(value); }
        public object RecipientNamefromLeft { get => Get(); set => Set(value); }
        public object RecipientNamefromTop { get => Get(); set => Set(value); }
        public object RecipientPostalfromLeft { get => Get(); set => Set(value); }
        public object RecipientPostalfromTop { get => Get(); set => Set(value); }
        public object RetAddrAutoText { get => Get(); set => Set(value); }
        public object RetAddrFromLeft { get => Get(); set => Set(value); }
        public object RetAddrFromTop { get => Get(); set => Set(value); }
        public object RetAddrText { get => Get(); set => Set(value); }
        public object SenderNamefromLeft { get => Get(); set => Set(value); }
        public object SenderNamefromTop { get => Get(); set => Set(value); }
        public object SenderPostalfromLeft { get => Get(); set => Set(value); }
        public object SenderPostalfromTop { get => Get(); set => Set(value); }
        public object SingleLabel { get => Get(); set => Set(value); }
        public object Tab { get => Get(); set => Set(value); }
        public object UseEnvFeeder { get => Get(); set => Set(value); }
        public object VerticalEnvelope { get => Get(); set => Set(value); }
        public object VerticalLabel { get => Get(); set => Set(value); }
    }
}
