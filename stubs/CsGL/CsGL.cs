// Stands in for CsGL, which no registry serves: what loadModel calls, handed on to X, Mesa and freeglut.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CsGL.OpenGL
{
    public class OpenGL
    {
        const string L = "libGL.so.1";
        public const uint GL_SRC_ALPHA = 0x302, GL_ONE_MINUS_SRC_ALPHA = 0x303, GL_BLEND = 0xBE2, GL_DEPTH_TEST = 0xB71;
        public const uint GL_MODELVIEW = 0x1700, GL_PROJECTION = 0x1701, GL_COLOR_BUFFER_BIT = 0x4000, GL_DEPTH_BUFFER_BIT = 0x100;
        public const uint GL_POLYGON = 9, GL_TEXTURE_2D = 0xDE1, GL_RGBA = 0x1908, GL_BGRA = 0x80E1, GL_UNSIGNED_BYTE = 0x1401;
        public const uint GL_TEXTURE_MIN_FILTER = 0x2801, GL_LINEAR = 0x2601;
        [DllImport(L)] public static extern void glBlendFunc(uint sfactor, uint dfactor);
        [DllImport(L)] public static extern void glEnable(uint cap);
        [DllImport(L)] public static extern void glDisable(uint cap);
        [DllImport(L)] public static extern void glMatrixMode(uint mode);
        [DllImport(L)] public static extern void glLoadIdentity();
        [DllImport(L)] public static extern void glViewport(int x, int y, int width, int height);
        [DllImport(L)] public static extern void glClearColor(float red, float green, float blue, float alpha);
        [DllImport(L)] public static extern void glClear(uint mask);
        [DllImport(L)] public static extern void glColor3ub(byte red, byte green, byte blue);
        [DllImport(L)] public static extern void glTranslatef(float x, float y, float z);
        [DllImport(L)] public static extern void glRotatef(float angle, float x, float y, float z);
        [DllImport(L)] public static extern void glScalef(float x, float y, float z);
        [DllImport(L)] public static extern void glBegin(uint mode);
        [DllImport(L)] public static extern void glEnd();
        [DllImport(L)] public static extern void glTexCoord2f(float s, float t);
        [DllImport(L)] public static extern void glVertex3f(float x, float y, float z);
        [DllImport(L)] public static extern void glRectf(float x1, float y1, float x2, float y2);
        [DllImport(L)] public static extern void glGenTextures(int n, out uint texture);
        [DllImport(L)] public static extern void glBindTexture(uint target, uint texture);
        [DllImport(L)] public static extern void glTexParameteri(uint target, uint name, uint value);
        [DllImport(L)] public static extern void glTexImage2D(uint target, int level, uint internalFormat, int width, int height, int border, uint format, uint type, IntPtr pixels);
    }

    public class GL : OpenGL
    {
    }

    public class GLU
    {
        [DllImport("libGLU.so.1")] public static extern void gluPerspective(double fovy, double aspect, double near, double far);
        [DllImport("libGLU.so.1")] public static extern void gluLookAt(double eyeX, double eyeY, double eyeZ, double centerX, double centerY, double centerZ, double upX, double upY, double upZ);
    }

    public class GLUT
    {
        // freeglut wants glutInit first
        static GLUT()
        {
            int count = 1;
            glutInit(ref count, new[] { "loadModel" });
        }
        [DllImport("libglut.so.3.12")] static extern void glutInit(ref int count, string[] arguments);
        [DllImport("libglut.so.3.12")] public static extern void glutSolidTeapot(double size);
    }

    public class OpenGLControl : UserControl
    {
        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libGL.so.1")] static extern IntPtr glXChooseVisual(IntPtr display, int screen, int[] attributes);
        [DllImport("libGL.so.1")] static extern IntPtr glXCreateContext(IntPtr display, IntPtr visual, IntPtr share, bool direct);
        [DllImport("libGL.so.1")] static extern bool glXMakeCurrent(IntPtr display, IntPtr window, IntPtr context);
        [DllImport("libGL.so.1")] static extern void glXSwapBuffers(IntPtr display, IntPtr window);
        IntPtr display, context;

        public OpenGLControl()
        {
            ResizeRedraw = true;
        }
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            display = XOpenDisplay(IntPtr.Zero);
            // GLX_RGBA, GLX_DOUBLEBUFFER, GLX_DEPTH_SIZE 16
            context = glXCreateContext(display, glXChooseVisual(display, 0, new[] { 4, 5, 12, 16, 0 }), IntPtr.Zero, true);
            glXMakeCurrent(display, Handle, context);
            InitGLContext();
        }
        protected virtual void InitGLContext()
        {
        }
        public virtual void glDraw()
        {
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            glXMakeCurrent(display, Handle, context);
            glDraw();
            glXSwapBuffers(display, Handle);
        }
    }

    public class OpenGLTexture2D
    {
        uint texture;

        public OpenGLTexture2D(string path)
        {
            Bitmap image = new Bitmap(path.Replace('\\', '/'));
            BitmapData data = image.LockBits(new Rectangle(Point.Empty, image.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            OpenGL.glGenTextures(1, out texture);
            Bind();
            OpenGL.glTexImage2D(OpenGL.GL_TEXTURE_2D, 0, OpenGL.GL_RGBA, image.Width, image.Height, 0, OpenGL.GL_BGRA, OpenGL.GL_UNSIGNED_BYTE, data.Scan0);
            // The default minifying filter wants mipmaps
            OpenGL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MIN_FILTER, OpenGL.GL_LINEAR);
        }
        public void Bind()
        {
            OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, texture);
        }
    }
}

namespace CsGL.Util
{
    public class Mouse : IMessageFilter
    {
        public enum EventType { MOVE, DN, UP, WHEEL }
        public struct Event
        {
            public EventType type;
            public int button, wheel, x, y;
            public override string ToString()
            {
                return $"{type} {button} ({x}, {y})";
            }
        }
        Event last;

        public Mouse()
        {
            Application.AddMessageFilter(this);
        }
        public virtual void MouseEvent(Event e, int dx, int dy)
        {
        }
        // 0x200 a move, then down, up and double click of left, right and middle; 0x20A the wheel
        public bool PreFilterMessage(ref Message m)
        {
            int k = m.Msg - 0x200, p = (int)(long)m.LParam;
            Event e = new Event { x = (short)p, y = (short)(p >> 16) };
            if (k == 10)
            {
                e.type = EventType.WHEEL;
                e.wheel = (short)((long)m.WParam >> 16);
                MouseEvent(e, 0, 0);
            }
            else if (k >= 0 && k < 10)
            {
                e.button = (k + 2) / 3;
                e.type = k == 0 ? EventType.MOVE : k % 3 == 2 ? EventType.UP : EventType.DN;
                MouseEvent(e, e.x - last.x, e.y - last.y);
                last = e;
            }
            return false;
        }
    }

    public class Keyboard : IMessageFilter
    {
        public struct Event
        {
            public Keys key;
            public bool down;
            public override string ToString()
            {
                return key + (down ? " down" : " up");
            }
        }
        public bool[] State = new bool[256];

        public Keyboard()
        {
            Application.AddMessageFilter(this);
        }
        public virtual void KeyStateChanged(Event e)
        {
        }
        // WM_KEYDOWN and WM_KEYUP
        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == 0x100 || m.Msg == 0x101)
            {
                Event e = new Event { key = (Keys)(int)m.WParam, down = m.Msg == 0x100 };
                State[(int)e.key] = e.down;
                KeyStateChanged(e);
            }
            return false;
        }
    }
}
