// SKELETON (generated from the gap inventory): replace with the real type, then delete this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
namespace Aiming.IteratorTasks
{
    public partial class Task
    {
        public Task OnComplete(Action<Task> callback) { throw new System.NotImplementedException(); }
        public Task OnError<T>(Action<T> errorHandler) where T : Exception { throw new System.NotImplementedException(); }
        public void Start(TaskScheduler scheduler) { throw new System.NotImplementedException(); }
    }
}
