/*
 * Exercises the entry point, the palette set getters, the browser proxy hook and the load notices,
 * all through the module's static state. Tests that need a palette set send the init message
 * first, which allocates a fresh zeroed set, so the palette's invalidated flag starts false.
 */
using System.Runtime.InteropServices;
using Xunit;

public unsafe class ModuleTests
{
  [DllImport("acad")]
  static extern void setDPI(double dpi);

  [Fact]
  public void Load()
  {
    Assert.Equal(0, Module1.acrxEntryPoint(1, null));
    Assert.True(Module1.GetSingleton()->paletteSet.palette != null);
    Assert.True(Module1.AcDwgHistoryInteropImp_GetInstance() != null);
    // Any message other than 1 returns 0 before touching state.
    Assert.Equal(0, Module1.acrxEntryPoint(2, null));
  }

  [Fact]
  public void PaletteSetLook()
  {
    int appId = 7;
    Module1.acrxEntryPoint(1, &appId);
    CAcDwgHistoryPaletteSet* set = Module1.GetSingleton();
    setDPI(168);
    Assert.Equal(403, Module1.CAcDwgHistoryPaletteSet_GetDefaultWidth(set));
    Assert.Equal(140, Module1.CAcDwgHistoryPaletteSet_GetDefaultHeight(set));
    Assert.Equal(101, Module1.CAcDwgHistoryPaletteSet_GetIcon(set)->id);
    Assert.Equal(102, Module1.CAcDwgHistoryPaletteSet_GetAlternateIcon(set)->id);
    // Compares addresses, since the entry point keeps the pointer rather than the int.
    Assert.True(Module1.CAcDwgHistoryPaletteSet_GetAppId(set) == &appId);
  }

  [Fact]
  public void BrowserWindowRefreshesPalette()
  {
    Module1.acrxEntryPoint(1, null);
    CAcDwgHistoryPaletteSet* set = Module1.GetSingleton();
    // With no singleton registered, setting the proxy must leave the palette unflagged.
    Module1.SetSingleton(null);
    Module1.AcDwgHistoryInteropImp_SetBrowserWindowProxy(null, null);
    Assert.False(set->paletteSet.palette->invalidated);
    Module1.SetSingleton(set);
    Module1.AcDwgHistoryInteropImp_SetBrowserWindowProxy(null, null);
    Assert.True(set->paletteSet.palette->invalidated);
  }

  [Fact]
  public void PageLoaded()
  {
    // loadNotices is a static shared across tests, so only the increase from this baseline is
    // checked.
    int notices = Module1.loadNotices;
    Assert.True(Module1.AcDwgHistoryInteropImp_CallBrowserWindowProxyLoadSucceeded(null, null));
    Assert.True(Module1.CAcDwgHistoryPaletteSet_LoadSucceeded(null));
    Assert.Equal(notices + 2, Module1.loadNotices);
  }
}
