/// <summary>
/// Hands the chosen route from the route select to the Novel scene.
/// </summary>
public static class BRALANOEventMediator
{
    public static bool skipCO002;
    public static int routeId;

    public static void Cache(int routeId)
    {
        BRALANOEventMediator.routeId = routeId;
    }
}
