/*
 * Binds native entry points from the acad library and wraps them as static helpers for a history
 * palette set. A single stored palette-set pointer is shared by the getter, the setter and the
 * refresh path. The palette-set callbacks return stored icons, an app id and default sizes scaled
 * by DPI. Refreshing does nothing until the singleton has been set.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
  [DllImport("acad")]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static extern bool ComponentReg();

  [DllImport("acad")]
  internal static extern unsafe CAdUiPalette* getPalette(CAdUiPaletteSet* paletteSet, int index);

  [DllImport("acad")]
  internal static extern unsafe double getDPIScaleX(HMONITOR__* monitor);

  [DllImport("acad")]
  internal static extern unsafe double getDPIScaleY(HMONITOR__* monitor);

  /// <summary>
  /// Rounds halves away from zero rather than to even, so 2.5 becomes 3 instead of 2.
  /// </summary>
  internal static double round(double value)
  {
    return System.Math.Round(value, System.MidpointRounding.AwayFromZero);
  }

  internal static unsafe CAcDwgHistoryPaletteSet* GetSingleton()
  {
    return Module1.paletteSetObject;
  }

  internal static unsafe void SetSingleton(CAcDwgHistoryPaletteSet* pPaletteSet)
  {
    Module1.paletteSetObject = pPaletteSet;
  }

  internal static unsafe AcDwgHistoryInteropImp* AcDwgHistoryInteropImp_GetInstance()
  {
    return Module1.g_acDwgHistoryInteropImp;
  }

  /// <summary>
  /// The proxy arguments are ignored, and setting a proxy only triggers a palette refresh.
  /// </summary>
  internal static unsafe void AcDwgHistoryInteropImp_SetBrowserWindowProxy(
    AcDwgHistoryInteropImp* p,
    Autodesk.WebView.AcBrowserWindowProxy* proxy)
  {
    Module1.RefreshHistoryPalette();
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool AcDwgHistoryInteropImp_CallBrowserWindowProxyLoadSucceeded(
    AcDwgHistoryInteropImp* p,
    Autodesk.WebView.AcBrowserWindowProxy* proxy)
  {
    // Returns true whatever the notification call does.
    Module1.acdbCallBrowserWindowProxyLoadSucceeded();
    return true;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool InitializeHistoryServer()
  {
    return Module1.ComponentReg();
  }

  internal static unsafe void RefreshHistoryPalette()
  {
    if (Module1.paletteSetObject == null)
      return;
    // Only the palette at index 0 is refreshed, and a null palette is skipped.
    CAcDwgHistoryPalette* palette = (CAcDwgHistoryPalette*) Module1.getPalette((CAdUiPaletteSet*) Module1.paletteSetObject, 0);
    if (palette != null)
      Module1.RefreshPalette(palette);
  }

  internal static unsafe HICON__* CAcDwgHistoryPaletteSet_GetIcon(CAcDwgHistoryPaletteSet* p)
  {
    return Module1.paletteIcon;
  }

  internal static unsafe HICON__* CAcDwgHistoryPaletteSet_GetAlternateIcon(CAcDwgHistoryPaletteSet* p)
  {
    return Module1.alternatePaletteIcon;
  }

  internal static unsafe int CAcDwgHistoryPaletteSet_GetDefaultWidth(CAcDwgHistoryPaletteSet* p)
  {
    double scale = Module1.getDPIScaleX(null);
    // Scales a base width of 230 by the horizontal DPI factor. At a factor of 1.25 this gives
    // 287.5, which rounds to 288.
    return (int) Module1.round(scale * 230.0);
  }

  internal static unsafe int CAcDwgHistoryPaletteSet_GetDefaultHeight(CAcDwgHistoryPaletteSet* p)
  {
    double scale = Module1.getDPIScaleY(null);
    // Scales a base height of 80 vertically. At a factor of 1.5 this gives exactly 120.
    return (int) Module1.round(scale * 80.0);
  }

  internal static unsafe void* CAcDwgHistoryPaletteSet_GetAppId(CAcDwgHistoryPaletteSet* p)
  {
    return Module1.g_appId;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool CAcDwgHistoryPaletteSet_LoadSucceeded(CAcDwgHistoryPaletteSet* p)
  {
    // Like the interop variant, this notifies and then returns true unconditionally.
    Module1.acdbCallBrowserWindowProxyLoadSucceeded();
    return true;
  }
}
