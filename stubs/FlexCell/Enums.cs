// Stand-in for the FlexCell grid's enumerations (the FlexCell WinForms grid is not available); values the callers use.
using System;

namespace FlexCell
{
    /// <summary>Horizontal part = value / 4 (0 General, 1 Left, 2 Center, 3 Right); vertical part = value % 4
    /// (0 General, 1 Top, 2 Center, 3 Bottom). General: text left and numbers right; vertically centred.</summary>
    public enum AlignmentEnum
    {
        GeneralGeneral = 0, GeneralTop = 1, GeneralCenter = 2, GeneralBottom = 3,
        LeftGeneral = 4, LeftTop = 5, LeftCenter = 6, LeftBottom = 7,
        CenterGeneral = 8, CenterTop = 9, CenterCenter = 10, CenterBottom = 11,
        RightGeneral = 12, RightTop = 13, RightCenter = 14, RightBottom = 15
    }

    [Flags]
    public enum EdgeEnum
    {
        Left = 1, Top = 2, Right = 4, Bottom = 8, Horizontal = 16, Vertical = 32, DiagonalDown = 64, DiagonalUp = 128
    }

    public enum LineStyleEnum { None = 0, Thin = 1, Thick = 2, Dash = 3 }

    /// <summary>Unset (0): flat fixed cells.</summary>
    public enum FixedRowColStyleEnum { Light3D = 1 }

    /// <summary>Unset (0): no border around the control.</summary>
    public enum BorderStyleEnum { FixedSingle = 1 }

    public enum CellTypeEnum { DefaultType = 0, ComboBox = 1 }

    /// <summary>Unset (0): the grid draws every cell itself.</summary>
    public enum DrawModeEnum { OwnerDrawCell = 1 }

    /// <summary>Unset (0): no resizing by the user.</summary>
    public enum ResizeEnum { Both = 3 }

    public enum SelectionModeEnum { ByCell = 0 }
}
