/*
 * A two-argument void delegate whose second argument is passed by ref, so the callee can replace
 * the caller's value.
 */
using NORSALIO.Common.Utils;

namespace NORSALIO.Common.Utils
{
    public delegate void BinaryActionRef<FirstArgType, SecondArgType>(FirstArgType first, ref SecondArgType second);
}
