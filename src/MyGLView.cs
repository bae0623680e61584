/*
 * Hosts the OpenGL control and hands context setup and every redraw to a MyGL built with this
 * view, which it uses for canvas size and repaints.
 */
using System;
using CsGL.OpenGL;

namespace loadModel
{
    public class MyGLView : OpenGLControl
    {
        public MyGL gl;
        public MyGLView()
            : base()
        {
            gl = new MyGL(this);
        }
        protected override void InitGLContext()
        {
            gl.Init();
        }
        public override void glDraw()
        {
            gl.Draw();
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
        }
    }
}
