// Stand-in for the SP3D API's Ingr.SP3D.Common.Middle Position and Vector (the members the commands call).
using System;

namespace Ingr.SP3D.Common.Middle
{
    public class Position
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public static Vector operator -(Position a, Position b)
        {
            return new Vector { X = a.X - b.X, Y = a.Y - b.Y, Z = a.Z - b.Z };
        }
    }

    public class Vector
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public double Length
        {
            get { return Math.Sqrt(X * X + Y * Y + Z * Z); }
        }

        public Vector Cross(Vector v)
        {
            return new Vector { X = Y * v.Z - Z * v.Y, Y = Z * v.X - X * v.Z, Z = X * v.Y - Y * v.X };
        }

        public double Dot(Vector v)
        {
            return X * v.X + Y * v.Y + Z * v.Z;
        }
    }
}
