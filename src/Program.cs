/*
 * Starts the application with one window holding a MyGLView that fills it, sized from the view's
 * render size.
 */
using System.Windows.Forms;

namespace loadModel
{
    public static class Program
    {
        [System.STAThread]
        static void Main()
        {
            Application.Run(CreateForm(new MyGLView()));
        }
        /// <summary>
        /// The tests call this too, so they show the view in the same window setup.
        /// </summary>
        public static Form CreateForm(MyGLView view)
        {
            Form form = new Form { ClientSize = view.gl.renderSize };
            view.Dock = DockStyle.Fill;
            form.Controls.Add(view);
            return form;
        }
    }
}
