/*
 * Captures the layout and font of a Word paragraph so that the same look can later be put back on
 * a paragraph. Save reads the indents, the paragraph spacing and the first character's font and
 * highlight into fields, and Restore writes those fields onto a whole paragraph's range. Both
 * methods swallow every exception, so a failure silently leaves the rest of the values unread or
 * unwritten.
 */
using Word = Microsoft.Office.Interop.Word;

namespace DalneBex.OfficeUtils
{
    internal class SavedParagraphFormat
    {
        /// <summary>
        /// Set by Save before any value is read, so Restore writes even a capture that failed
        /// partway.
        /// </summary>
        internal bool Saved;
        internal Word.WdColorIndex colorIndex;
        internal Word.WdColor fontColor;
        internal Word.WdColorIndex fontColorIndex;
        internal float firstLineIndent;
        internal float leftIndent;
        internal string fontName;
        internal int fontBold;
        internal float fontSize;
        internal float paragraphFormatSpaceAfter;
        internal Word.WdLineSpacing paragraphFormatLineSpacingRule;

        internal SavedParagraphFormat()
        {
        }
        internal SavedParagraphFormat(Microsoft.Office.Interop.Word.Paragraph paragraph)
        {
            Save(paragraph);
        }

        internal void Save(Microsoft.Office.Interop.Word.Paragraph paragraph)
        {
            Saved = true;
            try
            {
                firstLineIndent = paragraph.FirstLineIndent;
                leftIndent = paragraph.LeftIndent;
                // For a range with no characters, the font name, size, bold and spacing fields
                // keep their earlier values.
                if (paragraph.Range.Characters.Count > 0)
                {
                    fontName = paragraph.Range.Characters.First.Font.Name;
                    fontSize = paragraph.Range.Characters.First.Font.Size;
                    fontBold = paragraph.Range.Characters.First.Font.Bold;
                    colorIndex = paragraph.Range.Characters.First.HighlightColorIndex;
                    paragraphFormatSpaceAfter = paragraph.Format.SpaceAfter;
                    paragraphFormatLineSpacingRule = paragraph.Format.LineSpacingRule;
                    // When the first character has no highlight, the highlight of the first letter
                    // or digit is used instead. For example, a leading space followed by
                    // highlighted text yields the text's highlight.
                    if (colorIndex == Word.WdColorIndex.wdNoHighlight)
                    {
                        foreach (Word.Range r in paragraph.Range.Characters)
                        {
                            // A character whose text is empty makes this throw, which ends Save
                            // with only the values read so far.
                            if (char.IsLetterOrDigit(r.Text.ToCharArray()[0]))
                            {
                                colorIndex = r.HighlightColorIndex;
                                break;
                            }
                        }
                    }
                    fontColor = paragraph.Range.Characters.First.Font.Color;
                    fontColorIndex = paragraph.Range.Characters.First.Font.ColorIndex;
                    // When the first character's color index equals wdNoHighlight, the last
                    // character's index is used.
                    if (fontColorIndex == Word.WdColorIndex.wdNoHighlight)
                    {
                        fontColorIndex = paragraph.Range.Characters.Last.Font.ColorIndex;
                    }
                }
                else
                {
                    colorIndex = Word.WdColorIndex.wdNoHighlight;
                    fontColor = Word.WdColor.wdColorBlack;
                    fontColorIndex = Word.WdColorIndex.wdNoHighlight;
                }
            }
            catch (System.Exception)
            {
            }
        }

        internal void Restore(Word.Paragraph paragraph)
        {
            // A format that was never saved, or a null paragraph, leaves the paragraph untouched.
            if (Saved && paragraph != null)
            {
                try
                {
                    paragraph.LeftIndent = leftIndent;
                    paragraph.FirstLineIndent = firstLineIndent;
                    // Every character gets the single saved value, even where the captured
                    // paragraph's characters differed.
                    paragraph.Range.HighlightColorIndex = colorIndex;
                    paragraph.Range.Font.Color = fontColor;
                    paragraph.Range.Font.ColorIndex = fontColorIndex;
                    paragraph.Range.Font.Name = fontName;
                    paragraph.Range.Font.Size = fontSize;
                    paragraph.Range.Font.Bold = fontBold;
                    paragraph.Format.SpaceAfter = paragraphFormatSpaceAfter;
                    paragraph.Format.LineSpacingRule = paragraphFormatLineSpacingRule;

                }
                catch (System.Exception)
                {
                }
            }
        }
    }
}
