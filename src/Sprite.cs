using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace XNA_GUI_Controls
{
    /// <summary>
    /// A simple image <see cref="Control">Control</see> without much more functionality.
    /// </summary>
    public class Sprite : Control
    {
        /// <summary>
        /// The <see cref="Texture2D">Texture2D</see> used.
        /// </summary>
        public Texture2D Texture;

        /// <summary>
        /// Optional source, if provided it will only draw that portion of <see cref="Texture">Texture</see>.
        /// </summary>
        public Rectangle? Source;

        /// <summary>
        /// Creates a <see cref="Sprite">Sprite</see>
        /// </summary>
        /// <param name="name">A name in order to reference this elsewhere</param>
        /// <param name="position"><see cref="Control.Position">Position</see></param>
        /// <param name="texture">See <see cref="Texture">Texture</see></param>
        public Sprite(string name, Rectangle position, Texture2D texture)
            : base(name, position)
        {
            Texture = texture;
        }

        /// <summary>
        /// Draws the <see cref="Sprite">Sprite</see>
        /// </summary>
        /// <param name="spriteBatch">The <see cref="SpriteBatch">SpriteBatch</see> to use, this should already have <see cref="SpriteBlendMode.AlphaBlend">SpriteBlendMode.AlphaBlend</see> and
        /// <see cref="SpriteSortMode.BackToFront">SpriteSortMode.BackToFront</see>, among any other effects desired.</param>
        public override void Draw(SpriteBatch spriteBatch)
        {
            if (!Enabled) return;
            // A null Source draws the whole texture stretched to Position.
            spriteBatch.Draw(Texture, Position, Source, Color);
            base.Draw(spriteBatch);
        }
    }
}
