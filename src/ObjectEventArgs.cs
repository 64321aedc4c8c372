using System;
using System.ComponentModel;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace XNA_GUI_Controls
{
    /// <summary>
    /// An EventArg that carries an object Tag, also a HandledEventArg so an individual <see cref="Control">Control</see> can be made portable, and still be interacted with.
    /// </summary>
    public class ObjectEventArgs : HandledEventArgs
    {
        /// <summary>
        /// The object that holds the tag.
        /// </summary>
        public Object Tag;

        /// <summary>
        /// Creates a <see cref="ObjectEventArgs">ObjectEventArgs</see> object that holds a tag
        /// </summary>
        /// <param name="tag"></param>
        public ObjectEventArgs(Object tag)
        {
            Tag = tag;
        }
    }
}
