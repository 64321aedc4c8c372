using System;
using System.ComponentModel;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Linq;

namespace XNA_GUI_Controls
{
    /// <summary>
    /// A single line space where users can type text to be displayed.
    /// </summary>
    public class InputBox : Control
    {
        /// <summary>
        /// The text that is displayed on this <see cref="InputBox">InputBox</see>
        /// </summary>
        public string Text
        {
            get { return _text; }
            // Text is recentred on every assignment. The cursor is drawn at the right end of the
            // centred text.
            set
            {
                _text = value;
                if (Font != null)
                {
                    Vector2 size = Font.MeasureString(_text);
                    // An empty string measures zero, so the height of "|" is used instead, keeping
                    // the cursor vertically centred on an empty box.
                    if (size == Vector2.Zero)
                    {
                        size.Y = Font.MeasureString("|").Y;
                    }
                    TextPos = new Vector2(Position.Center.X - size.X / 2, Position.Center.Y - size.Y / 2);
                    CursorPos = new Vector2(Position.Center.X + size.X / 2, Position.Center.Y - size.Y / 2);
                }
            }
        }

        /// <summary>
        /// Recalculate TextPos and CursorPos anytime Position changes.
        /// </summary>
        private void PosChanged(Object sender, EventArgs e)
        {
            if (Font != null)
            {
                Vector2 size = Font.MeasureString(_text);
                if (size == Vector2.Zero)
                {
                    size.Y = Font.MeasureString("|").Y;
                }
                TextPos = new Vector2(Position.Center.X - size.X / 2, Position.Center.Y - size.Y / 2);
                CursorPos = new Vector2(Position.Center.X + size.X / 2, Position.Center.Y - size.Y / 2);
            }
        }

        private EventHandler<EventArgs> OnTypeEvent;
        private EventHandler<EventArgs> OnEnterEvent;

        /// <summary>
        /// Fires when the text inside the <see cref="InputBox">InputBox</see> is changed.
        /// <para>Cancelable: Yes</para>
        /// </summary>
        public event EventHandler<EventArgs> OnType
        {
            add { OnTypeEvent += value; }
            remove { OnTypeEvent -= value; }
        }
        /// <summary>
        /// Fires when the user presses Enter inside an <see cref="InputBox">InputBox</see>.
        /// <para>Cancelable: No</para>
        /// </summary>
        public event EventHandler<EventArgs> OnEnter
        {
            add { OnEnterEvent += value; }
            remove { OnEnterEvent -= value; }
        }
        private string _text;

        private Vector2 TextPos = Vector2.Zero;
        private Vector2 CursorPos = Vector2.Zero;
        public SpriteFont Font;
        public Texture2D Texture;
        /// <summary>
        /// This <see cref="InputBox">InputBox's</see> color
        /// <para>Default: Black</para>
        /// </summary>
        public Color TextColor = Color.Black;
        private Keys[] pressedKeys = new Keys[0]; //Keep track of the last frame's pressed keys
        /// <summary>
        /// Whether or not to include numbers in the user's input.
        /// <para>Default: true</para>
        /// </summary>
        public bool AcceptNumbers = true;
        /// <summary>
        /// Whether or not to include letters in the user's input.
        /// <para>Default: true</para>
        /// </summary>
        public bool AcceptLetters = true;
        /// <summary>
        /// Whether or not to accept lower-case letters in user input
        /// <para>Default: true</para>
        /// </summary>
        public bool AcceptLowerCase = true;
        private int CursorTime = 0; //Counter to determine whether or not to show the cursor again
        private bool Cursor = false; //Used to show/hide cursor flicker
        /// <summary>
        /// The maxmimum characters that can be entered, use '0' for no maximum.
        /// <para>Default: 0</para>
        /// </summary>
        public int MaxLen = 0;
        private bool IsShiftDown = true;
        private DateTime SinceLastDelete = DateTime.Now;

        /// <summary>
        /// Creates an <see cref="InputBox">InputBox</see> that will be able to take user input.
        /// </summary>
        /// <param name="name">The name to reference this <see cref="InputBox">InputBox</see> elsewhere.</param>
        /// <param name="dest">The <see cref="InputBox">InputBox's</see> <see cref="Control.Position">Position</see></param>
        /// <param name="texture">The <see cref="InputBox">InputBox's</see> <see cref="Texture">Texture</see></param>
        /// <param name="text">The <see cref="InputBox">InputBox's</see> default <see cref="Text">Text</see></param>
        /// <param name="font">The <see cref="SpriteFont">SpriteFont</see> the text will be drawn in</param>
        /// <param name="maxLenght">The <see cref="InputBox.MaxLen">MaxLen</see></param>
        public InputBox(String name, Rectangle dest, Texture2D texture, String text, SpriteFont font, int maxLenght = 0)
            : base(name, dest)
        {
            this.Font = font;
            // Null becomes empty so that Text.Length and MeasureString work in Update and Draw.
            this.Text = text == null ? "" : text;
            this.Texture = texture;
            this.MaxLen = maxLenght;
            // The handler is subscribed after the first layout, so until the first position change
            // the layout comes from the Text setter above.
            this.PositionChanged += PosChanged;
        }

        /// <summary>
        /// Updates the <see cref="InputBox">InputBox</see> as well as it's children, handles user input if this <see cref="InputBox">InputBox</see> is <see cref="Control.Focused">Focused</see>
        /// </summary>
        /// <param name="gameTime"></param>
        public override void Update(GameTime gameTime)
        {
            if (!Enabled) return; //Hidden controls do not update.
            #region Focused stuff

            if (this.Focused)
            {
                #region User input

                var keyboardState = Keyboard.GetState();
                // Enter takes priority over every other key pressed that frame: it drops focus
                // before any typing is processed.
                if (keyboardState.IsKeyDown(Keys.Enter))
                {
                    Focused = false;
                    if (OnEnterEvent != null)
                        OnEnterEvent(this, EventArgs.Empty);
                }
                else
                {
                    if (keyboardState.IsKeyDown(Keys.Back))//Delete a character
                    {
                        if (Text.Length != 0)
                        {
                            TimeSpan sinceDelete = DateTime.Now - SinceLastDelete;//Problem: Trying to delete to fast starts deleting the entire string
                            // Backspace is held-key based rather than edge based, so it is
                            // rate-limited to one character per 100 ms.
                            if (sinceDelete.TotalMilliseconds > 100)
                            {
                                char[] shortenedString = new char[Text.Length - 1];//Next few For's are used to shorten the given char[]
                                for (int i = 0; i < Text.Length - 1; i++)
                                {
                                    shortenedString[i] = Text[i];
                                }
                                Text = new String(shortenedString);
                                SinceLastDelete = DateTime.Now;
                            }
                        }
                    }
                    else if (MaxLen == 0 || Text.Length < MaxLen)
                    {
                        #region Shift key adapt
                        // When lower case is not accepted, shift is treated as always held, so
                        // letters always stay upper case.
                        if (this.AcceptLowerCase && keyboardState.IsKeyUp(Keys.LeftShift) && keyboardState.IsKeyUp(Keys.RightShift))
                        {
                            IsShiftDown = false;
                        }
                        else
                        {
                            IsShiftDown = true;
                        }
                        #region New key stuff
                        // Only keys that went down this frame are typed, so a held key is not
                        // repeated. Several new keys in the same frame are appended in the order
                        // the keyboard state lists them, until MaxLen is reached.
                        var newKeys = keyboardState.GetPressedKeys().Except(pressedKeys).ToArray(); //Checks to see if any keys have been pressed that weren't pressed last frame.
                        for (int i = 0; i < newKeys.Length; i++)
                        {
                            char addKey;
                            if (IsValid(newKeys[i], out addKey) && (MaxLen == 0 || Text.Length < MaxLen))
                            {
                                var tempText = Text;
                                Text += addKey;
                                // Each character raises OnType on its own; a handler that sets
                                // Handled rolls back only that one character.
                                if (OnTypeEvent != null)
                                {
                                    var eventArgs = new HandledEventArgs();
                                    OnTypeEvent(this, eventArgs);
                                    if (eventArgs.Handled)
                                    {
                                        Text = tempText;
                                    }
                                }
                            }
                        }
                        #endregion
                        #endregion
                    }
                }
                CursorTime += gameTime.ElapsedGameTime.Milliseconds;
                if (CursorTime > 200) //When time is more than 200 ms (5 times per second) flick cursor
                {
                    // The overshoot past 200 ms is carried into the next period so the blink rate
                    // does not drift.
                    CursorTime -= 200; //Game will usually miss 200 exactly, so the rest will carry over
                    Cursor = !Cursor;
                }
                // pressedKeys is refreshed only while focused, so keys still held when focus
                // returns count as new.
                pressedKeys = keyboardState.GetPressedKeys();
                #endregion
            }
            #endregion

            #region Focuser
            var mouseState = Mouse.GetState();
            // Any left click inside the box gives it focus, and a click outside takes focus away.
            // This runs after input handling, so a click takes effect on the next frame.
            if (mouseState.LeftButton == ButtonState.Pressed)
            {
                if (Position.Contains(mouseState.X, mouseState.Y))
                {
                    Focused = true;
                }
                else if (Focused)
                {
                    Focused = false;
                }
            }
            #endregion

            base.Update(gameTime);
        }

        /// <summary>
        /// Checks to see if a <see cref="Keys">Key</see> is approved to be typed.
        /// </summary>
        /// <param name="k">The <see cref="Keys">Key</see> to check.</param>
        /// <param name="c">A <see cref="char">char</see> to use instead if the <see cref="Keys">Key</see> provided has two possible outcomes, this is set when the method returns true.</param>
        /// <returns>True if the <see cref="Keys">Key</see> is approved, false if not</returns>
        private bool IsValid(Keys k, out char c)
        {
            // Space is accepted even when both letters and numbers are disabled.
            if (k == Keys.Space)
            {
                c = ' ';
                return true;
            }

            if (this.AcceptLetters)
            {
                // Only Keys members whose name is a single character succeed here, which in
                // practice means the letter keys A-Z. Digit keys have names like "D1" and fall
                // through to the numeric checks below.
                String keyString = k.ToString();
                if (Char.TryParse(keyString, out c))
                {
                    if (!IsShiftDown)
                    {
                        c = Char.ToLower(c);
                    }
                    return true;
                }
            }
            if (this.AcceptNumbers)
            {
                #region alphanum0
                if (k == Keys.D0 || k == Keys.NumPad0)
                {
                    c = '0';
                    return true;
                }
                if (k == Keys.D1 || k == Keys.NumPad1)
                {
                    c = '1';
                    return true;
                }
                if (k == Keys.D2 || k == Keys.NumPad2)
                {
                    c = '2';
                    return true;
                }
                if (k == Keys.D3 || k == Keys.NumPad3)
                {
                    c = '3';
                    return true;
                }
                if (k == Keys.D4 || k == Keys.NumPad4)
                {
                    c = '4';
                    return true;
                }
                if (k == Keys.D5 || k == Keys.NumPad5)
                {
                    c = '5';
                    return true;
                }
                if (k == Keys.D6 || k == Keys.NumPad6)
                {
                    c = '6';
                    return true;
                }
                if (k == Keys.D7 || k == Keys.NumPad7)
                {
                    c = '7';
                    return true;
                }
                if (k == Keys.D8 || k == Keys.NumPad8)
                {
                    c = '8';
                    return true;
                }
                if (k == Keys.D9 || k == Keys.NumPad9)
                {
                    c = '9';
                    return true;
                }
                #endregion
            }
            // The out parameter must be assigned; its value is meaningless when false is returned.
            c = ' ';
            return false;
        }

        /// <summary>
        /// Draws the <see cref="InputBox">InputBox</see> along with any of it's children.
        /// </summary>
        /// <param name="spriteBatch">The <see cref="SpriteBatch">SpriteBatch</see> to use with <see cref="SpriteBlendMode.AlphaBlend">SpriteBlendMode.AlphaBlend</see> and
        /// <see cref="SpriteSortMode.BackToFront">SpriteSortMode.BackToFront</see></param>
        public override void Draw(SpriteBatch spriteBatch)
        {
            if (!Enabled) return;
            #region Texture

            if (Texture != null)
            {
                spriteBatch.Draw(this.Texture, Position, Color);
            }
            #endregion
            Color textColor = this.TextColor;
            if (Transitioning)
            {
                // During a transition the text colour is scaled by TransitionAmt so the text fades
                // along with the control.
                textColor *= TransitionAmt;
            }
            spriteBatch.DrawString(Font, this._text, TextPos, textColor); //Draw text
            if (Focused)
            {
                if (Cursor) //Cursor can be toggled off
                {
                    spriteBatch.DrawString(Font, "|", CursorPos, textColor);
                }
            }
            base.Draw(spriteBatch);
        }
    }
}
