// Stand-in for NGUI's UILabel and UIFont: only what Orig_TypeWriterEffect and
// Orig_TypeWriterEffectSpeech call. Nothing is drawn; the label keeps its text. Sizes follow old
// NGUI: the label's scale is its glyph size in pixels, and WrapText takes the width and height in
// glyph sizes.
using System.Text;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = string.Empty;
    public bool supportEncoding = true;
    public UIFont.SymbolStyle symbolStyle = UIFont.SymbolStyle.None;
    public UIFont font = new UIFont();
    // In pixels; 0 means no limit.
    public int lineWidth;
    public int lineHeight;
    public int maxLineCount;

    public Transform cachedTransform
    {
        get { return transform; }
    }
}

public class UIFont
{
    public enum SymbolStyle
    {
        None,
    }

    // Breaks the text into lines no wider than width, and keeps no more lines than fit in height
    // and in lines (0 for either means no limit). A full-width glyph is one glyph size wide, any
    // other half that. False when the text had to be cut.
    public bool WrapText(string text, out string finalText, float width, float height, int lines, bool encoding, SymbolStyle symbolStyle)
    {
        int maxLines = lines > 0 ? lines : int.MaxValue;
        if (height >= 1f && height < maxLines)
            maxLines = (int)height;
        StringBuilder wrapped = new StringBuilder();
        int lineCount = 1;
        float used = 0f;
        foreach (char c in text)
        {
            float glyph = c >= '\u2e80' ? 1f : 0.5f;
            bool breaks = c == '\n' || (width > 0f && used > 0f && used + glyph > width);
            if (breaks)
            {
                if (lineCount == maxLines)
                {
                    finalText = wrapped.ToString();
                    return false;
                }
                wrapped.Append('\n');
                lineCount++;
                used = 0f;
                if (c == '\n' || c == ' ')
                    continue;
            }
            wrapped.Append(c);
            used += glyph;
        }
        finalText = wrapped.ToString();
        return true;
    }
}
