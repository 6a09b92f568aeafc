namespace UnityEngine.Events { }
namespace UnityEngine.EventSystems { }
