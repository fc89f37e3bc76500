// Stand-in for the Facebook sign-in: no service is reached; the player is signed in at once.
public static class FACEBOOK
{
    public static bool conectado;
    public static bool conectar() { conectado = true; return conectado; }
}
