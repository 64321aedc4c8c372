/*
 * Builds a demo window whose controls are wired to each other through their events. LoadContent
 * makes coloured placeholder textures and puts a framed picture, a button with a click counter, a
 * toggle, an input box and a message box under one root Control. Update and Draw each call the
 * root once, and the root passes the call to its children in the order they were added, so
 * controls added later draw on top. The handlers capture the local controls and the clicks field:
 * the button changes the count text, the toggle disables the button, Enter copies the typed text
 * into the message box, and closing that box hides it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace XNA_GUI_Controls.Example
{
    /// <summary>
    /// One window with one of each control, joined the way a game joins them. Each event writes a line to
    /// standard output. The tile atlases are plain coloured placeholders made at start-up.
    /// </summary>
    public class ExampleGame : Game
    {
        SpriteBatch spriteBatch;
        Control root;
        int clicks;

        public ExampleGame()
        {
            // The constructor hooks the manager into this game, so nothing needs to keep a
            // reference to it.
            new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            IsMouseVisible = true;
        }

        public static void Main()
        {
            using (var game = new ExampleGame())
                game.Run();
        }

        /// <summary>A placeholder atlas: tiles in reading order, one plain colour each.</summary>
        Texture2D Tiles(int across, int down, int tile, params Color[] colors)
        {
            // The texture is across by down tiles, each tile pixels square; colors needs at least
            // across * down entries, or the index below runs past its end.
            var texture = new Texture2D(GraphicsDevice, across * tile, down * tile);
            var data = new Color[texture.Width * texture.Height];
            // Pixel i lies in tile row i / Width / tile and tile column i % Width / tile, and its
            // colour is colors[row * across + column]; for the 24-pixel-wide frame, pixel 200 is
            // at x 8, y 8, so it is tile (1, 1), index 4, the centre colour.
            for (int i = 0; i < data.Length; i++)
                data[i] = colors[i / texture.Width / tile * across + i % texture.Width / tile];
            texture.SetData(data);
            return texture;
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            SpriteFont font = Content.Load<SpriteFont>("Font");
            Color corner = Color.SaddleBrown, edge = Color.Peru, centre = Color.Wheat;
            // Nine 8-pixel tiles in reading order: corners, edges and the centre. The same
            // collection is used again for the message box.
            var frame = new TileCollection(Tiles(3, 3, 8, corner, edge, corner, edge, centre, edge, corner, edge, corner), 8, 8, 0);
            // The root is a plain Control the size of the viewport; it draws nothing itself and
            // only passes Update and Draw on to its children.
            root = new Control("root", GraphicsDevice.Viewport.Bounds);

            var panel = new FrameBox("panel", new Rectangle(20, 20, 200, 200), frame);
            // The picture is a child of the panel, so moving the panel moves it, and because
            // children draw after their parent it appears over the frame.
            panel.AddChild(new Sprite("picture", new Rectangle(60, 60, 120, 120), Tiles(2, 2, 1, Color.Red, Color.Green, Color.Blue, Color.Yellow)));
            root.AddChild(panel);

            // The count text is created before the button so the click handler below can capture
            // it.
            var count = new TextArea("count", new Rectangle(260, 70, 200, 30), "clicks: 0", font);
            var button = new Button("button", new Rectangle(260, 20, 200, 40),
                new TileCollection(Tiles(3, 1, 16, Color.LightGray, Color.DimGray, Color.White), 16, 16, 0), "Click me", font);
            // clicks is a field rather than a local, so the total persists from one click to the
            // next.
            button.OnClick += (s, e) =>
            {
                clicks++;
                count.Text = "clicks: " + clicks;
                Console.WriteLine("click " + clicks);
            };
            root.AddChild(button);
            root.AddChild(count);

            var toggle = new ToggleButton("toggle", new Rectangle(260, 110, 200, 40),
                new TileCollection(Tiles(4, 1, 16, Color.LightGray, Color.LightGreen, Color.White, Color.PaleGreen), 16, 16, 0), "Disable button", font);
            // The handler reads toggle.State when OnClick fires, so it sees the state after the
            // flip.
            toggle.OnClick += (s, e) =>
            {
                // 1 and 3 are the on states, with and without hover.
                button.Disabled = toggle.State % 2 == 1;
                Console.WriteLine(button.Disabled ? "toggle on" : "toggle off");
            };
            root.AddChild(toggle);

            var input = new InputBox("input", new Rectangle(260, 170, 240, 40), Tiles(1, 1, 1, Color.White), "", font);
            var message = new MessageBox("message", new Rectangle(300, 280, 320, 140), frame,
                new TileCollection(Tiles(3, 1, 20, Color.Firebrick, Color.DarkRed, Color.OrangeRed), 20, 20, 0),
                "Type in the box above and press Enter.", font);
            message.TitleText = "Message";
            message.OnClose += (s, e) =>
            {
                // A disabled Control skips both Update and Draw, children included, so the box
                // disappears and stops reacting until Enter enables it again.
                message.Enabled = false;
                Console.WriteLine("close");
            };
            input.OnEnter += (s, e) =>
            {
                // The message text is replaced every time, and the box is shown again whether or
                // not it had been closed.
                message.Text = input.Text;
                message.Enabled = true;
                Console.WriteLine("enter: " + input.Text);
            };
            root.AddChild(input);
            // The message box is added last, so it draws over everything else.
            root.AddChild(message);
        }

        protected override void Update(GameTime gameTime)
        {
            // Only the root is updated; each enabled control polls the mouse itself and then
            // updates its children.
            root.Update(gameTime);
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.CornflowerBlue);
            // Point sampling keeps the placeholder tiles from bleeding into each other.
            spriteBatch.Begin(samplerState: SamplerState.PointClamp);
            // Every control draws into this one batch, so they all share the point-clamp sampler
            // and only the order in which they were added decides what overlaps.
            root.Draw(spriteBatch);
            spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
