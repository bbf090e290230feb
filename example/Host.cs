/*
 * Runs the module outside AutoCAD: sends the init message with an app id, reads the singleton
 * palette set's icons, default size and stored app id, gives the interop object a browser proxy,
 * then prints the palette's invalidated flag, both load results and the notice count.
 */
#:project ../AcDwgHistory.csproj
// Plays AutoCAD's part and prints each answer.
unsafe
{
  // Its address, not its value, is kept by the entry point, so this local must outlive every later
  // read.
  int appId = 42;
  Console.WriteLine($"load: {Module1.acrxEntryPoint(1, &appId)}");
  CAcDwgHistoryPaletteSet* set = Module1.GetSingleton();
  Console.WriteLine($"icons: {Module1.CAcDwgHistoryPaletteSet_GetIcon(set)->id}, {Module1.CAcDwgHistoryPaletteSet_GetAlternateIcon(set)->id}; size: {Module1.CAcDwgHistoryPaletteSet_GetDefaultWidth(set)} x {Module1.CAcDwgHistoryPaletteSet_GetDefaultHeight(set)}; app id: {*(int*) Module1.CAcDwgHistoryPaletteSet_GetAppId(set)}");
  Autodesk.WebView.AcBrowserWindowProxy proxy;
  AcDwgHistoryInteropImp* interop = Module1.AcDwgHistoryInteropImp_GetInstance();
  Module1.AcDwgHistoryInteropImp_SetBrowserWindowProxy(interop, &proxy);
  Console.WriteLine($"invalidated: {set->paletteSet.palette->invalidated}; loaded: {Module1.AcDwgHistoryInteropImp_CallBrowserWindowProxyLoadSucceeded(interop, &proxy)}, {Module1.CAcDwgHistoryPaletteSet_LoadSucceeded(set)}; notices: {Module1.loadNotices}");
}
