/*
 * Draws a two-way toggle that flips between its two values each time the left mouse button goes
 * down over it while it has focus, using four tile rectangles selected by State. States 0 and 1
 * are the settled values, and 2 and 3 are their variants shown while the pointer is over the
 * control, so Update moves within a pair by adding or removing 2 as the pointer enters or leaves.
 * The caption is centred on the rectangle by the Text setter and by the PositionChanged handler,
 * and Draw paints the current tile and then the caption.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;

namespace XNA_GUI_Controls
{
    public class ToggleButton : Control
    {
        string _text;
        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                if (Font != null && _text != null)
                {
                    Vector2 size = Font.MeasureString(_text);
                    TextPos = new Vector2(Position.Center.X - size.X / 2f, Position.Center.Y - size.Y / 2f);
                }
            }
        }
        /// <summary>
        /// Latch set on the first pressed frame and cleared on release, so holding the button down
        /// flips State only once instead of every frame.
        /// </summary>
        bool changed;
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
        /// State must stay below 4, or this getter throws during Draw.
        /// </summary>
        public Rectangle Source { get { return sourceRects[State]; } }
        Vector2 TextPos = Vector2.Zero;
        public Color TextColor = Color.Black;
        /// <summary>
        /// Toggle image must have four states, on off states, means and off highlight states.
        /// </summary>
        public ToggleButton(string name, Rectangle position, TileCollection tileCollection, string text, SpriteFont font, EventHandler<EventArgs> onClick = null) : base(name, position)
        {
            Font = font;
            Text = text;
            TileCol = tileCollection;
            sourceRects = new Rectangle[4];
            // Same wrapping walk as the three-image button but over four tile IDs; with firstGID
            // 10 and elementCount 3 the rectangles come from tiles 10, 11, 12, 10.
            ushort tID = tileCollection.firstGID;
            for (int t = 0; t < 4; t++)
            {
                sourceRects[t] = tileCollection.GetSourceRect(tID++);
                if (tID >= tileCollection.firstGID + tileCollection.elementCount)
                    tID = tileCollection.firstGID;
            }
            OnClick += onClick;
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
                            if (!changed)
                            {
                                changed = true;
                                // A press flips the pair: 1 or its highlighted 3 goes to 0, and 0
                                // or 2 goes to 1; for example, State 2 pressed becomes 1, then a
                                // release inside makes it 3.
                                if (State == 0x1 || State == 0x3)
                                    State = 0;
                                else
                                    State = 0x1;
                            }
                        }
                        else
                        {
                            changed = false;
                            if (State == 0)
                                State = 0x2;
                            else if (State == 1)
                                State = 0x3;
                        }

                    }
                    else
                    {
                        if (State == 0x0)
                            State = 0x2;
                        else if (State == 0x1)
                            State = 0x3;
                    }
                }
                else
                {
                    // Leaving drops the highlight but keeps the toggled value, so 3 returns to 1
                    // and 2 returns to 0.
                    if (State == 0x3)
                        State = 0x1;
                    else if (State == 0x2)
                        State = 0x0;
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
