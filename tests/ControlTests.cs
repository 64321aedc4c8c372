/*
 * Tests the base Control behaviour through Sprites and a plain Control in the shared Host. It
 * checks that a press inside takes focus and a release inside raises a click, that a parent's move
 * shifts its children, which draw over it, and that a disabled parent hides itself and its
 * children and ignores clicks.
 */
using Microsoft.Xna.Framework;
using Xunit;

namespace XNA_GUI_Controls.Tests
{
    public class ControlTests
    {
        readonly Host host = Host.Game;

        [Fact]
        public void PressFocusesAndReleaseOverTheControlClicksOnce()
        {
            var white = host.Tiles(1, 1, 1, Color.White);
            var sprite = host.Show(new Sprite("sprite", new Rectangle(100, 100, 100, 50), white));
            int clicks = 0;
            sprite.OnClick += (s, e) => clicks++;

            host.MoveTo(150, 120);
            // The press frame inside sets Focused. The release frame inside, following a press
            // that started inside, raises OnClick once and leaves Focused set.
            host.Press();
            Assert.True(sprite.Focused);
            host.Frames(2);
            host.Release();
            Assert.Equal(1, clicks);
            Assert.True(sprite.Focused);

            // A release outside raises no click, because the pointer must also be inside when the
            // button is released.
            host.Press();
            host.MoveTo(400, 300);
            host.Release();
            Assert.Equal(1, clicks);

            // The pointer is still outside, so this press clears Focused.
            host.Press();
            Assert.False(sprite.Focused);
            host.Release();
        }

        [Fact]
        public void MovingAParentMovesItsChildrenDrawnOnTop()
        {
            // Two 1x1 tiles: the parent's Source picks the red one and the child's the blue one,
            // each stretched over its own area.
            var tiles = host.Tiles(2, 1, 1, Color.Red, Color.Blue);
            var parent = new Sprite("parent", new Rectangle(100, 100, 100, 100), tiles) { Source = new Rectangle(0, 0, 1, 1) };
            var child = new Sprite("child", new Rectangle(120, 120, 20, 20), tiles) { Source = new Rectangle(1, 0, 1, 1) };
            parent.AddChild(child);
            host.Show(parent);
            Assert.Equal(Color.Blue, host.Pixel(130, 130));

            // The move is (+200, -50), so the child goes from (120, 120) to (320, 70) and keeps
            // its size.
            parent.Position = new Rectangle(300, 50, 100, 100);
            host.Frames(1);
            Assert.Equal(new Rectangle(320, 70, 20, 20), child.Position);
            Assert.Equal(Color.Blue, host.Pixel(330, 80));
            Assert.Equal(Color.Red, host.Pixel(310, 60));
            // Black is the Host's clear colour, so nothing is left at the old position.
            Assert.Equal(Color.Black, host.Pixel(130, 130));
        }

        [Fact]
        public void ADisabledControlAndItsChildrenAreNotUpdatedDrawnOrClicked()
        {
            var white = host.Tiles(1, 1, 1, Color.White);
            var parent = new Control("parent", new Rectangle(100, 100, 100, 100));
            var child = new Sprite("child", new Rectangle(100, 100, 100, 100), white);
            parent.AddChild(child);
            int clicks = 0;
            parent.OnClick += (s, e) => clicks++;
            child.OnClick += (s, e) => clicks++;
            // The parent is disabled before Show, so even the first frames skip it and its child.
            parent.Enabled = false;
            host.Show(parent);

            host.Click(150, 150);
            Assert.Equal(0, clicks);
            Assert.False(child.Focused);
            Assert.Equal(Color.Black, host.Pixel(150, 150));

            parent.Enabled = true;
            host.Click(150, 150);
            // Parent and child both contain the point, so one click raises both handlers, giving
            // 2.
            Assert.Equal(2, clicks);
            Assert.Equal(Color.White, host.Pixel(150, 150));
        }
    }
}
