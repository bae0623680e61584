/*
 * Reads a Wavefront OBJ file into lists of vertex positions, texture coordinates and faces, then
 * draws each face as one OpenGL polygon. The constructor keeps only v, vt and f lines and skips
 * every other line, blank ones included. Faces keep their corners as unparsed index strings. Draw
 * resolves these against the two lists on every call, so an index that is out of range surfaces
 * only when drawing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using CsGL.OpenGL;

namespace loadModel
{
    // A Wavefront OBJ model: its v, vt and f lines
    public class ObjModel : Model
    {
        /// <summary>
        /// Each entry holds every number after its keyword, and nothing checks how many there are.
        /// </summary>
        List<float[]> vertices = new List<float[]>(), texCoords = new List<float[]>();
        /// <summary>
        /// One entry per f line, with each corner split at '/'. For example, "3/1/2" becomes
        /// {"3","1","2"} and "3//2" becomes {"3","","2"}.
        /// </summary>
        List<string[][]> faces = new List<string[][]>();

        public ObjModel(string path)
        {
            foreach (string line in File.ReadAllLines(path.Replace('\\', '/')))
            {
                // A null separator array splits on any whitespace, and dropping empty entries
                // absorbs repeated spaces or tabs. A blank line gives an empty array, so kind is
                // null and matches nothing.
                string[] parts = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                string kind = parts.FirstOrDefault();
                if (kind == "f")
                    faces.Add(parts.Skip(1).Select(corner => corner.Split('/')).ToArray());
                else if (kind == "v" || kind == "vt")
                    (kind == "v" ? vertices : texCoords).Add(parts.Skip(1).Select(number => float.Parse(number, CultureInfo.InvariantCulture)).ToArray());
            }
        }

        public void draw()
        {
            place();
            foreach (string[][] face in faces)
            {
                OpenGL.glBegin(OpenGL.GL_POLYGON);
                // A corner is v, v/vt, v/vt/vn or v//vn, counted from 1
                foreach (string[] corner in face)
                {
                    // Texture coordinates are sent only when the second field is present and not
                    // empty, so "3//2" sends none. They are sent before glVertex3f because a
                    // vertex takes the current texture coordinate.
                    if (corner.Length > 1 && corner[1] != "")
                    {
                        // A corner of "3/1" reads texCoords[0].
                        float[] t = texCoords[int.Parse(corner[1]) - 1];
                        OpenGL.glTexCoord2f(t[0], t[1]);
                    }
                    // A corner of "3" reads vertices[2], which needs at least three floats.
                    float[] v = vertices[int.Parse(corner[0]) - 1];
                    OpenGL.glVertex3f(v[0], v[1], v[2]);
                }
                OpenGL.glEnd();
            }
        }
    }
}
