/*
 * Holds a position, a rotation in degrees per axis and a scale, which subclasses apply to the
 * current OpenGL matrix through place.
 */
using CsGL.OpenGL;

namespace loadModel
{
    public class Model
    {
        public Vector3 postion = new Vector3(), rotate = new Vector3(), scale = Vector3.getVector(1, 1, 1);

        /// <summary>
        /// Each call multiplies the current matrix, so vertices are scaled first, then rotated
        /// about Z, Y and X, then moved.
        /// </summary>
        protected void place()
        {
            OpenGL.glTranslatef(postion.X, postion.Y, postion.Z);
            OpenGL.glRotatef(rotate.X, 1, 0, 0);
            OpenGL.glRotatef(rotate.Y, 0, 1, 0);
            OpenGL.glRotatef(rotate.Z, 0, 0, 1);
            OpenGL.glScalef(scale.X, scale.Y, scale.Z);
        }
    }
}
