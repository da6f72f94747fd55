/*
 * Predicate over a native window handle passed as an IntPtr.
 */
namespace NORSALIO.Common
{
    public delegate bool CheckWindowDelegate(System.IntPtr hWnd);
}
