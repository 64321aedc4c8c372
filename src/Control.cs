using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace XNA_GUI_Controls
{
    /// <summary>
    /// The base of every control: a named area with children, focus from the mouse and a click event.
    /// </summary>
    public class Control
    {
        /// <summary>
        /// The name to reference this <see cref="Control">Control</see> elsewhere.
        /// </summary>
        public string Name;

        private Rectangle position;

        /// <summary>
        /// The area of this <see cref="Control">Control</see> on screen; setting it moves every child by the same offset.
        /// </summary>
        public Rectangle Position
        {
            get { return position; }
            set
            {
                int dx = value.X - position.X;
                int dy = value.Y - position.Y;
                position = value;
                foreach (Control child in children)
                {
                    Rectangle p = child.Position;
                    child.Position = new Rectangle(p.X + dx, p.Y + dy, p.Width, p.Height);
                }
                if (PositionChanged != null)
                    PositionChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Fires after <see cref="Position">Position</see> is set.
        /// </summary>
        public event EventHandler<EventArgs> PositionChanged;

        /// <summary>
        /// Fires when the left mouse button is pressed and released over this <see cref="Control">Control</see>.
        /// </summary>
        public event EventHandler<EventArgs> OnClick;

        /// <summary>
        /// A control that is not Enabled is neither updated nor drawn, nor are its children.
        /// <para>Default: true</para>
        /// </summary>
        public bool Enabled = true;

        /// <summary>
        /// Set by the last left mouse press: true when it was inside <see cref="Position">Position</see>.
        /// </summary>
        public bool Focused;

        /// <summary>
        /// The colour this <see cref="Control">Control</see> is drawn in.
        /// <para>Default: White</para>
        /// </summary>
        public Color Color = Color.White;

        /// <summary>
        /// How far a transition has come, from 0 to 1; text colours are multiplied by it.
        /// <para>Default: 1</para>
        /// </summary>
        public float TransitionAmt = 1f;

        /// <summary>
        /// Whether this <see cref="Control">Control</see> is in a transition.
        /// </summary>
        public bool Transitioning;

        private List<Control> children = new List<Control>();
        private bool pressedOn;
        private ButtonState lastLeftButton = ButtonState.Released;

        /// <summary>
        /// Creates a <see cref="Control">Control</see> with the given name and <see cref="Position">Position</see>.
        /// </summary>
        public Control(string name, Rectangle position)
        {
            Name = name;
            this.position = position;
        }

        /// <summary>
        /// Adds a child that is updated and drawn after this <see cref="Control">Control</see>, in the order added.
        /// </summary>
        public void AddChild(Control child)
        {
            children.Add(child);
        }

        internal virtual void InvokeClick()
        {
            if (OnClick != null)
                OnClick(this, EventArgs.Empty);
        }

        /// <summary>
        /// Takes or drops focus when the left mouse button goes down, raises <see cref="OnClick">OnClick</see> when it is released, then updates the children.
        /// </summary>
        public virtual void Update(GameTime gameTime)
        {
            if (!Enabled) return;
            MouseState ms = Mouse.GetState();
            bool inside = Position.Contains(ms.X, ms.Y);
            if (ms.LeftButton == ButtonState.Pressed && lastLeftButton == ButtonState.Released)
            {
                Focused = inside;
                pressedOn = inside;
            }
            else if (ms.LeftButton == ButtonState.Released && lastLeftButton == ButtonState.Pressed)
            {
                if (Focused && pressedOn && inside)
                    InvokeClick();
                pressedOn = false;
            }
            lastLeftButton = ms.LeftButton;
            foreach (Control child in children)
                child.Update(gameTime);
        }

        /// <summary>
        /// Draws the children on top of this <see cref="Control">Control</see>.
        /// </summary>
        public virtual void Draw(SpriteBatch spriteBatch)
        {
            if (!Enabled) return;
            foreach (Control child in children)
                child.Draw(spriteBatch);
        }
    }
}
