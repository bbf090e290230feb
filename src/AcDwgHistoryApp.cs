/*
 * Handles only the init message: it keeps the app id pointer, loads two icons, allocates the
 * interop object and a palette set with one palette into statics, registers the set as the
 * singleton, and then starts the history server.
 */
using System.Runtime.InteropServices;

internal struct CAcDwgHistoryPalette
{
  public CAdUiPalette palette;
}

internal struct CAcDwgHistoryPaletteSet
{
  public CAdUiPaletteSet paletteSet;
}

internal struct AcDwgHistoryInteropImp
{
}

internal unsafe partial class Module1
{
  internal static CAcDwgHistoryPaletteSet* paletteSetObject;
  internal static AcDwgHistoryInteropImp* g_acDwgHistoryInteropImp;
  internal static HICON__* paletteIcon;
  internal static HICON__* alternatePaletteIcon;
  internal static void* g_appId;

  internal static T* New<T>() where T : unmanaged
  {
    // Memory comes back zeroed, so every flag starts false and every pointer null until assigned.
    return (T*) NativeMemory.AllocZeroed((nuint) sizeof(T));
  }

  internal static void RefreshPalette(CAcDwgHistoryPalette* p)
  {
    Module1.Invalidate((CAdUiPalette*) p);
  }

  internal static int acrxEntryPoint(int msg, void* pkt)
  {
    if (msg != 1) // kInitAppMsg
      return 0;
    // The pointer itself is stored, so a null packet is accepted and the caller's value is read
    // later through it.
    Module1.g_appId = pkt;
    Module1.paletteIcon = Module1.LoadIcon(101);
    Module1.alternatePaletteIcon = Module1.LoadIcon(102);
    Module1.g_acDwgHistoryInteropImp = Module1.New<AcDwgHistoryInteropImp>();
    CAcDwgHistoryPaletteSet* set = Module1.New<CAcDwgHistoryPaletteSet>();
    // The derived palette is stored as a base pointer, which works because the base palette is its
    // only field.
    set->paletteSet.palette = (CAdUiPalette*) Module1.New<CAcDwgHistoryPalette>();
    Module1.SetSingleton(set);
    return Module1.InitializeHistoryServer() ? 0 : 3; // kRetOK : kRetError
  }
}
