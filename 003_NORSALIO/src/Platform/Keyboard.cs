/*
 * Reads the state of the modifier keys through user32. Two methods are used: GetAsyncKeyState for
 * IsShiftPressed, and GetKeyState for CtrlPressed, AltPressed and ShiftPressed.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System;

namespace NORSALIO.Platform
{

    #region Keyboard state

   public class Keyboard
   {
       [DllImport("user32.dll")]
       public static extern short GetKeyState(VirtualKeys nVirtKey);
       public enum VirtualKeys
       {
           VK_SHIFT = 0x10,
           VK_CONTROL = 0x11,
           VK_MENU = 0x12,
       }
       
       public static bool IsShiftPressed
       {
           get
           {
               // Bit 0x8000 of the GetAsyncKeyState result is set while the key is down, and each
               // of the two codes is tested.
               return (Win32.GetAsyncKeyState(160) & 0x8000) != 0 || (Win32.GetAsyncKeyState(161) & 0x8000) != 0;
           }
       }

       public static bool CtrlPressed
       {
           get
           {
               // A key that is down gives a negative short, because the high bit is set, so the
               // result falls at or below the threshold.
               return GetKeyState(VirtualKeys.VK_CONTROL) <= -127;
           }
       }

       public static bool AltPressed
       {
           get
           {
               return GetKeyState(VirtualKeys.VK_MENU) <= -127;
           }
       }

       public static bool ShiftPressed
       {
           get
           {
               return GetKeyState(VirtualKeys.VK_SHIFT) <= -127;
           }
       }

       public static Keys KeyCode(IntPtr param)
       {
           // Casts the message parameter directly to a Keys value.
           return (Keys)param.ToInt32();
       }
   }
#endregion
}
