// Stand-in for the SP3D API's Ingr.SP3D.Common.Client command base, view and camera (the members the commands call).
using System;
using Ingr.SP3D.Common.Middle;

namespace Ingr.SP3D.Common.Client
{
    /// <summary>
    /// A command the host runs: it sets CurrentView, then calls OnStart.
    /// </summary>
    public abstract class BaseGraphicCommand
    {
        public GraphicView CurrentView { get; set; }

        public abstract void OnStart(int commandID, object argument);
    }

    public class GraphicView
    {
        public Camera Camera { get; set; }
    }

    public enum StandardView
    {
        Top, Bottom, Front, Back, Left, Right, Isometric
    }

    /// <summary>
    /// A plain camera record (Z up): the members keep what is set; the moves work on eye, target and up.
    /// </summary>
    public class Camera
    {
        public Position Eye { get; set; } = new Position();
        public Position Target { get; set; } = new Position { Y = 1 };
        public Vector UpDirection { get; set; } = new Vector { Z = 1 };
        public bool Perspective { get; set; }
        public double FrameScale { get; set; }
        public double FrameWidth { get; set; }
        public double FrameHeight { get; set; }
        public double FocalLength { get; set; }
        public double FieldOfView { get; set; }

        // Each value is kept as it is set; there is no display to refresh at the end.
        public void BeginModify()
        {
        }

        public void EndModify(bool update)
        {
        }

        /// <summary>
        /// Turns the eye about the target, and the up direction, by the angles in degrees about X, then Y, then Z.
        /// </summary>
        public void Rotate(double x, double y, double z)
        {
            Eye = Move(Target, Turn(Eye - Target, x, y, z), 1);
            UpDirection = Turn(UpDirection, x, y, z);
        }

        /// <summary>
        /// Puts the eye on the given side of the target at the same distance.
        /// </summary>
        public void SetStandardView(StandardView view)
        {
            double[][] sides = { new[] { 0.0, 0, 1 }, new[] { 0.0, 0, -1 }, new[] { 0.0, -1, 0 }, new[] { 0.0, 1, 0 },
                new[] { -1.0, 0, 0 }, new[] { 1.0, 0, 0 }, new[] { 1.0, -1, 1 } };
            double[] s = sides[(int)view];
            Vector side = new Vector { X = s[0], Y = s[1], Z = s[2] };
            Eye = Move(Target, side, (Eye - Target).Length / side.Length);
            UpDirection = view == StandardView.Top || view == StandardView.Bottom ? new Vector { Y = 1 } : new Vector { Z = 1 };
        }

        public void LookAt(Position target, Position eye)
        {
            Target = target;
            Eye = eye;
        }

        /// <summary>
        /// Moves eye and target by dx along the screen's right and dy along its up, in model units.
        /// </summary>
        public void ScreenPan(int dx, int dy)
        {
            Vector view = Target - Eye;
            Vector right = view.Cross(UpDirection);
            Vector up = right.Cross(view);
            Vector shift = new Vector { X = right.X * dx / right.Length + up.X * dy / up.Length,
                Y = right.Y * dx / right.Length + up.Y * dy / up.Length, Z = right.Z * dx / right.Length + up.Z * dy / up.Length };
            Eye = Move(Eye, shift, 1);
            Target = Move(Target, shift, 1);
        }

        /// <summary>
        /// Brings the eye closer to the target by the factor and scales the frame by it.
        /// </summary>
        public void Zoom(double factor)
        {
            Eye = Move(Target, Eye - Target, 1 / factor);
            FrameScale *= factor;
        }

        public void ZoomToWorldArea(Position low, Position high)
        {
            Frame(low, high);
        }

        public void ZoomToWorldRange(Position low, Position high)
        {
            Frame(low, high);
        }

        // Looks at the box's centre along the present view direction from a distance of the box's diagonal.
        void Frame(Position low, Position high)
        {
            Vector diagonal = high - low;
            Vector back = Eye - Target;
            Target = Move(low, diagonal, 0.5);
            Eye = Move(Target, back, diagonal.Length / back.Length);
        }

        static Position Move(Position p, Vector v, double k)
        {
            return new Position { X = p.X + v.X * k, Y = p.Y + v.Y * k, Z = p.Z + v.Z * k };
        }

        static Vector Turn(Vector v, double x, double y, double z)
        {
            double a = x * Math.PI / 180, b = y * Math.PI / 180, c = z * Math.PI / 180;
            double y1 = v.Y * Math.Cos(a) - v.Z * Math.Sin(a), z1 = v.Y * Math.Sin(a) + v.Z * Math.Cos(a);
            double x2 = v.X * Math.Cos(b) + z1 * Math.Sin(b), z2 = -v.X * Math.Sin(b) + z1 * Math.Cos(b);
            return new Vector { X = x2 * Math.Cos(c) - y1 * Math.Sin(c), Y = x2 * Math.Sin(c) + y1 * Math.Cos(c), Z = z2 };
        }
    }
}
