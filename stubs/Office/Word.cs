// Stand-in for Word's interop assembly (Microsoft.Office.Interop.Word): the interfaces and enums the
// add-in calls, shaped as its callers use them. WordInMemory.cs implements them.
using System.Collections;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    public interface _Application
    {
        Document ActiveDocument { get; }
        Dialogs Dialogs { get; }
        Selection Selection { get; }
        bool UserControl { get; }
        string Version { get; }
        object get_International(WdInternationalIndex Index);
    }

    public interface Document
    {
        MailMerge MailMerge { get; }
        Shapes Shapes { get; }
        Variables Variables { get; }
    }

    public interface Selection
    {
        int Start { get; }
        int End { get; }
        void SetRange(int Start, int End);
        /// <summary>
        /// Text is read-only in this stub, while Word's Selection.Text can also be set, which
        /// replaces the selected text.
        /// </summary>
        string Text { get; }
        Paragraphs Paragraphs { get; }
        Range Range { get; }
        WdSelectionType Type { get; }
        WdStoryType StoryType { get; }
        object get_Information(WdInformation Type);
        int MoveDown(ref object Unit, ref object Count, ref object Extend);
        int EndKey(ref object Unit, ref object Extend);
        void TypeParagraph();
    }

    public interface Range
    {
        string Text { get; set; }
        Font Font { get; }
        WdColorIndex HighlightColorIndex { get; set; }
        ParagraphFormat ParagraphFormat { get; }
        Characters Characters { get; }
    }

    public interface Characters : IEnumerable
    {
        int Count { get; }
        Range First { get; }
        Range Last { get; }
    }

    public interface Paragraphs : IEnumerable
    {
        int Count { get; }
    }

    public interface Paragraph
    {
        float FirstLineIndent { get; set; }
        float LeftIndent { get; set; }
        Range Range { get; }
        ParagraphFormat Format { get; }
    }

    public interface ParagraphFormat
    {
        float SpaceAfter { get; set; }
        WdLineSpacing LineSpacingRule { get; set; }
    }

    public interface Font
    {
        string Name { get; set; }
        float Size { get; set; }
        int Bold { get; set; }
        WdColor Color { get; set; }
        WdColorIndex ColorIndex { get; set; }
    }

    public interface Shapes
    {
        int Count { get; }
        Shape Item(ref object Index);
        Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height, ref object Anchor);
    }

    public interface Shape
    {
        string Name { get; set; }
        LineFormat Line { get; }
        TextFrame TextFrame { get; }
    }

    public interface LineFormat
    {
        MsoTriState Visible { get; set; }
    }

    public interface TextFrame
    {
        Range TextRange { get; }
    }

    public interface Variables
    {
        int Count { get; }
        Variable Item(ref object Index);
        Variable Add(string Name, ref object Value);
    }

    public interface Variable
    {
        string Name { get; }
        /// <summary>
        /// Value is read-only in this stub, while the Value of a Word document variable can also be
        /// set.
        /// </summary>
        string Value { get; }
        void Delete();
    }

    public interface MailMerge
    {
        MailMergeDataSource DataSource { get; }
        void OpenDataSource(string Name, ref object Format, ref object ConfirmConversions, ref object ReadOnly, ref object LinkToSource,
            ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate, ref object Revert,
            ref object WritePasswordDocument, ref object WritePasswordTemplate, ref object Connection, ref object SQLStatement,
            ref object SQLStatement1, ref object OpenExclusive, ref object SubType);
    }

    public interface MailMergeDataSource
    {
        string Name { get; }
        MailMergeDataFields DataFields { get; }
        MappedDataFields MappedDataFields { get; }
        WdMailMergeActiveRecord ActiveRecord { get; set; }
    }

    public interface MailMergeDataFields : IEnumerable { int Count { get; } }

    public interface MailMergeDataField { string Name { get; } string Value { get; } int Index { get; } }

    public interface MappedDataFields : IEnumerable { MappedDataField this[WdMappedDataFields Index] { get; } }

    public interface MappedDataField { int DataFieldIndex { get; set; } string DataFieldName { get; } }

    public enum WdMailMergeActiveRecord { wdNoActiveRecord = -1, wdNextRecord = -2, wdFirstRecord = -4 }

    /// <summary>The values of the add-in's own mirror, DalneBex.OfficeUtils.WdMappedDataFields, which it casts to this.</summary>
    public enum WdMappedDataFields { wdUndefined = 0, wdCourtesyTitle = 2, wdFirstName = 3, wdLastName = 5, wdCompany = 9, wdAddress1 = 10, wdAddress2 = 11, wdCity = 12, wdPostalCode = 14, wdCountryRegion = 15 }

    public interface Dialogs
    {
        Dialog Item(WdWordDialog Index);
    }

    /// <summary>
    /// A built-in dialog. Its named arguments are properties, because the add-in reaches them through
    /// typeof(Dialog).InvokeMember by name (WdBuiltinDialogProperty): these are the names that
    /// ReturnDeliveryController registers for the envelope and labels dialogs.
    /// </summary>
    public interface Dialog
    {
        int Show(ref object TimeOut);

        /// <summary>
        /// Word's own Dialog interface declares none of these properties. In Word they are the
        /// built-in dialog's arguments, resolved by name at run time on the dialog object, and each
        /// dialog accepts only the arguments of its own kind. In this stub, every dialog has all of
        /// them.
        /// </summary>
        object AddrAutoText { get; set; }
        object AddrFromLeft { get; set; }
        object AddrFromTop { get; set; }
        object AddrText { get; set; }
        object AddToDocument { get; set; }
        object CustomName { get; set; }
        object DefaultFaceUp { get; set; }
        object DefaultOrientation { get; set; }
        object EnvAddress { get; set; }
        object EnvHeight { get; set; }
        object EnvOmitReturn { get; set; }
        object EnvPaperName { get; set; }
        object EnvPaperSize { get; set; }
        object EnvReturn { get; set; }
        object EnvWidth { get; set; }
        object ExtractAddress { get; set; }
        object LabelAcross { get; set; }
        object LabelColumn { get; set; }
        object LabelDotMatrix { get; set; }
        object LabelDown { get; set; }
        object LabelHeight { get; set; }
        object LabelHorPitch { get; set; }
        object LabelIndex { get; set; }
        object LabelListIndex { get; set; }
        object LabelRow { get; set; }
        object LabelSideMargin { get; set; }
        object LabelTopMargin { get; set; }
        object LabelTray { get; set; }
        object LabelVertPitch { get; set; }
        object LabelWidth { get; set; }
        object PrintBarCode { get; set; }
        object PrintEPostage { get; set; }
        object PrintEPostageLabel { get; set; }
        object PrintEnvLabel { get; set; }
        object PrintFIMA { get; set; }
        object RecipientNamefromLeft { get; set; }
        object RecipientNamefromTop { get; set; }
        object RecipientPostalfromLeft { get; set; }
        object RecipientPostalfromTop { get; set; }
        object RetAddrAutoText { get; set; }
        object RetAddrFromLeft { get; set; }
        object RetAddrFromTop { get; set; }
        object RetAddrText { get; set; }
        object SenderNamefromLeft { get; set; }
        object SenderNamefromTop { get; set; }
        object SenderPostalfromLeft { get; set; }
        object SenderPostalfromTop { get; set; }
        object SingleLabel { get; set; }
        object Tab { get; set; }
        object UseEnvFeeder { get; set; }
        object VerticalEnvelope { get; set; }
        object VerticalLabel { get; set; }
    }

    public enum WdColor { wdColorBlack = 0 }

    public enum WdColorIndex { wdNoHighlight = 0 }

    public enum WdInformation { wdActiveEndPageNumber = 3, wdFirstCharacterLineNumber = 10 }

    public enum WdInternationalIndex { wdProductLanguageID = 26 }

    public enum WdLineSpacing { wdLineSpaceSingle = 0 }

    public enum WdSelectionType { wdSelectionIP = 1, wdSelectionNormal = 2, wdSelectionShape = 8 }

    public enum WdStoryType { wdMainTextStory = 1 }

    public enum WdUnits { wdLine = 5 }

    /// <summary>The dialogs the add-in opens: by value (AddinModule) or by name (ReturnDeliveryController).</summary>
    public enum WdWordDialog { wdDialogToolsCreateEnvelope, wdDialogToolsCreateLabels, wdDialogMailMergeCreateDataSource, wdDialogMailMergeRecipients }
}
