/*
 * A mutable float triple. new Vector3() is all zeros, and getVector sets all three.
 */
namespace loadModel
{
    public class Vector3
    {
        public float X, Y, Z;
        public static Vector3 getVector(float x, float y, float z)
        {
            return new Vector3 { X = x, Y = y, Z = z };
        }
    }
}
