/* Stand-in for AutoCAD's native calls that the module uses. */
typedef struct { void *palette; } CAdUiPaletteSet;

static double dpi = 96;

void *getPalette(CAdUiPaletteSet *set, int index) { return index == 0 ? set->palette : 0; }
double getDPIScaleX(void *m) { return dpi / 96; }
double getDPIScaleY(void *m) { return dpi / 96; }
void setDPI(double value) { dpi = value; }
_Bool ComponentReg(void) { return 1; }
