// Stand-in for GalnevexNative, the same Android plugin as PnixNative under the company's later name
// (PanelPopupOption.cs calls it by this name): one plugin, so it is PnixNative.
public class GalnevexNative : PnixNative
{
}
