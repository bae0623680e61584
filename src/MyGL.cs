using System.Linq;
using CsGL.OpenGL;

namespace loadModel
{
    public class MyGL : GL
    {
        /// <summary>
        /// Fixed logical size whose aspect (1024/768 ≈ 1.333) drives both the projection and the
        /// letterboxed viewport, whatever the control's real size.
        /// </summary>
        public System.Drawing.Size renderSize = new System.Drawing.Size(1024, 768);
       
        private MyGLView view = null;
        public ObjModel monkey = null;
        private ImageModel textureImage = null;
        public float mx = 0, my = 0, mz = 100, rx = 0, ry=0, rz =0;
        public MyGL(MyGLView view)
        {
            this.view = view;
        }
        /* The mouse and keyboard objects are declared as variables
         * in the class that extends GL, here called MyGL. They are
         * declared outside of the Init() method so that those objects are
         * available to the entire class and not just the Init() method.
         */
        MyMouse mouse;      // Mouse must be declared outside of the Init method
        MyKeyboard keyboard; // Keyboard must be declared outside of the Init method

        /// <summary>
        /// Runs from InitGLContext, so GL calls here have a context; the input objects are created
        /// here for the same reason.
        /// </summary>
        public void Init()
        {
            /* Note: The objects are instantiated here, once the GL context
             * has been created.
             */
            mouse = new MyMouse(this);      // Instantiating the mouse object here
            keyboard = new MyKeyboard(this);
            
            OpenGL.glBlendFunc(OpenGL.GL_SRC_ALPHA, OpenGL.GL_ONE_MINUS_SRC_ALPHA);
            OpenGL.glEnable(OpenGL.GL_BLEND);
            OpenGL.glEnable(OpenGL.GL_DEPTH_TEST);

            monkey = new ObjModel("model\\monkey.obj");
            monkey.postion.X = -30;
            monkey.scale = Vector3.getVector(20, 20, 20);

            // Bound once and never rebound in Draw, so texturing there relies on this binding
            // staying current.
            OpenGLTexture2D textura = new OpenGLTexture2D("texture\\texture.jpg");
            textura.Bind();

            textureImage = new ImageModel("texture\\texture.jpg");
            textureImage.scale = Vector3.getVector(0.5f,0.5f,0.5f);
            textureImage.rotate.X = 90;
            textureImage.postion.Y = -20;
        }

        public void Draw()
        {
            /* Tell the system to use the projection matrix so we can set it */
            OpenGL.glMatrixMode(OpenGL.GL_PROJECTION);
            /* load up an "identity" matrix, making sure that we don't have
             * any projections left over from the prior pass.
             */
            OpenGL.glLoadIdentity();

            /* Describe how and with what settings we want to draw the scene
             */
            double aspect = (double)renderSize.Width / renderSize.Height;
            // Near 0.1 and far 1000 must enclose the eye distance mz (100 at start) or the scene
            // is clipped.
            GLU.gluPerspective(45.0, aspect, 0.1f, 1000.0);

            /* Create a variable for the camera positions, creating and
             * assigning them here.
             */
            double ex=0, ey=0, ez=0, cx=0, cy=0, cz=0, ux=0, uy=0, uz=0;
            // Only eye height and distance follow the input; the eye always looks at the origin
            // with y up.
            ey = this.my; ez = this.mz;

            /* Create the actual camera setup for projection.  Eye location,
             * where the camera is looking, relative to the camera, and the 
             * up direction.  Obviously, in this case, up is the y axis.
             */
            GLU.gluLookAt(ex, ey, ez, cx, cy, cz,
                    ux, uy + 1, uz);    // Note: The +1 is a point relative to 
            // the camera.  Thus, the 1
            // unit to the up direction.

            // Find out the current canvas dimensions
            System.Drawing.Size canvasSize = 
                this.view.Size;
            double canvasSizeRatio = (double)canvasSize.Width / 
                canvasSize.Height;
            // Keeps the renderSize aspect: an 800x800 canvas gives height 800/1.333 = 600 and
            // y_offset 100, leaving bars above and below.
            if (aspect > canvasSizeRatio)
            {
                // Broader than tall
                int thisViewHeight = (int)(canvasSize.Width / aspect);
                int y_offset = (canvasSize.Height - thisViewHeight) / 2;
                OpenGL.glViewport(0, y_offset, canvasSize.Width, thisViewHeight);
            }
            else
            {
                // Taller than wide
                int thisViewWidth = (int)(canvasSize.Height * aspect);
                int x_offset = (canvasSize.Width - thisViewWidth) / 2;
                OpenGL.glViewport(x_offset, 0, thisViewWidth, canvasSize.Height);
            }

            /*
            * Set the world matrix active, which is always what
            * you want to do here
            */
            OpenGL.glMatrixMode(OpenGL.GL_MODELVIEW);
            // Always set it back to the identity matrix
            OpenGL.glLoadIdentity();

            /*
             * Clear the display buffer first
             */
            OpenGL.glClearColor(0.0f, 0.0f, 0.3f, 0.5f);
            // Depth must be cleared each frame too, since depth testing is enabled in Init.
            OpenGL.glClear(OpenGL.GL_COLOR_BUFFER_BIT | OpenGL.GL_DEPTH_BUFFER_BIT);
            
            // Each object starts from identity so transforms never accumulate between objects or
            // frames.
            OpenGL.glLoadIdentity();
            textureImage.draw();

            OpenGL.glLoadIdentity();
            OpenGL.glColor3ub(255, 255, 255);

            // Teapot sits at x=30, mirroring the monkey at -30, and shares monkey.rotate.Y so both
            // spin together.
            OpenGL.glTranslatef(30.0f, 0, 0.0f);
            OpenGL.glRotatef(monkey.rotate.Y, 0, 1, 0);
            OpenGL.glScalef(20, 20, 20);

            // Texturing is switched on only around this draw and off again afterwards.
            OpenGL.glEnable(OpenGL.GL_TEXTURE_2D);
            GLUT.glutSolidTeapot(1.0);
            OpenGL.glDisable(OpenGL.GL_TEXTURE_2D);

            OpenGL.glLoadIdentity();
            OpenGL.glColor3ub(255, 255, 255);

            OpenGL.glEnable(OpenGL.GL_TEXTURE_2D);
            monkey.draw();
            OpenGL.glDisable(OpenGL.GL_TEXTURE_2D);
        }
        /// <summary>
        /// Forwards a repaint request to the control; the input handlers call this after each
        /// event.
        /// </summary>
        public void Invalidate()
        {
            view.Invalidate();
        }
    }
}
