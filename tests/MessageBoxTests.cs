/*
 * Tests a message box hosted in the shared game window, counting its close events in a field. Show
 * builds each box from a 3x3 frame tile set and a three-tile close button, hosts it and runs its
 * first frames. One test reads text pixels, drags the title by (50, 50) in two moves and clicks
 * the close button. The other hides the title bar and expects nothing of it drawn or clicked.
 */
using Microsoft.Xna.Framework;
using Xunit;

namespace XNA_GUI_Controls.Tests
{
    public class MessageBoxTests
    {
        readonly Host host = Host.Game;
        /// <summary>
        /// xUnit makes a new instance for each test, so each test starts from zero closes.
        /// </summary>
        int closes;

        /// <summary>A box at (200, 150, 300, 120): its title bar spans y 122 to 153, its close button (472, 128, 20, 20).</summary>
        MessageBox Show()
        {
            // These are 8-pixel tiles, all gray but the centre, so the box is a gray border around
            // a white body.
            var frame = new TileCollection(host.Tiles(3, 3, 8, Color.Gray, Color.Gray, Color.Gray, Color.Gray, Color.White, Color.Gray, Color.Gray, Color.Gray, Color.Gray), 8, 8, 0);
            var close = new TileCollection(host.Tiles(3, 1, 20, Color.Red, Color.Lime, Color.Blue), 20, 20, 0);
            var box = new MessageBox("message", new Rectangle(200, 150, 300, 120), frame, close, "Hi", host.Font) { TitleText = "T" };
            box.OnClose += (s, e) => closes++;
            return host.Show(box);
        }

        [Fact]
        public void ShowsItsTextAndTitleMovesWholeAndItsCloseButtonCloses()
        {
            var box = Show();
            // "Hi" is centred in the body at (350, 210), "T" in the title text at (336, 138).
            Assert.Equal(Color.Black, host.Pixel(342, 202));
            // "Hi" is two 8-pixel glyphs, 16 wide, so centred on 350 it spans x 342 to 357, and
            // 341 is still body.
            Assert.Equal(Color.White, host.Pixel(341, 202));
            Assert.Equal(Color.Black, host.Pixel(332, 130));
            Assert.Equal(Color.Red, host.Pixel(480, 137));

            // A drag of the title text by (50, 50) moves the box with its title bar, text and close button.
            host.MoveTo(300, 138);
            host.Press();
            host.MoveTo(325, 163);
            host.MoveTo(350, 188);
            host.Release();
            // The position moves by the drag's offset, (50, 50), and keeps its size.
            Assert.Equal(new Rectangle(250, 200, 300, 120), box.Position);
            Assert.Equal(Color.White, host.Pixel(260, 300));
            Assert.Equal(Color.Black, host.Pixel(392, 252));
            Assert.Equal(Color.White, host.Pixel(391, 252));
            Assert.Equal(Color.Black, host.Pixel(382, 180));
            Assert.Equal(Color.Gray, host.Pixel(250, 172));
            Assert.Equal(Color.Red, host.Pixel(530, 187));

            host.Click(530, 187);
            Assert.Equal(1, closes);
        }

        [Fact]
        public void WithoutTitleBarNothingOfItIsDrawnOrClicked()
        {
            var box = Show();
            // The game thread waits between frames, so the change shows from the next frame.
            box.TitleBar = false;
            host.Frames(1);
            Assert.Equal(Color.Black, host.Pixel(200, 122));
            Assert.Equal(Color.Black, host.Pixel(332, 130));
            Assert.Equal(Color.Black, host.Pixel(480, 137));
            host.Click(480, 137);
            Assert.Equal(0, closes);

            box.TitleBar = true;
            host.Frames(1);
            Assert.Equal(Color.Gray, host.Pixel(200, 122));
            Assert.Equal(Color.Black, host.Pixel(332, 130));
            Assert.Equal(Color.Blue, host.Pixel(480, 137)); // the pointer is still over the close button
            host.Click(480, 137);
            Assert.Equal(1, closes);
        }
    }
}
