/*
 * Draws a bitmap loaded from a file as a grid of unit squares in the z = 0 plane, one per pixel
 * and filled with its colour, after the placement inherited from Model.
 */
using System.Drawing;
using CsGL.OpenGL;

namespace loadModel
{
    // An image, each pixel a quad of its colour, centred on its position
    public class ImageModel : Model
    {
        Bitmap image;

        public ImageModel(string path)
        {
            // Backslashes become forward slashes, so paths written with either separator open
            // where '/' is the separator.
            image = new Bitmap(path.Replace('\\', '/'));
        }

        public void draw()
        {
            place();
            // Centres the image on the origin. For example, a 4 by 2 image spans x from -2 to 2
            // and y from 1 down to -1.
            OpenGL.glTranslatef(-image.Width / 2f, image.Height / 2f, 0);
            for (int y = 0; y < image.Height; y++)
                for (int x = 0; x < image.Width; x++)
                {
                    Color color = image.GetPixel(x, y);
                    OpenGL.glColor3ub(color.R, color.G, color.B);
                    // Pixel (x, y) covers x to x+1 and -y-1 to -y, so row 0 is at the top and rows
                    // grow downward.
                    OpenGL.glRectf(x, -y, x + 1, -y - 1);
                }
        }
    }
}
