/*
 * Draws a clickable, tile-textured button and optionally centres a caption on its rectangle. The
 * button has three tile images, and State picks which one is shown. The Text setter and the
 * PositionChanged handler both re-centre the caption. Update reads the mouse each frame and moves
 * State between 0, 1 and 2. Draw paints the tile for the current State, then draws the caption
 * tinted by TransitionAmt.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace XNA_GUI_Controls
{
    public class Button : Control
    {
        string _text;
        public string Text { get { return _text; } set { _text = value;
                if (Font != null && _text != null)
                {
                    Vector2 size = Font.MeasureString(_text);
                    // Centres the measured text on the rectangle; for a 100x40 area at (0,0) and
                    // text measuring 60x20, TextPos is (20,10).
                    TextPos = new Vector2(Position.Center.X - size.X/2f, Position.Center.Y - size.Y/2f);
                }
            } }
        public byte State;
        public Rectangle[] sourceRects;
        public TileCollection TileCol;
        public SpriteFont Font;
        public bool Disabled = false;

        void PosChanged(object sender, EventArgs e)
        {
            if (Font != null && _text != null)
            {
                Vector2 size = Font.MeasureString(_text);
                TextPos = new Vector2(Position.Center.X - size.X / 2f, Position.Center.Y - size.Y / 2f);
            }
        }
        /// <summary>
        /// State must stay below the array length of 3, or this getter throws
        /// IndexOutOfRangeException during Draw.
        /// </summary>
        public Rectangle Source { get { return sourceRects[State]; } }
        Vector2 TextPos = Vector2.Zero;
        public Color TextColor = Color.Black;
        public Button(string name, Rectangle dest, TileCollection tileCollection, string text, SpriteFont font, EventHandler<EventArgs> onClick = null) : base(name, dest)
        {
            // Font is assigned before Text so the Text setter can measure and place the caption
            // straight away.
            Font = font;
            Text = text;
            OnClick += onClick;
            TileCol = tileCollection;
            sourceRects = new Rectangle[3];
            // Takes three consecutive tile IDs from firstGID, wrapping back when the collection
            // runs out: with firstGID 5 and elementCount 2 the rectangles come from tiles 5, 6, 5.
            ushort tID = tileCollection.firstGID;
            for (int t = 0; t < 3; t++){     
                    sourceRects[t] = tileCollection.GetSourceRect(tID++);
                    if (tID >= tileCollection.firstGID + tileCollection.elementCount)
                        tID = tileCollection.firstGID;
              }
            PositionChanged += PosChanged;
        }
        internal override void InvokeClick()
        {
            if (!Disabled)
                base.InvokeClick();
        }
        public override void Update(GameTime gameTime)
        {
            if (Enabled && !Disabled)
            {
                MouseState ms = Mouse.GetState();
                if (Position.Contains(ms.X, ms.Y))
                {
                    if (Focused)
                    {
                        if (ms.LeftButton == ButtonState.Pressed)
                        {
                            State = 1;
                        }
                        else
                        {
                            // After a press (State 1), the release frame drops to 0, and the next
                            // frame with the pointer still inside moves to 2.
                            if (State == 1)
                                State = 0;
                            else 
                                State = 2;
                        }
                    }
                    else
                    {
                        State = 2;
                    }
                }
                else
                {
                    if (State != 0)
                        State = 0;
                }
            }
            base.Update(gameTime);
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            if (!Enabled)
                return;
            Color c = Color;
            if (Disabled)
                c = Color.Gray * TransitionAmt;
            spriteBatch.Draw(TileCol.texture, Position, Source, c);
            if (_text != null && Font != null)
            {
                Color textColor = TextColor * TransitionAmt;
                spriteBatch.DrawString(Font, _text, TextPos, textColor);
            }
            base.Draw(spriteBatch);
        }
    }
}
