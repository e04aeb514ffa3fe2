/*
 * Event data that carries one arbitrary Content object, which can be set through the constructor.
 */
using System;

namespace RenvaVel
{
    public class DragDropEventArgs:EventArgs
    {
        public object Content;

        public DragDropEventArgs()
        { 
        
        }

        public DragDropEventArgs(object content)
        {
            this.Content = content;
        }
    }
}
