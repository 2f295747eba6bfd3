// Stand-in for Office's shared interop assembly (Microsoft.Office.Core): the two enums the add-in uses.
namespace Microsoft.Office.Core
{
    public enum MsoTriState { msoTrue = -1, msoFalse = 0 }

    public enum MsoTextOrientation { msoTextOrientationHorizontal = 1 }
}
