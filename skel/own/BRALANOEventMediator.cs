// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
public static class BRALANOEventMediator
{
    public static bool skipCO002;
    public static void Cache(int routeId) { throw new System.NotImplementedException(); }
}
