// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
namespace Scenario
{
    public interface ScenarioContent
    {
        int ContentId { get; }
        bool Next { get; }
        void OnAwake();
        void OnEnd();
        void OnQuit();
        void OnSkip();
        void OnStart();
        void OnUpdate();
        int SetContentId(int sid, int id);
    }
}
