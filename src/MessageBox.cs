using System;
using System.ComponentModel;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace XNA_GUI_Controls
{
    /// <summary>
    /// A <see cref="Control">Control</see> limited to a <see cref="FrameBox">FrameBox</see> and a <see cref="TextArea">TextArea</see>, designed to be similar to the
    /// prompts that appear in most other Games/Operating Systems.
    /// </summary>
    public class MessageBox : FrameBox
    {
        private EventHandler<EventArgs> OnCloseEvent;

        /// <summary>
        /// Fires when the user clicks the Close Button.
        /// </summary>
        public event EventHandler<EventArgs> OnClose
        {
            add { OnCloseEvent += value; }
            remove { OnCloseEvent -= value; }
        }
        private TextArea textArea;
        private TextArea titleText;

        /// <summary>
        /// Whether or not to display a titlebar.
        /// </summary>
        public bool TitleBar { get { return titleBar.Enabled; } set { titleBar.Enabled = value; } }

        /// <summary>
        /// A <see cref="FrameBox">FrameBox</see> acting as a titlebar for this <see cref="MessageBox">MessageBox</see>
        /// </summary>
        private FrameBox titleBar;

        /// <summary>
        /// The text that will be displayed in the titlebar
        /// </summary>
        public string TitleText { get { return titleText.Text; } set { titleText.Text = value; } }

        /// <summary>
        /// See <see cref="TextArea.Text">TextArea.Text</see>
        /// </summary>
        public string Text { get { return textArea.Text; } set { textArea.Text = value; } }

        /// <summary>
        /// Creates a MessageBox with the given dimensions, frame texture, and text.
        /// </summary>
        /// <param name="name">The name of this MessageBox to use elswhere.</param>
        /// <param name="position">The <see cref="Control.Position">Position</see> of this MessageBox.</param>
        /// <param name="frame">This MessageBox's <see cref="FrameBox.Collection">FrameBox.Collection</see>.</param>
        /// <param name="closeButton">This MessageBox's <see cref="TileCollection">TileCollection</see> to be used as the close button.</param>
        /// <param name="text">The text to display.</param>
        /// <param name="font">The <see cref="SpriteFont">SpriteFont</see> for the text to be drawn in.</param>
        public MessageBox(string name, Rectangle position, TileCollection frame, TileCollection closeButton,
            string text, SpriteFont font)
            : base(name, position, frame)
        {
            // The title bar sits 28 pixels above the box and is 32 pixels tall, so it overlaps the
            // box's top edge by 4 pixels.
            this.titleBar = new FrameBox(String.Format("{0}_titlebar", Name), new Rectangle(position.X, position.Y - 28, position.Width, 32), frame);
            this.AddChild(titleBar);
            // 28 pixels are left free on the right of the title text for the close button.
            titleText = new TextArea(String.Format("{0}_titlebar_textarea", Name), new Rectangle(titleBar.Position.X, titleBar.Position.Y, titleBar.Position.Width - 28, titleBar.Position.Height), "", font);
            this.titleBar.AddChild(titleText);
            // The close button is placed in absolute coordinates, 8 pixels in from the right of
            // the title bar and 22 pixels above the box top, so it lines up inside the title bar.
            Button titleCloseButton = new Button(String.Format("{0}_titlebar_closebutton", Name), new Rectangle(position.Right - 28, position.Y - 22, 20, 20), closeButton, null, null, Close);
            this.titleBar.AddChild(titleCloseButton);
            // A 10-pixel margin is kept on every side between the frame and the body text.
            textArea = new TextArea(String.Format("{0}_textarea", Name), new Rectangle(position.X + 10, position.Y + 10, position.Width - 20, position.Height - 20), text, font);
            this.AddChild(textArea);
            // The mouse is sampled now so the first Update does not compute a drag delta from a
            // zero-initialised state.
            this.oldMouseState = Mouse.GetState();
        }

        private void Close(Object sender, EventArgs args)
        {
            if (OnCloseEvent != null)
            {
                // Listeners receive HandledEventArgs, but Handled is never read here, so it has no
                // effect on this code.
                OnCloseEvent(this, new HandledEventArgs());
            }
        }

        private MouseState oldMouseState;

        /// <summary>
        /// Updates the MessageBox, draggable while the title text is focused and the left mouse button is held.
        /// </summary>
        /// <param name="gameTime"></param>
        public override void Update(GameTime gameTime)
        {
            if (!Enabled) return;
            var mouseState = Mouse.GetState();
            // Dragging moves the box by the mouse's movement since the previous frame. The
            // previous state is stored every frame, even when not dragging, so a drag never jumps
            // on its first frame.
            if (TitleBar && titleText.Focused)
            {
                if (mouseState.LeftButton == ButtonState.Pressed)
                {
                    Position = new Rectangle(Position.X + mouseState.X - oldMouseState.X, Position.Y + mouseState.Y - oldMouseState.Y,
                                Position.Width, Position.Height);
                }
            }
            this.oldMouseState = mouseState;
            base.Update(gameTime);
        }
    }
}
