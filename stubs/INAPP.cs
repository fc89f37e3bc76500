// Stand-in for the app store's in-app purchase: no store is reached. It answers unpaid; only a
// test's own call may set pagar. Each purchase is logged.
using UnityEngine;

public static class INAPP
{
    internal static bool pagar;
    public static void comprar(UniSwfControl control, int pack)
    {
        Debug.Log("INAPP: pack " + pack + (pagar ? " paid" : " unpaid"));
        control.compraTerminada(pack, pagar);
    }
}
