/*
 * Drives an InputBox with real key presses through the Host. It covers shift, keypad and space
 * keys, backspace, and Enter; limits set by MaxLen and the Accept flags; a handler marking a
 * character handled so it is taken back; and losing focus through Enter or a click elsewhere.
 * Every test starts from a box focused by a click.
 */
using System.ComponentModel;
using Microsoft.Xna.Framework;
using Xunit;

namespace XNA_GUI_Controls.Tests
{
    public class InputBoxTests
    {
        readonly Host host = Host.Game;

        InputBox Focused()
        {
            // A 300x40 box at (100, 100) with no texture and empty text; the click at (150, 120)
            // falls inside it.
            var box = host.Show(new InputBox("input", new Rectangle(100, 100, 300, 40), null, "", host.Font));
            host.Click(150, 120);
            Assert.True(box.Focused);
            return box;
        }

        void Type(params string[] keys)
        {
            foreach (string key in keys)
                host.Key(key);
        }

        [Fact]
        public void TypesDeletesAndEntersWhileFocused()
        {
            var box = Focused();
            int enters = 0;
            box.OnEnter += (s, e) => enters++;

            box.TextColor = Color.White;
            Type("shift+a", "b", "1", "KP_2", "space", "c");
            Assert.Equal("Ab12 c", box.Text);
            // Six 8-pixel glyphs centred at (250, 120).
            Assert.Equal(Color.White, host.Pixel(226, 112));
            Assert.Equal(Color.Black, host.Pixel(225, 112));
            Type("BackSpace");
            Assert.Equal("Ab12 ", box.Text);
            // Return raises OnEnter and drops focus, so the next key adds nothing.
            Type("Return");
            Assert.Equal(1, enters);
            Assert.False(box.Focused);
            Type("d");
            Assert.Equal("Ab12 ", box.Text);
        }

        [Fact]
        public void MaxLenAndTheAcceptFlagsFilterWhatIsTyped()
        {
            var box = Focused();
            // MaxLen 3 drops the fourth letter; with lower case refused, typed letters come out
            // upper case.
            box.MaxLen = 3;
            box.AcceptLowerCase = false;
            Type("a", "b", "c", "d");
            Assert.Equal("ABC", box.Text);

            // With MaxLen 0 more characters fit after the first three, so 0 means no limit.
            box.MaxLen = 0;
            box.AcceptLetters = false;
            Type("e", "5", "space");
            Assert.Equal("ABC5 ", box.Text);

            box.AcceptLetters = true;
            box.AcceptNumbers = false;
            Type("6", "f");
            Assert.Equal("ABC5 F", box.Text);
        }

        [Fact]
        public void AHandledTypeRollsTheCharacterBackAndAClickOutsideDropsFocus()
        {
            var box = Focused();
            // Once the text ends in x, the handler marks OnType handled and the box removes that x
            // again.
            box.OnType += (s, e) => ((HandledEventArgs)e).Handled = box.Text.EndsWith("x");
            Type("a", "x", "b");
            Assert.Equal("ab", box.Text);

            // A press outside the box clears Focused, so typing afterwards is ignored.
            host.Click(500, 300);
            Assert.False(box.Focused);
            Type("c");
            Assert.Equal("ab", box.Text);
        }
    }
}
