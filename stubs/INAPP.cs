// Stand-in for the app store's in-app purchase: no store is reached. It answers unpaid; only a
// test's own call may set pagar.
public static class INAPP
{
    internal static bool pagar;
    public static void comprar(UniSwfControl control, int pack) { control.compraTerminada(pack, pagar); }
}
