/*
 * Word-wraps a string to the width of the control's rectangle and draws it as lines stacked around
 * the rectangle's vertical centre, each line placed left, right or centred by Alignment. Setting
 * Text, Font or Alignment, or moving the control, reruns ProcessString, which rebuilds both the
 * line list and the matching TextPos array that Draw walks in parallel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace XNA_GUI_Controls
{
    public class TextArea : Control
    {
        List<string> Lines;
        Vector2[] TextPos;
        SpriteFont font;
        private string _text;
        private TextAlignment align;
        public TextAlignment Alignment { get { return align; } set { align = value; ProcessString();}}
        public string Text { get { return _text; } set { _text = value; ProcessString(); } }
        public SpriteFont Font { get { return font; } set { font = value; ProcessString(); } }
        public TextArea(string name, Rectangle dest, string text, SpriteFont font) : base(name, dest)
        {
            Color = Color.Black;
            // Writes the field rather than Font so ProcessString runs once, from the Text setter
            // below.
            this.font = font;
            Text = text;
            PositionChanged += OnPosChange;
        }
        void ProcessString()
        {
            if (Font != null && _text != null)
            {
                Lines = new List<string>();
                // Splitting on single spaces leaves empty entries for repeated spaces, and an
                // empty string yields one empty line.
                string[] split = _text.Split(' ');
                Vector2 spaceSize = Font.MeasureString(" ");
                float xCoord = 0;
                int start = 0;
                for (int s = 0; s < split.Length; s++)
                {
                    Vector2 size = Font.MeasureString(split[s]);
                    xCoord += size.X;
                    // Only the first word of the whole text has no leading space; after a wrap
                    // xCoord restarts at the new word's width alone.
                    if (s != 0)
                        xCoord += spaceSize.X;
                    if (xCoord > Position.Width && s != start)
                    {
                        // Closes the current line just before the word that overflowed. A first
                        // word wider than the area has no line before it to close.
                        Lines.Add(string.Join(" ", split, start, s - start));
                        start = s;
                        xCoord = size.X;
                    }
                    if (s == split.Length - 1)
                    {
                        Lines.Add(string.Join(" ", split, start, split.Length - start));
                    }
                }
                TextPos = new Vector2[Lines.Count];
                int totalHeight = font.LineSpacing * Lines.Count;
                // Integer maths centres the block: with centre Y 100, LineSpacing 20 and three
                // lines, totalHeight is 60, yStart is 70, and the lines sit at 70, 90 and 110.
                int yStart = Position.Center.Y - totalHeight / 2;
                for (int l = 0; l < TextPos.Length; l++)
                {
                    Vector2 size = Font.MeasureString(Lines[l]);
                    float x = Position.Center.X - size.X / 2f;
                    if (align == TextAlignment.Left)
                        x = Position.X;
                    else if (align == TextAlignment.Right)
                        x = Position.Right - size.X;
                    TextPos[l] = new Vector2(x, yStart + font.LineSpacing * l);
                }
            }
        }
        void OnPosChange(object sender, EventArgs e)
        {
            if (Font != null && _text != null)
                ProcessString();
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            if (!Enabled)
                return;
            // Lines and TextPos stay null until ProcessString has run with both a font and text,
            // so this check guards the loop.
            if (_text != null && Font != null)
            {
                for (int l = 0; l < TextPos.Length; l++)
                {
                    spriteBatch.DrawString(Font, Lines[l], TextPos[l], Color);
                }
            }
            base.Draw(spriteBatch);
        }
    }
}
