// Stand-in for the Revit API's Autodesk.Revit.DB: the elements, views and geometry RevitShareMemory calls, with real vector arithmetic.
using System;

namespace Autodesk.Revit.DB
{
    public class XYZ
    {
        public XYZ(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public static XYZ BasisX => new XYZ(1, 0, 0);

        public double GetLength() => Math.Sqrt(X * X + Y * Y + Z * Z);

        public bool IsZeroLength() => GetLength() < 1e-9;

        /// <summary>A new unit vector; a zero vector stays zero.</summary>
        public XYZ Normalize()
        {
            double l = GetLength();
            return l == 0 ? new XYZ(0, 0, 0) : this / l;
        }

        public XYZ CrossProduct(XYZ v) => new XYZ(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X);

        public static XYZ operator +(XYZ a, XYZ b) => new XYZ(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static XYZ operator *(XYZ a, double k) => new XYZ(a.X * k, a.Y * k, a.Z * k);
        public static XYZ operator /(XYZ a, double k) => new XYZ(a.X / k, a.Y / k, a.Z / k);
    }

    /// <summary>Rotation (three basis columns) plus origin; maps p to R·p + Origin.</summary>
    public class Transform
    {
        XYZ bx = new XYZ(1, 0, 0), by = new XYZ(0, 1, 0), bz = new XYZ(0, 0, 1);

        public XYZ Origin { get; set; } = new XYZ(0, 0, 0);

        public static Transform Identity => new Transform();

        /// <summary>Rotation by angle (radians, right-handed) about axis through the origin.</summary>
        public static Transform CreateRotation(XYZ axis, double angle)
        {
            XYZ u = axis.Normalize();
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            return new Transform
            {
                bx = new XYZ(t * u.X * u.X + c, t * u.X * u.Y + s * u.Z, t * u.X * u.Z - s * u.Y),
                by = new XYZ(t * u.X * u.Y - s * u.Z, t * u.Y * u.Y + c, t * u.Y * u.Z + s * u.X),
                bz = new XYZ(t * u.X * u.Z + s * u.Y, t * u.Y * u.Z - s * u.X, t * u.Z * u.Z + c)
            };
        }

        public XYZ OfPoint(XYZ p) => bx * p.X + by * p.Y + bz * p.Z + Origin;

        /// <summary>The bases made here are orthonormal, so the inverse rotation is the transpose.</summary>
        public Transform Inverse
        {
            get
            {
                var r = new Transform
                {
                    bx = new XYZ(bx.X, by.X, bz.X),
                    by = new XYZ(bx.Y, by.Y, bz.Y),
                    bz = new XYZ(bx.Z, by.Z, bz.Z)
                };
                r.Origin = r.OfPoint(Origin) * -1;
                return r;
            }
        }
    }

    public class ElementId
    {
        readonly int value;

        public ElementId(int id) { value = id; }

        public static bool operator ==(ElementId a, ElementId b) => a is null ? b is null : !(b is null) && a.value == b.value;
        public static bool operator !=(ElementId a, ElementId b) => !(a == b);
        public override bool Equals(object o) => o is ElementId e && e.value == value;
        public override int GetHashCode() => value;
    }

    /// <summary>The elements a command was started on.</summary>
    public class ElementSet { }

    public class View
    {
        public View(ElementId id) { Id = id; }

        public ElementId Id { get; }

        /// <summary>False once the host has closed or deleted the view.</summary>
        public bool IsValidObject { get; set; } = true;
    }

    /// <summary>A 3D view: its camera is one orientation; the host draws nothing.</summary>
    public class View3D : View
    {
        ViewOrientation3D orientation;
        bool perspective;

        public View3D(ElementId id, ViewOrientation3D orientation) : base(id) { this.orientation = orientation; }

        public ViewOrientation3D GetOrientation() => orientation;

        public void SetOrientation(ViewOrientation3D value) { orientation = value; }

        public void ToggleToPerspective() { perspective = true; }

        /// <summary>There is no model to centre the target on; the camera stays as it is.</summary>
        public void ResetCameraTarget() { }
    }

    public class ViewOrientation3D
    {
        public ViewOrientation3D(XYZ eyePosition, XYZ upDirection, XYZ forwardDirection)
        {
            EyePosition = eyePosition; UpDirection = upDirection; ForwardDirection = forwardDirection;
        }

        public XYZ EyePosition { get; }
        public XYZ UpDirection { get; }
        public XYZ ForwardDirection { get; }
    }

    public class Document
    {
        public Document(ProjectLocation activeProjectLocation) { ActiveProjectLocation = activeProjectLocation; }

        public ProjectLocation ActiveProjectLocation { get; }
    }

    /// <summary>Where the internal origin lies in shared coordinates: offsets (feet) and the angle to true north (radians).</summary>
    public class ProjectLocation
    {
        readonly ProjectPosition origin;

        public ProjectLocation(ProjectPosition origin) { this.origin = origin; }

        /// <summary>The shared position of an internal point: rotated by the angle, then offset.</summary>
        public ProjectPosition GetProjectPosition(XYZ point)
        {
            XYZ p = Transform.CreateRotation(new XYZ(0, 0, 1), origin.Angle).OfPoint(point);
            return new ProjectPosition(origin.EastWest + p.X, origin.NorthSouth + p.Y, origin.Elevation + p.Z, origin.Angle);
        }
    }

    public class ProjectPosition
    {
        public ProjectPosition(double eastWest, double northSouth, double elevation, double angle)
        {
            EastWest = eastWest; NorthSouth = northSouth; Elevation = elevation; Angle = angle;
        }

        public double EastWest { get; }
        public double NorthSouth { get; }
        public double Elevation { get; }
        public double Angle { get; }
    }

    /// <summary>Views change at once; the stand-in keeps no undo record, so RollBack leaves them as they are.</summary>
    public class Transaction : IDisposable
    {
        public Transaction(Document document, string name) { }

        public void Start() { }

        public void Commit() { }

        public void RollBack() { }

        public void Dispose() { }
    }
}
