/// <summary>Common route: locked, open but not reached yet, or playable.</summary>
public enum BRALANOCommonRouteState
{
    unavailable,
    lessprogress,
    playable,
}

/// <summary>Character route: locked, buyable, bought but not reached, or playable.</summary>
public enum BRALANOCharaRouteState
{
    unavailable,
    available,
    bought,
    playable,
}

/// <summary>Shop item: coming soon, buyable, or owned.</summary>
public enum BRALANOShopItemState
{
    unavailable,
    available,
    bought,
}
