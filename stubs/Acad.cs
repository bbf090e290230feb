// Stand-in for the AutoCAD and Windows types and calls that the module uses.

internal struct CAdUiPalette
{
  public bool invalidated;
}

internal unsafe struct CAdUiPaletteSet
{
  public CAdUiPalette* palette;
}

internal struct HICON__
{
  public int id;
}

internal struct HMONITOR__
{
}

namespace Autodesk.WebView
{
  internal struct AcBrowserWindowProxy
  {
  }
}

internal unsafe partial class Module1
{
  internal static int loadNotices;

  internal static void acdbCallBrowserWindowProxyLoadSucceeded()
  {
    Module1.loadNotices++;
  }

  internal static void Invalidate(CAdUiPalette* p)
  {
    // Only sets a flag here, where a real window invalidation schedules a repaint.
    p->invalidated = true;
  }

  internal static HICON__* LoadIcon(int id)
  {
    HICON__* icon = Module1.New<HICON__>();
    icon->id = id;
    return icon;
  }
}
