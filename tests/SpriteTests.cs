/*
 * Checks that a Sprite stretches its whole 2x2 texture over its 100x100 area, one colour per
 * quarter, and draws nothing outside it.
 */
using Microsoft.Xna.Framework;
using Xunit;

namespace XNA_GUI_Controls.Tests
{
    public class SpriteTests
    {
        [Fact]
        public void DrawsTheWholeTextureOrOnlyItsSourceStretchedToItsPosition()
        {
            var host = Host.Game;
            var sprite = host.Show(new Sprite("sprite", new Rectangle(100, 100, 100, 100),
                host.Tiles(2, 2, 1, Color.Red, Color.Lime, Color.Blue, Color.Yellow)));
            Assert.Equal(Color.Red, host.Pixel(101, 101));
            Assert.Equal(Color.Lime, host.Pixel(198, 101));
            Assert.Equal(Color.Blue, host.Pixel(101, 198));
            Assert.Equal(Color.Yellow, host.Pixel(198, 198));
            Assert.Equal(Color.Black, host.Pixel(99, 150));

            // Source (1, 1, 1, 1) picks the yellow texel alone, which then fills the whole area.
            sprite.Source = new Rectangle(1, 1, 1, 1);
            host.Frames(1);
            Assert.Equal(Color.Yellow, host.Pixel(101, 101));
            Assert.Equal(Color.Yellow, host.Pixel(198, 198));
        }
    }
}
