using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace XNA_GUI_Controls.Tests
{
    /// <summary>
    /// A MonoGame game on a thread of its own that hosts one control: each frame it updates the control,
    /// draws it into a render target and reads the pixels back, then waits for the test's next step.
    /// Input is real: xdotool moves the pointer and presses buttons and keys on the window.
    /// </summary>
    sealed class Host : Game
    {
        public static readonly Host Game = Start();

        public SpriteFont Font;
        Control control;
        SpriteBatch batch;
        RenderTarget2D target;
        readonly Color[] pixels = new Color[800 * 480];
        readonly BlockingCollection<(Action job, ManualResetEventSlim done)> jobs = new BlockingCollection<(Action, ManualResetEventSlim)>();
        ManualResetEventSlim frameDone = new ManualResetEventSlim();
        Exception error;

        Host()
        {
            new GraphicsDeviceManager(this);
            IsFixedTimeStep = false;
        }

        static Host Start()
        {
            Host host = null;
            var started = new ManualResetEventSlim();
            new Thread(() => { host = new Host(); host.frameDone = started; host.Run(); }) { IsBackground = true }.Start();
            started.Wait();
            return host;
        }

        protected override void LoadContent()
        {
            batch = new SpriteBatch(GraphicsDevice);
            target = new RenderTarget2D(GraphicsDevice, 800, 480);
            // A fixed-width font: every glyph a solid 8x16 block, space a blank one.
            var glyphs = new Texture2D(GraphicsDevice, 16, 16);
            var data = new Color[16 * 16];
            for (int i = 0; i < data.Length; i++)
                data[i] = i % 16 < 8 ? Color.White : Color.Transparent;
            glyphs.SetData(data);
            var bounds = new List<Rectangle>();
            var cropping = new List<Rectangle>();
            var chars = new List<char>();
            var kerning = new List<Vector3>();
            for (char c = ' '; c <= '~'; c++)
            {
                chars.Add(c);
                bounds.Add(new Rectangle(c == ' ' ? 8 : 0, 0, 8, 16));
                cropping.Add(new Rectangle(0, 0, 8, 16));
                kerning.Add(new Vector3(0, 8, 0));
            }
            Font = new SpriteFont(glyphs, bounds, cropping, chars, 16, 0, kerning, ' ');
        }

        protected override void Update(GameTime gameTime)
        {
            Guard(() => control?.Update(gameTime));
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.SetRenderTarget(target);
            GraphicsDevice.Clear(Color.Black);
            batch.Begin(samplerState: SamplerState.PointClamp);
            Guard(() => control?.Draw(batch));
            batch.End();
            GraphicsDevice.SetRenderTarget(null);
            target.GetData(pixels);
        }

        /// <summary>After each frame the game thread runs the test's jobs until it is asked for the next frame.</summary>
        protected override void EndDraw()
        {
            base.EndDraw();
            frameDone.Set();
            while (true)
            {
                var (job, done) = jobs.Take();
                if (job == null)
                {
                    frameDone = done;
                    return;
                }
                Guard(job);
                done.Set();
            }
        }

        void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { error = error ?? e; }
        }

        void Post(Action job)
        {
            var done = new ManualResetEventSlim();
            jobs.Add((job, done));
            done.Wait();
            if (error != null)
            {
                var e = error;
                error = null;
                throw new Exception("in the game thread", e);
            }
        }

        /// <summary>Runs work that needs the graphics device (textures) on the game thread.</summary>
        public T On<T>(Func<T> work)
        {
            T result = default;
            Post(() => result = work());
            return result;
        }

        public void Frames(int count = 1)
        {
            for (int i = 0; i < count; i++)
                Post(null);
        }

        /// <summary>Puts the pointer in the window's bottom right corner, hosts the control and runs two frames.</summary>
        public T Show<T>(T shown) where T : Control
        {
            MoveTo(799, 479);
            control = shown;
            Frames(2);
            return shown;
        }

        /// <summary>A texture of tiles in reading order, one plain colour each.</summary>
        public Texture2D Tiles(int across, int down, int tile, params Color[] colors)
        {
            return On(() =>
            {
                var texture = new Texture2D(GraphicsDevice, across * tile, down * tile);
                var data = new Color[texture.Width * texture.Height];
                for (int i = 0; i < data.Length; i++)
                {
                    int x = i % texture.Width / tile, y = i / texture.Width / tile;
                    data[i] = colors[(y * across + x) % colors.Length];
                }
                texture.SetData(data);
                return texture;
            });
        }

        public Color Pixel(int x, int y)
        {
            return pixels[y * 800 + x];
        }

        static string Xdo(params string[] args)
        {
            var start = new ProcessStartInfo("xdotool") { RedirectStandardOutput = true };
            foreach (string a in args)
                start.ArgumentList.Add(a);
            using (var p = Process.Start(start))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Thread.Sleep(20);
                return output;
            }
        }

        /// <summary>Moves the pointer by relative motion from where it is, as a real mouse does: SDL misses a jump.</summary>
        public void MoveTo(int x, int y)
        {
            Rectangle window = On(() => Window.ClientBounds);
            // getmouselocation --shell prints the lines X=..., Y=..., SCREEN=... and WINDOW=...
            string[] at = Xdo("getmouselocation", "--shell").Split('\n');
            int dx = window.X + x - int.Parse(at[0].Substring(2)), dy = window.Y + y - int.Parse(at[1].Substring(2));
            Xdo("mousemove_relative", "--", dx.ToString(), dy.ToString());
            Frames(1);
        }

        public void Press() { Xdo("mousedown", "1"); Frames(1); }

        public void Release() { Xdo("mouseup", "1"); Frames(1); }

        public void Click(int x, int y)
        {
            MoveTo(x, y);
            Press();
            Release();
        }

        /// <summary>Holds a key (an X keysym such as a, shift+a, KP_1, BackSpace or Return) for a frame.</summary>
        public void Key(string key)
        {
            Xdo("keydown", key);
            Frames(1);
            Xdo("keyup", key);
            Frames(1);
        }
    }
}
